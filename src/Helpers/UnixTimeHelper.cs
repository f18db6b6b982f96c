using System;

namespace Backpack.Helpers
{
    /// <summary>
    /// This helper class helps converting between Unix and DateTime.
    /// </summary>
    public static class UnixTimeHelper
    {
        /// <summary>
        /// The unix datetime source.
        /// </summary>
        public static readonly DateTime EpochDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The unix datetime source in offset format.
        /// </summary>
        public static readonly DateTimeOffset EpochDateTimeOffset = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

        /// <summary>
        /// Converts the value to a unix epoch datetime.
        /// </summary>
        /// <param name="date">The Datetime value to convert.</param>
        /// <returns>A unix (long) datetime.</returns>
        public static long ToUnixTime(this DateTime date)
        {
            // ToUniversalTime treats an Unspecified kind as local time. Convert.ToInt64 rounds to
            // nearest with ties to even, so 2.5 s gives 2 and 3.5 s gives 4. One day after the
            // epoch gives 86400, and earlier instants give negative values.
            return Convert.ToInt64((date.ToUniversalTime() - EpochDateTime).TotalSeconds);
        }

        /// <summary>
        /// Converts the value to a unix epoch datetime.
        /// </summary>
        /// <param name="date">The Datetime value to convert.</param>
        /// <returns>A unix (long) datetime.</returns>
        public static long ToUnixTime(this DateTimeOffset date)
        {
            return Convert.ToInt64((date.ToUniversalTime() - EpochDateTimeOffset).TotalSeconds);
        }

        /// <summary>
        /// Helper that converts a double to a datetime value.
        /// </summary>
        /// <param name="value">The double item to convert.</param>
        /// <returns>A converted item.</returns>
        public static DateTime FromUnixTime(this double value)
        {
            // The result has Kind Utc. Values beyond the DateTime range make AddSeconds throw
            // ArgumentOutOfRangeException.
            return EpochDateTime.AddSeconds(value);
        }

        /// <summary>
        /// Helper that converts a long to a datetime value.
        /// </summary>
        /// <param name="value">The long item to convert.</param>
        /// <returns>A converted item.</returns>
        public static DateTime FromUnixTime(this long value)
        {
            return EpochDateTime.AddSeconds(value);
        }

        /// <summary>
        /// Helper that converts a nullable long to a datetime offset value, returning null if the value is missing or zero.
        /// </summary>
        /// <param name="value">The nullable long item to convert.</param>
        /// <returns>A converted item.</returns>
        public static DateTimeOffset? FromUnixTime(this long? value)
        {
            // Zero counts as missing, so a timestamp of exactly the epoch also returns null.
            if(!value.HasValue || value.Value == 0)
            {
                return null;
            }

            // The result carries a zero offset; 86400 gives one day after the epoch at +00:00.
            return EpochDateTimeOffset.AddSeconds(value.Value);
        }
    }
}
