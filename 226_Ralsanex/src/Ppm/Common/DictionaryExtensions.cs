using System;
using System.Collections.Generic;

namespace Ralsanex.Ppm.Common
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Try to get the value corresponding to the key, if not create the value for the key with
        /// the factory method.
        /// </summary>
        /// <typeparam name="TKey">Key of the dictionary.</typeparam>
        /// <typeparam name="TValue">Value of the dictionary.</typeparam>
        /// <param name="items">Instance of the dictionary.</param>
        /// <param name="key">Key to look up.</param>
        /// <param name="factory">Method to create if necessary.</param>
        /// <returns>The value find or create.</returns>
        public static TValue FindOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, Func<TValue> factory)
        {
            TValue result;
            // Locks on the dictionary itself, so every caller must also lock on it for this to
            // serialise access.
            lock (items)
            {
                if (!items.TryGetValue(key, out result))
                {
                    // The factory runs inside the lock; it must not re-enter this dictionary from
                    // another thread.
                    result = factory();
                    items.Add(key, result);
                }
            }

            return result;
        }
    }
}
