/*
 * Equality comparer that matches only identical object instances and hashes by identity, so any
 * Equals or GetHashCode override on T is ignored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class ReferenceComparer<T> : IEqualityComparer<T> where T:class
    {
        public Boolean Equals(T x, T y)
        {
            return object.ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
