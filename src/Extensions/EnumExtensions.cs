using System;
using System.Collections;
using System.ComponentModel;

namespace Backpack.Extensions
{
    /// <summary>
    /// Static extension methods for enums.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the description attribute value of an Enum.
        /// </summary>
        /// <param name="value">Enum type.</param>
        /// <returns>Description.</returns>
        public static string ToDescriptionString(this Enum value)
        {
            Type type = value.GetType();
            // A combined flags value or an unnamed number gives ToString text like "A, B" or "5"
            // that matches no member, so the plain ToString is returned.
            System.Reflection.MemberInfo[] fi = type.GetMember(value.ToString());

            if (fi != null && fi.Length > 0)
            {
                // Only the first DescriptionAttribute on the member is used.
                object[] attributes = fi[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }

            return value.ToString();
        }

        /// <summary>
        /// Returns a hastable representation of an enum type.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <returns>An hashtable instance.</returns>
        public static Hashtable ToHashtable(Type enumType)
        {
            string[] names = Enum.GetNames(enumType);
            Array values = Enum.GetValues(enumType);
            Hashtable hashtable = new Hashtable();

            for (int i = 0; i < names.Length; i++)
            {
                // The (int) unboxing requires an int-based enum; other underlying types throw
                // InvalidCastException. Two names sharing one value make Add throw on the
                // duplicate key.
                hashtable.Add((int)values.GetValue(i), names[i]);
            }

            return hashtable;
        }
    }
}
