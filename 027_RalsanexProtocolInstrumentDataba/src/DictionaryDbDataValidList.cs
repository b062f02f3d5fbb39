/*
 * Exposes a dictionary of DbDataValidList entries as a read-only dictionary whose values are typed
 * as IDbDataValidList. AsReadOnly wraps the dictionary object itself, so the view reflects its
 * current contents. Values are returned as the stored objects themselves, converted to the
 * interface type rather than wrapped, and only the Values property passes through
 * ReadOnlyListDbDataValidList. Every mutating member throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Interface.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Adds nothing to the base Dictionary except AsReadOnly; all storage and mutation use the
    /// inherited members.
    /// </summary>
    [Serializable()]
    public class DictionaryDbDataValidList<TKey, TDbDataArgument>
        : Dictionary<TKey, DbDataValidList<TDbDataArgument>>
    {
        /// <summary>
        /// Creates a readonly dictionary out of a container of key-value pairs
        /// </summary>
        public IDictionary<TKey, IDbDataValidList<TDbDataArgument>> AsReadOnly()
        {
            // Hands over this instance, so the view keeps seeing later writes to the dictionary.
            return new ReadOnlyDictionaryDbDataValidList(this);
        }

        /// <summary>
        /// Provides a read-only interface to a Dictionary `TKey`-> `DbDataValidList`
        /// </summary>
        [Serializable()]
        public class ReadOnlyDictionaryDbDataValidList : IDictionary<TKey, IDbDataValidList<TDbDataArgument>>
        {
            /// <summary>
            /// Holds the caller's dictionary by reference; writes made through the outer class are
            /// visible here immediately.
            /// </summary>
            private Dictionary<TKey, DbDataValidList<TDbDataArgument>> m_dictionary;

            public ReadOnlyDictionaryDbDataValidList(Dictionary<TKey, DbDataValidList<TDbDataArgument>> dictionary)
            {
                m_dictionary = dictionary;
            }

            public IEnumerator<KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>>> GetEnumerator()
            {
                foreach (KeyValuePair<TKey, DbDataValidList<TDbDataArgument>> kvp in m_dictionary)
                {
                    // The stored value is yielded as is, so the caller's interface reference
                    // points at the same object the source dictionary holds.
                    yield return new KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>>(kvp.Key, kvp.Value);
                }
            }

            #region ICollection<KeyValuePair<TKey,IDbDataValidList<TDbDataArgument>>> members

            public bool Contains(KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>> item)
            {
                // A value of any other type than the concrete list becomes null here, so the pair
                // can then match only an entry stored with a null value.
                DbDataValidList<TDbDataArgument> value = item.Value as DbDataValidList<TDbDataArgument>;
                KeyValuePair<TKey, DbDataValidList<TDbDataArgument>> def = new KeyValuePair<TKey, DbDataValidList<TDbDataArgument>>(item.Key, value);

                // Key and value must both match; values are compared with the default equality
                // comparer.
                return (m_dictionary as ICollection<KeyValuePair<TKey, DbDataValidList<TDbDataArgument>>>).Contains(def);
            }

            #endregion

            #region IDictionary<TKey,DbDataValidList<TDbDataArgument<> members

            public int Count
            {
                get { return m_dictionary.Count; }
            }

            /// <summary>
            /// Public here, so callers can read the read-only status without casting to
            /// ICollection.
            /// </summary>
            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool ContainsKey(TKey key)
            {
                return m_dictionary.ContainsKey(key);
            }

            public bool TryGetValue(TKey key, out IDbDataValidList<TDbDataArgument> value)
            {
                DbDataValidList<TDbDataArgument> local;

                // On a miss local is the default value and is copied out unchanged; result alone
                // says whether the key existed.
                bool result = m_dictionary.TryGetValue(key, out local);
                value = local;

                return result;
            }

            public ICollection<TKey> Keys
            {
                get { return m_dictionary.Keys; }
            }

            public ICollection<IDbDataValidList<TDbDataArgument>> Values
            {
                get
                {
                    IEnumerable<DbDataValidList<TDbDataArgument>> en = m_dictionary.Values;

                    // The source's value collection goes in as a plain sequence for the list type
                    // to expose.
                    return new ReadOnlyListDbDataValidList<TDbDataArgument>(en);
                }
            }

            public IDbDataValidList<TDbDataArgument> this[TKey key]
            {
                // A missing key throws KeyNotFoundException from the source dictionary.
                get { return m_dictionary[key]; }
                set
                {
                    throw new NotSupportedException("Set is not supported for a read-only dictionary.");
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // Non-generic enumeration yields the same interface-typed pairs as the generic one.
                return GetEnumerator();
            }

            #endregion


            #region methods that throw

            /// <summary>
            /// All members in this region throw NotSupportedException, matching IsReadOnly
            /// returning true.
            /// </summary>
            public void Add(KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>> item)
            {
                throw new NotSupportedException("Add is not supported for a read-only dictionary.");
            }

            public void Clear()
            {
                throw new NotSupportedException("Clear is not supported for a read-only dictionary.");
            }

            public void CopyTo(KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>>[] array, int arrayIndex)
            {
                throw new NotSupportedException("CopyTo is not supported for a read-only dictionary.");
            }

            public bool Remove(KeyValuePair<TKey, IDbDataValidList<TDbDataArgument>> item)
            {
                throw new NotSupportedException("Remove is not supported for a read-only dictionary.");
            }

            public void Add(TKey key, IDbDataValidList<TDbDataArgument> value)
            {
                throw new NotSupportedException("Add is not supported for a read-only dictionary.");
            }

            public bool Remove(TKey key)
            {
                throw new NotSupportedException("Remove is not supported for a read-only dictionary.");
            }

            #endregion
        }
    }
}
