/*
 * Returns the text of an enum value's Description attribute, falling back to the member name when
 * there is none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// Type Casting Utilities.
    /// </summary>
    public sealed class SDS_TypeUtils
    {
        /// <summary>
        /// This function can help you use the Descriptions you set to enums.
        /// </summary>
        /// <param name="value">The enum that you'd like to convert into a description</param>
        /// <returns>The enum's description</returns>
        public static string GetEnumDescription(object value)
        {
            string enumString = string.Empty;
            if (value != null)
            {
                Type type = value.GetType();

                try
                {
                    // For a value not defined in its enum, GetName returns null, GetField then
                    // throws ArgumentNullException, and the result is empty. For a non-enum value,
                    // GetName throws ArgumentException and the result is ToString(). Null input
                    // gives an empty string.
                    enumString = Enum.GetName(type, value);
                    FieldInfo fi = type.GetField(enumString);
                    object[] attributes = fi.GetCustomAttributes(typeof (DescriptionAttribute), false);
                    DescriptionAttribute attrib = null;

                    // Only the first Description attribute is used.
                    if (attributes.Length > 0)
                        attrib = (DescriptionAttribute) attributes[0];

                    if (attrib != null)
                        enumString = attrib.Description;
                }
                catch (ArgumentNullException)
                {
                    enumString = string.Empty;
                }
                catch (ArgumentException)
                {
                    enumString = value.ToString();
                }
            }

            return enumString;
        }
    }
}
