/*
 * Returns the value for a key and, when the key is absent, creates the value with the factory and
 * adds it. The dictionary itself serves as the lock, so callers that go through this method never
 * add the same key twice.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Common.Collections
{
    public static class DictionaryExtensions
	{
		public static TValue FindOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, Func<TValue> factory)
		{
			TValue item;
			lock (items) {
				if (!items.TryGetValue(key, out item)) {
					item = factory.Invoke();
					items.Add(key, item);
				}
			}
			return item;
		}
	}
}
