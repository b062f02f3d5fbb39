/*
 * Returns the Value of the first StringValueAttribute on an enum member, or the member's name when
 * it has no such attribute.
 */
namespace Ralsanex.Oltsx {
	using System;
	
	public static class EnumExtensions {
		public static string GetStringValue(this Enum enumValue) {
			StringValueAttribute[] attributes = (StringValueAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(StringValueAttribute), false);
			return attributes != null && attributes.Length>0 ? attributes[0].Value : enumValue.ToString();
		}
	}
	
}
