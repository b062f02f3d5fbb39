/*
 * Formats a Guid as 32 bare hex digits, without hyphens.
 */
using System;

namespace Ralsanex.Oltsx
{
	public static class GuidExtensions
	{
		public static string ToListKey(this Guid guid)
		{
			return guid.ToString(@"N");
		}
	}
}
