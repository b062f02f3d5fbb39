/*
 * Maps a string back to an enum value. It walks the declared fields of T and returns the first
 * field whose DescriptionAttribute text equals the string, or, for a field without that attribute,
 * whose name equals it.
 */
using System;
using System.Reflection;

namespace Ralsanex.Ppm.Common
{
    public static class EnumHelper
    {
        ///<summary>
        /// Gets an value from a string
        ///</summary>
        ///<param name="description">the string to get the value from</param>
        ///<typeparam name="T">the enumeration type</typeparam>
        public static T GetValueFromDescription<T>(string description)
        {
            Type type = typeof (T);
            // A non-enum T throws InvalidOperationException.
            if (!type.GetTypeInfo().IsEnum) throw new InvalidOperationException();
            foreach (FieldInfo field in type.GetTypeInfo().DeclaredFields)
            {
                var descriptionAttribute = field.GetCustomAttribute(typeof (DescriptionAttribute)) as DescriptionAttribute;
                if (descriptionAttribute != null)
                {
                    // A field that has the attribute is matched only by its description, never by
                    // its name; the comparison is exact and case-sensitive.
                    if (descriptionAttribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            // With no match, the result is default(T), the enum's zero value.
            return default(T);
        }
    }
}
