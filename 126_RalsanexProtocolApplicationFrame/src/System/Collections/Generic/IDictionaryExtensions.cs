/*
 * Reverse lookups that scan a dictionary linearly for entries whose value equals a given one under
 * object.Equals, yielding all matching keys, a single key, or the first key in enumeration order.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace System.Collections.Generic
{
	public static class IDictionaryExtensions
	{
		public static Boolean TryGetKeys<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value, out TKey[] keys)
		{
			// object.Equals also handles a stored value that is null.
			IEnumerable<TKey> keysEnumerable =
				from pair in dictionary
				where object.Equals(pair.Value, value)
				select pair.Key;
			// The query is deferred, so ToArray and Count each rescan the dictionary; the result
			// is true exactly when keys is non-empty.
			keys = keysEnumerable.ToArray();
			return keysEnumerable.Count() > 0;
		}

		public static Boolean TryGetKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value, out TKey key)
		{
			KeyValuePair<TKey, TValue> defaultKeyValuePair = new KeyValuePair<TKey, TValue>();
			// On an empty dictionary DefaultIfEmpty supplies the default pair; SingleOrDefault
			// throws InvalidOperationException when two entries match, e.g. {a:1, b:1} searched
			// for 1.
			KeyValuePair<TKey, TValue> keyValuePair  =
				(from pair in dictionary.DefaultIfEmpty(defaultKeyValuePair )
				 where object.Equals(pair.Value, value)
				 select pair).SingleOrDefault();
			// No match leaves the default pair, giving default(TKey) and false; a stored pair
			// equal to it, such as key 0 with value 0 in an int map, also gives false.
			key = keyValuePair.Equals(defaultKeyValuePair) ? default(TKey) : keyValuePair.Key;
			return keyValuePair.Equals(defaultKeyValuePair) == false;
		}

		public static Boolean TryGetFirstKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value, out TKey key)
		{
			KeyValuePair<TKey, TValue> defaultKeyValuePair = new KeyValuePair<TKey, TValue>();
			// FirstOrDefault takes the first match in enumeration order and does not throw on
			// duplicate values.
			KeyValuePair<TKey, TValue> keyValuePair =
				(from pair in dictionary.DefaultIfEmpty(defaultKeyValuePair)
				 where object.Equals(pair.Value, value)
				 select pair).FirstOrDefault();
			key = keyValuePair.Equals(defaultKeyValuePair) ? default(TKey) : keyValuePair.Key;
			return keyValuePair.Equals(defaultKeyValuePair) == false;
		}
	}
}
