/*
 * Typed helpers over ISerializationInfo: Get casts the result of GetValue to T, and both TryGet
 * overloads swallow any exception from that read, hand back a default instead, and return whether
 * the read worked.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	[CLSCompliant(false)]
	public static class ISerializationInfoExtensions
	{
		public static T Get<T>(this ISerializationInfo info, string name)
		{
			return (T)info.GetValue(name, typeof(T));
		}

		public static bool TryGet<T>(this ISerializationInfo info, string name, out T value)
		{
			return info.TryGet<T>(name, default(T), out value);
		}

		public static bool TryGet<T>(this ISerializationInfo info, string name, T defaultValue, out T value)
		{
			try
			{
				value = info.Get<T>(name);
				return true;
			}
			catch (Exception) { }

			value = defaultValue;
			return false;
		}
	}
}
