using System;

namespace Backpack.Extensions
{
    /// <summary>
    /// Range checks for comparable values.
    /// </summary>
    public static class ComparableExtensions
    {
        /// <summary>
        /// Determines if the value falls into the specified range, edges included.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="min">Minimum value of the range.</param>
        /// <param name="max">Maximum value of the range.</param>
        /// <returns>True when min &lt;= value &lt;= max.</returns>
        public static bool InRange<T>(this IComparable<T> value, T min, T max)
        {
            return value.InRange(min, max, true);
        }

        /// <summary>
        /// Determines if the value falls into the specified range.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="min">Minimum value of the range.</param>
        /// <param name="max">Maximum value of the range.</param>
        /// <param name="inclusive">Indicator of whether the range's edges are included.</param>
        /// <returns>True when the value lies between min and max.</returns>
        public static bool InRange<T>(this IComparable<T> value, T min, T max, bool inclusive)
        {
            if (inclusive)
                return value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;

            return value.CompareTo(min) > 0 && value.CompareTo(max) < 0;
        }
    }
}
