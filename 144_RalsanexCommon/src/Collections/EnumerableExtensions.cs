/*
 * Runs an action on each element of a sequence; a null action throws ArgumentNullException before
 * enumeration starts.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Common.Collections
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            foreach (var item in source) action(item);
        }
    }
}
