/*
 * WPF value converter that reads the State of a JenkinsJobStatus object and maps Normal to green,
 * Error to red, Warning to orange and anything else to gray. Null or other input gives null, and
 * ConvertBack is not supported.
 */
namespace JenkinsController.Framework
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using JenkinsController.Domain;

    internal class JenkinsJobStatusToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = null;

            // The as cast yields null for other types instead of throwing.
            JenkinsJobStatus status = value as JenkinsJobStatus;

            if (status != null)
            {
                switch (status.State)
                {
                    case JenkinsJobState.Normal:
                        brush = Brushes.Green;
                        break;
                    case JenkinsJobState.Error:
                        brush = Brushes.Red;
                        break;
                    case JenkinsJobState.Warning:
                        brush = Brushes.Orange;
                        break;
                    // Any state without its own case falls back to gray.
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
