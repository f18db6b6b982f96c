using System;

namespace Backpack.Extensions
{
    /// <summary>
    /// Helper extensions for DateTime instances.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Long date
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A long date string.</returns>
        public static string ToCommonDate(this DateTime dateTime)
        {
            // "D" follows the current thread culture, so the month name and the order of the parts
            // change with it.
            return dateTime.ToString("D");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Long date & long time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A long date, long time string.</returns>
        public static string ToFullDateTime(this DateTime dateTime)
        {
            // "F" is the current culture's long date followed by its long time.
            return dateTime.ToString("F");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Short time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A short time string.</returns>
        public static string ToShortTime(this DateTime dateTime)
        {
            // "t" uses the current culture's short time pattern.
            return dateTime.ToString("t");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Short date
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A short date string.</returns>
        public static string ToShortDate(this DateTime dateTime)
        {
            // "d" depends on culture. en-US gives month/day/year with slashes, while de-DE gives
            // day.month.year with dots.
            return dateTime.ToString("d");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Long time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A long time string.</returns>
        public static string ToLongTime(this DateTime dateTime)
        {
            // "T" uses the current culture's long time pattern.
            return dateTime.ToString("T");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Long date, short time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A long date, short time string.</returns>
        public static string ToLongDateShortTime(this DateTime dateTime)
        {
            // "f" combines the culture's long date with its short time.
            return dateTime.ToString("f");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Short date, short time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A short date, short time string.</returns>
        public static string ToShortDateShortTime(this DateTime dateTime)
        {
            // "g" combines the culture's short date with its short time.
            return dateTime.ToString("g");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Short date, long time
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A shortdate, long time string.</returns>
        public static string ToShortDateLongTime(this DateTime dateTime)
        {
            // "G" combines the culture's short date with its long time.
            return dateTime.ToString("G");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Month & date pattern
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A string representing the month and day.</returns>
        public static string ToMonthDay(this DateTime dateTime)
        {
            // "m" gives month name and day in the culture's order.
            return dateTime.ToString("m");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Year month pattern
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A string representing as 'YearMonth'.</returns>
        public static string ToYearMonth(this DateTime dateTime)
        {
            // "y" gives month name and year in the culture's order.
            return dateTime.ToString("y");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - International format string
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>An RFC1123 date time string.</returns>
        public static string ToInternational(this DateTime dateTime)
        {
            // "r" is culture-invariant and appends "GMT" without converting the value, so a local
            // time must be made UTC first or the text names the wrong instant.
            return dateTime.ToString("r");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Sortable date time pattern
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A date time, sortable string.</returns>
        public static string ToSortableDateTime(this DateTime dateTime)
        {
            // "s" is culture-invariant year-month-day T hour:minute:second and carries no offset
            // or kind.
            return dateTime.ToString("s");
        }

        /// <summary>
        /// Converts the DateTime instance to a string value that is:
        /// 
        /// - Universal sortable date time pattern
        /// 
        /// See here for more options: 
        /// http://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.aspx
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A universal date time, sortable string.</returns>
        public static string ToUniversalSortableDateTime(this DateTime dateTime)
        {
            // "u" appends "Z" without converting to UTC, so local values need ToUniversalTime
            // first.
            return dateTime.ToString("u");
        }

        /// <summary>
        /// Converts the DateTime instance to a month day year (July 12, 2014) format as a string.
        /// </summary>
        /// <param name="dateTime">An instance of DateTime.</param>
        /// <returns>A string in the format of 'July 12, 2014'.</returns>
        public static string ToMonthDayYear(this DateTime dateTime)
        {
            // "d" leaves the day unpadded, so day 2 prints as "2". "MMMM" takes the month name from
            // the current culture.
            return dateTime.ToString("MMMM d, yyyy");
        }
    }
}
