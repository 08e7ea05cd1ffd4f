using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace MiroVex.UI.Layouts
{
    public static class Utils
    {
        /// <summary>
        /// "#AARRGGBB" to a colour; for example "#FF1B60AC" is opaque blue.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            return Color.FromArgb(HexByte(hex, 1), HexByte(hex, 3), HexByte(hex, 5), HexByte(hex, 7));
        }

        private static byte HexByte(string hex, int index)
        {
            return byte.Parse(hex.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Brings a sample date near today: the given number of days from today, at the date's own time
        /// of day.
        /// </summary>
        public static DateTime MakeDateDayOffset(DateTime date, int days)
        {
            return DateTime.Today.AddDays(days) + date.TimeOfDay;
        }

        /// <summary>
        /// Brings a sample date near today: the given number of months from this month, on the date's
        /// own day of the month (the month's last day when it is shorter).
        /// </summary>
        public static DateTime MakeDateMonthOffset(DateTime date, int months)
        {
            DateTime month = DateTime.Today.AddMonths(months);
            int day = Math.Min(date.Day, DateTime.DaysInMonth(month.Year, month.Month));
            return new DateTime(month.Year, month.Month, day) + date.TimeOfDay;
        }

        /// <summary>
        /// Maps the span of all the dates onto start..end and gives where the date lands, so the dates
        /// keep their order; when all the dates are the same, each lands on end.
        /// </summary>
        public static DateTime MoveDateWithinRange(IEnumerable<DateTime> allDates, DateTime date, DateTime start, DateTime end)
        {
            DateTime first = allDates.Min();
            DateTime last = allDates.Max();
            if (last == first)
            {
                return end;
            }
            double share = (date - first).TotalMilliseconds / (last - first).TotalMilliseconds;
            return start.AddMilliseconds((end - start).TotalMilliseconds * share);
        }
    }
}
