using System;
using System.ComponentModel;
using System.Globalization;

namespace Backpack.Extensions
{
    /// <summary>
    /// This static class provides type and string conversions that don't throw exceptions.
    /// </summary>
    public static class SafeConversion
    {
        #region Conversions

        /// <summary>
        /// Tries to convert an object to a type <c>T</c>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The value to convert.</param>
        /// <param name="item">The converted value.</param>
        /// <returns>True if the conversion was successful.</returns>
        public static bool TryConvert<T>(object value, out T item)
        {
            // A value that already is a T is returned as is, without any converter. A null value
            // never passes this test.
            if (value is T)
            {
                item = (T)value;
                return true;
            }

            object temp;

            bool success = TryConvert(typeof(T), value, out temp);

            // On failure, item is default(T), which is 0 for int rather than null.
            item = success ? (T)temp : default(T);

            return success;
        }

        /// <summary>
        /// Tries to convert an object to another type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to attempt to convert to.</param>
        /// <param name="item">The converted value.</param>
        /// <returns>True if the conversion was successful.</returns>
        public static bool TryConvert(Type targetType, object value, out object item)
        {
            try
            {
                // Attempt conversion from the value
                var converter = TypeDescriptor.GetConverter(value);

                // The source converter is tried first. Every TypeConverter can convert to string,
                // so a string target always takes this path.
                if (converter.CanConvertTo(targetType))
                {
                    // ConvertTo without a culture argument formats with the current culture.
                    item = converter.ConvertTo(value, targetType);
                    return true;
                }

                // Attempt conversion to the target
                if (value != null)
                {
                    // As a fallback, the target's converter is asked to read the source type, e.g.
                    // an int from a string.
                    var sourceType = value.GetType();
                    converter = TypeDescriptor.GetConverter(targetType);

                    if (converter.CanConvertFrom(sourceType))
                    {
                        item = converter.ConvertFrom(value);
                        return true;
                    }
                }
            }
            catch { }

            // Reached on every swallowed exception, including format errors, and whenever neither
            // converter applies.
            item = null;
            return false;
        }

        #endregion

        #region String parsing

        /// <summary>
        /// Tries to parse a string to a value of type <c>T</c>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The string value.</param>
        /// <param name="item">The parsed value.</param>
        /// <returns>True if the string was valid for parsing.</returns>
        /// <remarks>
        /// This uses the current culture to parse.
        /// </remarks>
        public static bool TryParse<T>(string value, out T item)
        {
            object temp;

            bool success = TryParse(typeof(T), value, out temp);

            // On failure, item is default(T), so a failed parse and a parsed zero look alike
            // unless the return value is checked.
            item = success ? (T)temp : default(T);

            return success;
        }

        /// <summary>
        /// Tries to parse a string to a value of type <c>T</c>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The string value.</param>
        /// <param name="item">The parsed value.</param>
        /// <param name="culture">The culture to use for parsing.</param>
        /// <returns>True if the string was valid for parsing.</returns>
        public static bool TryParse<T>(string value, out T item, CultureInfo culture)
        {
            object temp;

            bool success = TryParse(typeof(T), value, out temp, culture);

            item = success ? (T)temp : default(T);

            return success;
        }

        /// <summary>
        /// Tries to parse a string to a value of the given type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value">The string value.</param>
        /// <param name="item">The parsed value.</param>
        /// <returns>True if the string was valid for parsing.</returns>
        /// <remarks>
        /// This uses the current culture to parse.
        /// </remarks>
        public static bool TryParse(Type type, string value, out object item)
        {
            // The current culture is read at call time, so results follow the calling thread's
            // culture.
            return TryParse(type, value, out item, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Tries to parse a string to a value of the given type.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value">The string value.</param>
        /// <param name="item">The parsed value.</param>
        /// <param name="culture">The culture to use for parsing.</param>
        /// <returns>True if the string was valid for parsing.</returns>
        public static bool TryParse(Type type, string value, out object item, CultureInfo culture)
        {
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);

                // Parsing goes through the type's TypeConverter with the given culture; under
                // de-DE, "1,5" as double gives 1.5. Any exception, including from a type with no
                // string conversion, yields false with a null item.
                item = converter.ConvertFromString(null, culture, value);
                return true;
            }
            catch
            {
                item = null;
                return false;
            }
        }

        /// <summary>
        /// Converts the given string to the specified type using the current culture.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">Value to convert.</param>
        /// <returns>This method returns the converted object, or <c>default(<typeparamref name="T"/>)</c> if the conversion is not possible.</returns>
        public static T ParseOrDefault<T>(this string value)
        {
            // For int a failed parse returns 0, the same as parsing "0".
            return value.ParseOrDefault<T>(default(T));
        }

        /// <summary>
        /// Converts the given string to the specified type using the current culture.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">Value to convert.</param>
        /// <param name="defaultValue">Value to return if conversion is not possible.</param>
        /// <returns>This method returns the converted object, or <paramref name="defaultValue"/> if the conversion is not possible.</returns>
        public static T ParseOrDefault<T>(this string value, T defaultValue)
        {
            return value.ParseOrDefault<T>(defaultValue, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts the given string to the specified type using the specified culture.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">Value to convert.</param>
        /// <param name="defaultValue">Value to return if conversion is not possible.</param>
        /// <param name="culture">Culture to use for formatting the value.</param>
        /// <returns>This method returns the converted object, or <paramref name="defaultValue"/> if the conversion is not possible.</returns>
        public static T ParseOrDefault<T>(this string value, T defaultValue, CultureInfo culture)
        {
            T result;

            // The culture decides decimal and date separators. Any failure returns defaultValue
            // unchanged.
            if (TryParse(value, out result, culture))
                return result;

            return defaultValue;
        }
        #endregion
    }
}
