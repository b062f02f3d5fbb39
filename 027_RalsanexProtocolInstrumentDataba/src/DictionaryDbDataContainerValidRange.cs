/*
 * Wraps a dictionary of concrete valid-range entries so it can be handed out as a read-only
 * dictionary typed by an argument interface. AsReadOnly builds the nested view around the
 * dictionary object itself, so the view reads its current contents rather than a copy. Each value
 * read through the view's enumerator, indexer or TryGetValue is wrapped in a newly constructed
 * DbDataContainerValidRange. Values hands the whole value collection to
 * ReadOnlyListDbDataContainerValidRange, and every mutating interface member throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Interface.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// The constraint requires TDbDataArgument to be a class with a parameterless constructor that
    /// implements TDbDataArgumentInterface, which is what lets a stored concrete argument be
    /// presented through its interface type.
    /// </summary>
    [Serializable()]
    public class DictionaryDbDataContainerValidRange<TKey, TDbDataArgument, TDbDataArgumentInterface> : Dictionary<TKey, DbDataValidRange<TDbDataArgument>>
        where TDbDataArgument : class, TDbDataArgumentInterface, new()
    {
        /// <summary>
        /// Creates a readonly dictionary out of a container of key-value pairs
        /// </summary>
        public IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>> AsReadOnly()
        {
            // Passes this instance, so adds or removes made on the dictionary later still show up
            // in the returned view.
            return new ReadOnlyDictionaryDbDataContainerValidRange(this);
        }

        /// <summary>
        /// Provides a read-only interface to a Dictionary `TKey`-> `DbDataValidRange`
        /// </summary>
        [Serializable()]
        public class ReadOnlyDictionaryDbDataContainerValidRange : IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>
        {
            /// <summary>
            /// Reference to the source dictionary; the view only reads from it.
            /// </summary>
            private Dictionary<TKey, DbDataValidRange<TDbDataArgument>> m_dictionary;

            public ReadOnlyDictionaryDbDataContainerValidRange(Dictionary<TKey, DbDataValidRange<TDbDataArgument>> dictionary)
            {
                m_dictionary = dictionary;
            }

            /// <summary>
            /// Lazily yields one pair per source entry in the dictionary's own order. Each step
            /// builds a fresh wrapper, so two enumerations return different wrapper objects for the
            /// same stored value, and changing the source mid-enumeration makes the dictionary
            /// enumerator throw InvalidOperationException.
            /// </summary>
            public IEnumerator<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>> GetEnumerator()
            {
                foreach (KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>> kvp in m_dictionary)
                {
                    yield return new KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>(kvp.Key, new DbDataContainerValidRange<TDbDataArgument, TDbDataArgumentInterface>(kvp.Value));
                }
            }

            #region IDictionary<TKey,IDbDataValidRange<TDbDataArgumentInterface>> members

            /// <summary>
            /// The members in this region are explicit implementations, reachable only through an
            /// IDictionary or ICollection reference such as the one AsReadOnly returns.
            /// </summary>
            bool ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.IsReadOnly
            {
                get { return true; }
            }

            bool ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.Contains(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>> item)
            {
                // The as cast turns any value that is not a DbDataValidRange of the concrete
                // argument type into null, so such a pair can match only an entry whose stored
                // value is null.
                DbDataValidRange<TDbDataArgument> value = item.Value as DbDataValidRange<TDbDataArgument>;
                KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>> def = new KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>>(item.Key, value);

                // The dictionary's pair lookup first finds the key and then compares values with
                // the default equality comparer, so both key and value must match.
                return (m_dictionary as ICollection<KeyValuePair<TKey, DbDataValidRange<TDbDataArgument>>>).Contains(def);
            }

            bool IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>.TryGetValue(TKey key, out IDbDataValidRange<TDbDataArgumentInterface> value)
            {
                DbDataValidRange<TDbDataArgument> local;

                // result records whether the key was found; on a miss local holds the default
                // value and is still wrapped on the next line, so callers must test the return
                // value before using value.
                bool result = m_dictionary.TryGetValue(key, out local);
                value = new DbDataContainerValidRange<TDbDataArgument, TDbDataArgumentInterface>(local);

                return result;
            }

            ICollection<IDbDataValidRange<TDbDataArgumentInterface>> IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>.Values
            {
                get
                {
                    IEnumerable<DbDataValidRange<TDbDataArgument>> en = m_dictionary.Values;

                    // The source's value collection is passed as a plain sequence; no per-value
                    // wrapping happens here.
                    return new ReadOnlyListDbDataContainerValidRange<TDbDataArgument, TDbDataArgumentInterface>(en);
                }
            }

            IDbDataValidRange<TDbDataArgumentInterface> IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>.this[TKey key]
            {
                get
                {
                    // A missing key raises KeyNotFoundException from the source dictionary before
                    // any wrapper is built.
                    return new DbDataContainerValidRange<TDbDataArgument, TDbDataArgumentInterface>(m_dictionary[key]);
                }
                set
                {
                    throw new NotSupportedException("Set is not supported for a read-only dictionary.");
                }
            }

            /// <summary>
            /// Non-generic enumeration yields the same wrapped pairs as the generic enumerator.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region IDictionary<TKey,DbDataValidRange<TDbDataArgument>> members

            /// <summary>
            /// Count, ContainsKey and Keys pass straight through to the source, since keys are
            /// exposed unchanged and need no wrapping.
            /// </summary>
            public int Count
            {
                get { return m_dictionary.Count; }
            }

            public bool ContainsKey(TKey key)
            {
                return m_dictionary.ContainsKey(key);
            }

            public ICollection<TKey> Keys
            {
                // Returns the source's own key collection, which tracks later changes and rejects
                // modification through ICollection.
                get { return m_dictionary.Keys; }
            }

            #endregion

            #region Methods that will throw

            /// <summary>
            /// Each member in this region throws NotSupportedException; IsReadOnly returning true
            /// tells interface callers to expect this.
            /// </summary>
            void ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.Add(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>> item)
            {
                throw new NotSupportedException("Add is not supported for a read-only dictionary.");
            }

            void ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.Clear()
            {
                throw new NotSupportedException("Clear is not supported for a read-only dictionary.");
            }

            void ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.CopyTo(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>[] array, int arrayIndex)
            {
                throw new NotSupportedException("CopyTo is not supported for a read-only dictionary.");
            }

            bool ICollection<KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>>>.Remove(KeyValuePair<TKey, IDbDataValidRange<TDbDataArgumentInterface>> item)
            {
                throw new NotSupportedException("Remove is not supported for a read-only dictionary.");
            }

            void IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>.Add(TKey key, IDbDataValidRange<TDbDataArgumentInterface> value)
            {
                throw new NotSupportedException("Add is not supported for a read-only dictionary.");
            }

            bool IDictionary<TKey, IDbDataValidRange<TDbDataArgumentInterface>>.Remove(TKey key)
            {
                throw new NotSupportedException("Remove is not supported for a read-only dictionary.");
            }

            #endregion
        }
    }
}
