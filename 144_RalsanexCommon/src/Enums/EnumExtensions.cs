/*
 * Reads attributes from the member that declares an enum value, by reflection, chiefly to fetch
 * its DescriptionAttribute text.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Ralsanex.Common.Enums
{
    public static class EnumExtensions
    {
        public static T GetAttributeOfType<T>(this Enum value) where T : Attribute
        {
            // Matches on the ToString name, so a combined flags value or an undefined number finds
            // no member and yields default.
            var memberInfo = value.GetType().GetTypeInfo().DeclaredMembers.FirstOrDefault(x => x.Name == value.ToString());
            if (memberInfo == null) return default(T);
            return memberInfo.GetCustomAttribute<T>();
        }

        public static string GetDescription(this Enum value)
        {
            var attribute = value.GetAttributeOfType<DescriptionAttribute>();
            // Returns an empty string, never null, when there is no description attribute.
            return attribute?.Description ?? string.Empty;
        }
    }
}
