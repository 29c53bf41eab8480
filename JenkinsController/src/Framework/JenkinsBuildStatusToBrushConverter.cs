/*
 * WPF value converter that maps a JenkinsBuildStatus to a shared brush: Success is green, Failure
 * is red, Unstable is orange and any other status is gray. Input that is not a JenkinsBuildStatus,
 * including null, gives null, and converting back is not supported.
 */
namespace JenkinsController.Framework
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using JenkinsController.Domain;

    internal class JenkinsBuildStatusToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = null;
            // The type test accepts the boxed enum value; null or any other type skips the switch
            // and returns null.
            if (value is JenkinsBuildStatus)
            {
                var status = (JenkinsBuildStatus)value;
                switch (status)
                {
                    case JenkinsBuildStatus.Success:
                        brush = Brushes.Green;
                        break;
                    case JenkinsBuildStatus.Failure:
                        brush = Brushes.Red;
                        break;
                    case JenkinsBuildStatus.Unstable:
                        brush = Brushes.Orange;
                        break;
                    // Any status without its own case falls back to gray.
                    default:
                        brush = Brushes.Gray;
                        break;
                }
            }

            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
