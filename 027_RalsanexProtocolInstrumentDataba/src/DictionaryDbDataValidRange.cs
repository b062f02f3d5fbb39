/*
 * Presents a dictionary of DbDataValidRange entries through the read-only interface IDictionary of
 * IDbDataValidRange. AsReadOnly passes the dictionary itself into the nested view, which keeps
 * that reference and reads current contents on each call. Enumeration, the indexer and TryGetValue
 * hand back the stored objects under the interface type without wrapping them, while Values is
 * built by ReadOnlyListDbDataValidRange. Each member that would change the contents throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Interface.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Only AsReadOnly is added; entries are stored and changed through the inherited Dictionary
    /// members.
    /// </summary>
    [Serializable()]
    public class DictionaryDbDataValidRange<TKey, TDbDataArgument>
        : Dictionary<TKey, DbDataValidRange<TDbDataArgument>>
    {
        /// <summary>
        /// Creates a readonly dictionary out of a container of key-value pairs
        /// </summary>
        public IDictionary<TKey, IDbDataValidRange<TDbDataArgument>> AsReadOnly()
        {
            // The view gets this instance, not a copy, so entries added afterwards are visible
            // through it.
            return new ReadOnlyDictionaryDbDataValidRange(this);
        }

        /// <summary>
        /// Provides a read-only interface to a Dictionary `TKey`-> `DbDataValidRange`
        /// </summary>
        [Serializable()]
        public class ReadOnlyDictionaryDbDataValidRange : IDictionary<TKey, IDbDataValidRange<TDbDataArgument>>
        {
            /// <summary>
            /// Never reassigned after construction and never written through; it is the single
            /// source of every answer the view gives.
            /// </summary>
            private Dictionary<TKey, DbDataValidRange<TDbDataArgument>> m_dictionary;

            public ReadOnlyDictionaryDbDataValidRange(Dictionary<TKey, DbDataValidRange<TDbDataArgument>> dictionary)
            {
                m_dictionary = dictionary;
            }

            public IEnumerator<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>>> GetEnumerator()
            {
                foreach (KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>> kvp in m_dictionary)
                {
                    // Yields the stored object under the interface type, so the caller shares it
                    // with the source dictionary.
                    yield return new KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>>(kvp.Key, kvp.Value);
                }
            }

            #region ICollection<KeyValuePair<TKey,IDbDataValidRange<TDbDataArgument>>> members

            public bool Contains(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>> item)
            {
                // The as cast yields null for any value that is not the concrete range type, so
                // such a pair can match only an entry whose value is null.
                DbDataValidRange<TDbDataArgument> value = item.Value as DbDataValidRange<TDbDataArgument>;
                KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>> def = new KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>>(item.Key, value);

                // Matches only when the key is present and its stored value is equal under the
                // default equality comparer.
                return (m_dictionary as ICollection<KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>>>).Contains(def);
            }

            #endregion

            #region IDictionary<TKey,DbDataValidRange<TDbDataArgument>> members

            public int Count
            {
                get { return m_dictionary.Count; }
            }

            /// <summary>
            /// Always true, so interface callers can learn without trying that the members below
            /// will throw.
            /// </summary>
            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool ContainsKey(TKey key)
            {
                return m_dictionary.ContainsKey(key);
            }

            public bool TryGetValue(TKey key, out IDbDataValidRange<TDbDataArgument> value)
            {
                DbDataValidRange<TDbDataArgument> local;

                // If the key is absent, local comes back as the default value and is passed out
                // unchanged, and result is false.
                bool result = m_dictionary.TryGetValue(key, out local);
                value = local;

                return result;
            }

            public ICollection<TKey> Keys
            {
                get { return m_dictionary.Keys; }
            }

            public ICollection<IDbDataValidRange<TDbDataArgument>> Values
            {
                get
                {
                    IEnumerable<DbDataValidRange<TDbDataArgument>> en = m_dictionary.Values;

                    // No values are copied here; the source value collection is handed to the list
                    // type as a sequence.
                    return new ReadOnlyListDbDataValidRange<TDbDataArgument>(en);
                }
            }

            public IDbDataValidRange<TDbDataArgument> this[TKey key]
            {
                // Lookup of an absent key throws KeyNotFoundException from the source dictionary.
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
            /// These members each throw NotSupportedException, so the view can never alter the
            /// source dictionary.
            /// </summary>
            public void Add(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>> item)
            {
                throw new NotSupportedException("Add is not supported for a read-only dictionary.");
            }

            public void Clear()
            {
                throw new NotSupportedException("Clear is not supported for a read-only dictionary.");
            }

            public void CopyTo(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>>[] array, int arrayIndex)
            {
                throw new NotSupportedException("CopyTo is not supported for a read-only dictionary.");
            }

            public bool Remove(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgument>> item)
            {
                throw new NotSupportedException("Remove is not supported for a read-only dictionary.");
            }

            public void Add(TKey key, IDbDataValidRange<TDbDataArgument> value)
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
