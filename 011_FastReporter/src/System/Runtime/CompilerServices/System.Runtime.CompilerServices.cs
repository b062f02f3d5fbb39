/*
 * Declares internal nullability attributes that carry flags as bytes. The targets are limited by
 * AttributeUsage, each attribute applies at most once per target, and neither is inherited.
 */
using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Specifies the null-assertion of a value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte p)
        {
            // Wraps the single byte in a one-element array, so NullableFlags always has one shape.
            NullableFlags = new byte[] { p };
        }

        public NullableAttribute(byte[] p)
        {
            // Stores the given array reference as is.
            NullableFlags = p;
        }
    }

    /// <summary>
    /// Specifies the default null-assertion context.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Holds one byte for the whole annotated type, method, interface or delegate.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte p)
        {
            Flag = p;
        }
    }
}
