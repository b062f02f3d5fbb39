/*
 * Attribute holding nullable reference type annotation bytes for a class, property, field, event,
 * parameter, return value or generic parameter.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// The single-byte form wraps the flag in a one-element array, so readers always get an
        /// array.
        /// </summary>
        public NullableAttribute(byte flag)
        {
            NullableFlags = new byte[]
            {
                flag
            };
        }

        /// <summary>
        /// The array form stores the caller's array as given, with one byte for each type in a
        /// nested type.
        /// </summary>
        public NullableAttribute(byte[] flags)
        {
            NullableFlags = flags;
        }
    }
}
