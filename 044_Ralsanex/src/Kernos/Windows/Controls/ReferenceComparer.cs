using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Compares by object identity, whatever Equals and GetHashCode the type overrides.
    /// </summary>
    public class ReferenceComparer<T> : IEqualityComparer<T> where T : class
    {
        public bool Equals(T x, T y)
        {
            return object.ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
