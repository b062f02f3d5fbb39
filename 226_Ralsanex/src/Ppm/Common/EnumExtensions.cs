/*
 * Reads attributes from enum members by reflection. GetAttributeOfType finds the declared member
 * whose name equals the value's ToString text and returns its attribute of type T, or null.
 * GetDescription uses it to return the DescriptionAttribute text, or an empty string.
 */
using System;
using System.Reflection;

namespace Ralsanex.Ppm.Common
{
    public static class EnumExtensions
    {
        public static T GetAttributeOfType<T>(this Enum value)
            where T : Attribute
        {
            var type = value.GetType();
#pragma warning disable PCL001 // Unsupported type used in portable class library
            var memberInfo = type.GetTypeInfo().DeclaredMembers;
            // A value without a single member name, such as an undefined number, matches nothing
            // and yields null.
            var memInfo = System.Linq.Enumerable.FirstOrDefault(memberInfo, x => x.Name == value.ToString());
            return memInfo == null ? null : memInfo.GetCustomAttribute<T>();
#pragma warning restore PCL001 // Unsupported type used in portable class library
        }

        ///<summary>
        /// Takes an Enum and returns the description on it
        ///</summary>
        public static string GetDescription(this Enum value)
        {
            var attribute = value.GetAttributeOfType<DescriptionAttribute>();
            return attribute != null ? attribute.Description : string.Empty;
        }
    }
}
