using System.Collections.Generic;
using System.Linq;

namespace FastReporter.BL.HelperClasses
{
    /// <summary>
    /// Helper class to offer some additional extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Typesafe helper method to set a value to a Dictionary of Lists without replacing all the other values for this key
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dictionary"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddToValueList<TKey, TValue>(this Dictionary<TKey, List<TValue>> dictionary, TKey key, TValue value)
        {
            // A key seen for the first time gets a new one-element list, so a stored list is never
            // empty.
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, new List<TValue>() { value });
            }
            else
            {
                //Check whether the value already belongs to the key before adding it again
                if (!dictionary[key].Contains(value))
                {
                    // Contains uses the default equality of TValue, so reference types without an
                    // Equals override are only skipped when the same instance is added again.
                    dictionary[key].Add(value);
                }
            }
        }

        /// <summary>
        /// Typesafe method to merge two dictionaries where the values are a list 
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dictionary"></param>
        /// <param name="dictionaryToMergeFrom"></param>
        public static void Merge<TKey, TValue>(this Dictionary<TKey, List<TValue>> dictionary, Dictionary<TKey, List<TValue>> dictionaryToMergeFrom)
        {
            // Enumerating the source keys while adding to the target dictionary is only valid if
            // the two are different dictionaries.
            foreach (var key in dictionaryToMergeFrom.Keys)
            {
                //Merge every entry that already exists
                if (dictionary.TryGetValue(key, out List<TValue> entryValue))
                {
                    // Only values missing from the target list are appended, but duplicates inside
                    // the source list itself are still added together.
                    entryValue.AddRange(dictionaryToMergeFrom[key].Where(value => !entryValue.Contains(value)));
                }
                //Add every entry that does not exist
                else
                {
                    // The source list instance itself is stored, not a copy, so later changes
                    // through either dictionary show up in both.
                    dictionary.Add(key, dictionaryToMergeFrom[key]);
                }
            }
        }
    }
}
