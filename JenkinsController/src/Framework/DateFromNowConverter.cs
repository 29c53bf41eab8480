/*
 * WPF value converter that turns a DateTime into short elapsed-time text measured from
 * DateTime.Now, using the two largest units that fit. Null or non-DateTime input gives null, and
 * converting back is not supported.
 */
namespace JenkinsController.Framework
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class DateFromNowConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime? date = value as DateTime?;
            string relativeTime = null;
            if (date.HasValue)
            {
                // A date in the future gives a negative span, which falls into the seconds branch.
                TimeSpan timespan = DateTime.Now - date.Value;
                if (timespan.TotalMinutes < 1)
                {
                    relativeTime = string.Format("{0} sec", (int)Math.Floor(timespan.TotalSeconds));
                }
                else if (timespan.TotalHours < 1)
                {
                    // Example: 125 seconds gives TotalMinutes 2.08, so the text is "2 min 5 sec";
                    // the modulo supplies the leftover seconds.
                    relativeTime = string.Format("{0} min {1} sec", (int)Math.Floor(timespan.TotalMinutes), (int)Math.Floor(timespan.TotalSeconds % 60));
                }
                else if (timespan.TotalDays < 1)
                {
                    // Example: 90 minutes gives "1 hr 30 min".
                    relativeTime = string.Format("{0} hr {1} min", (int)Math.Floor(timespan.TotalHours), (int)Math.Floor(timespan.TotalMinutes % 60));
                }
                else
                {
                    // Example: 50 hours gives "2 days 2 hr".
                    relativeTime = string.Format("{0} days {1} hr", (int)Math.Floor(timespan.TotalDays), (int)Math.Floor(timespan.TotalHours % 24));
                }
            }

            return relativeTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
