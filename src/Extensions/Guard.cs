using System;
using System.Collections;

namespace Backpack.Extensions
{
    /// <summary>
    /// Helpers for Guard clauses. Implemented due to not including Microsoft's Code Contracts
    /// in the solution to avoid the dependency footprint.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Throws an exception if the given value doesn't fall into the specified range.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="min">Minimum value of the range.</param>
        /// <param name="max">Maximum value of the range.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void InRange<T>(IComparable<T> value, T min, T max, string paramName)
        {
            // The range rule lives in the InRange extension called here. Only the parameter name
            // goes into the exception, not the offending value.
            if (!value.InRange(min, max)) 
                throw new ArgumentOutOfRangeException(paramName);
        }

        /// <summary>
        /// Throws an exception if the given value doesn't fall into the specified range.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="min">Minimum value of the range.</param>
        /// <param name="max">Maximum value of the range.</param>
        /// <param name="inclusive">Indicator of whether the range's edges are included.</param >
        /// <param name="paramName">Name of the parameter.</param>
        public static void InRange<T>(IComparable<T> value, T min, T max, bool inclusive, string paramName)
        {
            // The inclusive flag is passed through unchanged.
            if (!value.InRange(min, max, inclusive))
                throw new ArgumentOutOfRangeException(paramName);
        }

        /// <summary>
        /// Throws an exception if the given value is <c>null</c>.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void NotNull(object value, string paramName)
        {
            // Value types arrive boxed and so never fail this check.
            if (value == null)
                throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// Throws an exception if the given value is <c>null</c> or an empty string.
        /// </summary>
        /// <param name="value">Value under test.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void NotNullOrEmpty(string value, string paramName)
        {
            // An empty string also throws ArgumentNullException, not ArgumentException, so callers
            // see one exception type for both cases.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// Throws an exception if the given collection is <c>null</c> or empty.
        /// </summary>
        /// <param name="collection">Value under test.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void NotNullOrEmpty(ICollection collection, string paramName)
        {
            // Count < 1 covers only the empty case. An empty collection also reports
            // ArgumentNullException.
            if (collection == null || collection.Count < 1)
                throw new ArgumentNullException(paramName);
        }
    }
}
