/*
 * Looks up an enum value from its description text, the reverse of EnumExtensions.GetDescription.
 */
using System;
using System.Reflection;

namespace Ralsanex.Common.Enums
{
    public static class EnumHelper
	{
		public static T GetValueFromDescription<T>(string description)
		{
			var type = typeof(T);
			if (!type.GetTypeInfo().IsEnum) throw new InvalidOperationException();

			// A field that has a DescriptionAttribute matches only on that text; a field without
			// one matches on its name.
			foreach (var field in type.GetTypeInfo().DeclaredFields) {
				if (field.GetCustomAttribute(typeof(DescriptionAttribute)) is DescriptionAttribute attribute) {
					if (attribute.Description == description) return (T)field.GetValue(null);
				} else {
					if (field.Name == description) return (T)field.GetValue(null);
				}
			}

			// When nothing matches, the result is default(T), the enum's zero value, and no error
			// is raised.
			return default(T);
		}
	}
}
