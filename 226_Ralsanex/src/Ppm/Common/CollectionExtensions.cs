/*
 * Adds a ForEach extension to Collection<T> that runs the action on each item in enumeration
 * order, and throws ArgumentNullException when the action is null.
 */
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Ppm.Common
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this Collection<T> source, Action<T> action)
        {
            if (action == null) throw new ArgumentNullException("action cannot be null");

            foreach (var value in source)
            {
                action(value);
            }
        }
    }
}
