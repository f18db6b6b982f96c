/*
 * Returns the text of a DescriptionAttribute on an enum member, or the value's ToString when the
 * member has none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Backpack.Helpers
{
    /// <summary>
    /// Helper class for enums.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the enum description
        /// </summary>
        /// <param name="value">Enum value</param>
        /// <returns>Description</returns>
        public static string GetDescription(this Enum value)
        {
            Type type = value.GetType();
            // GetName returns null for a value matching no named member, such as a combined flags
            // value or a cast integer, which goes straight to ToString.
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                    {
                        return attribute.Description;
                    }
                }
            }
            return value.ToString();
        }
    }
}
