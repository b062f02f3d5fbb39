/*
 * Typed reads from an ISerializationInfo: Get casts the looked-up value to T. The TryGet overloads
 * turn any exception from that read, such as a missing name or a bad cast, into a fallback, which
 * is default(T) unless one is passed.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Optical.Extensions
{
    public static class SerializationInfoExtensions
    {
        public static T Get<T>(this ISerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }

        public static T TryGet<T>(this ISerializationInfo info, string name)
        {
            return TryGet<T>(info, name, default(T));
        }

        public static T TryGet<T>(this ISerializationInfo info, string name, T defaultValue)
        {
            try
            {
                return info.Get<T>(name);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
