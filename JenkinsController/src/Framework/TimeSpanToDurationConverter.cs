/*
 * Converts a nullable TimeSpan to a WPF Duration for one-way bindings. A value becomes a fixed
 * duration, null becomes Duration.Automatic, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace JenkinsController.Framework
{
    internal class TimeSpanToDurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value that is not a TimeSpan makes this cast throw InvalidCastException.
            var timespan = (TimeSpan?)value;
            var duration = Duration.Automatic;
            if (timespan.HasValue)
            {
                duration = new Duration(timespan.Value);
            }

            return duration;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
