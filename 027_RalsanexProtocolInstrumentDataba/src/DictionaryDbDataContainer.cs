using System.Collections;
using System.Collections.Generic;
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
   /// <summary>
   /// Dictionary of IDbData
   /// </summary>
   /// <typeparam name="TKey">Type of key used for the dictionary</typeparam>
   /// <typeparam name="TDbDataArgument">Type for the DbData
   /// contained in the dictionary</typeparam>
   /// <typeparam name="TDbDataArgumentInterface">
   /// Type for the argument that is
   /// contained in the DbData interface</typeparam>
   [Serializable]
   public class DictionaryDbDataContainer<TKey, TDbDataArgument,
                                          TDbDataArgumentInterface> :
      Dictionary<TKey, DbData<TDbDataArgument>>
      where TDbDataArgument : class, TDbDataArgumentInterface, new()
   {
      /// <summary>
      /// Returns this dictionary as a read-only dictionary of the
      /// desired type
      /// </summary>
      /// <returns>Returns this dictionary as a read-only dictionary
      /// of the desired type</returns>
      public IDictionary<TKey, IDbData<TDbDataArgumentInterface>>
         AsReadOnly()
      {
         // The view wraps this dictionary without copying; each read through it builds new
         // DbDataContainer wrappers.
         return new ReadOnlyDictionaryDbDataContainer(this);
      }

      /// <summary>
      /// Wrapper around a dictionary to make it read-only
      /// </summary>
      [Serializable]
      public class ReadOnlyDictionaryDbDataContainer :
         IDictionary<TKey, IDbData<TDbDataArgumentInterface>>
      {
         #region Constructor
         /// <summary>
         /// Constructor from a dictionary
         /// </summary>
         /// <param name="dictionary">Dictionary to wrap</param>
         public ReadOnlyDictionaryDbDataContainer(Dictionary<TKey,
            DbData<TDbDataArgument>> dictionary)
         {
            // The dictionary is kept by reference; the view follows its current contents.
            m_dictionary = dictionary;
         }
         #endregion

         /// <summary>
         /// Return an enumerator for all elements in this dictionary
         /// </summary>
         /// <returns>Dictionary enumerator</returns>
         public IEnumerator<KeyValuePair<TKey, IDbData<
            TDbDataArgumentInterface>>> GetEnumerator()
         {
            foreach (KeyValuePair<TKey, DbData<TDbDataArgument>> pair
               in m_dictionary)
            {
               // Every enumeration step makes a new DbDataContainer, so the same entry read twice
               // gives two distinct wrapper objects.
               yield return new KeyValuePair
                  <TKey, IDbData<TDbDataArgumentInterface>>(
                     pair.Key, new DbDataContainer<
                                  TDbDataArgument,
                                  TDbDataArgumentInterface>(
                                  pair.Value));
            }
         }

         #region Read-Only Accessors

         /// <summary>
         /// Reports whether a dictionary is read-only
         /// (will always return true)
         /// </summary>
         public bool IsReadOnly
         {
            get { return true; }
         }

         /// <summary>
         /// Determines whether a dictionary contains a certain element
         /// </summary>
         /// <param name="item">Item for which to query existence</param>
         /// <returns>True if the element exists</returns>
         public bool Contains(
            KeyValuePair<TKey,
            IDbData<TDbDataArgumentInterface>> item)
         {
            // A value is only matched if it is the stored DbData itself; passing a DbDataContainer
            // got from this view gives null here, so such pairs match only a null value.
            DbData<TDbDataArgument> value =
               item.Value as DbData<TDbDataArgument>;
            KeyValuePair<TKey, DbData<TDbDataArgument>> newItem =
               new KeyValuePair<TKey, DbData<TDbDataArgument>>(item.Key, value);
            return ((ICollection<KeyValuePair<TKey, DbData<TDbDataArgument>>>)
               m_dictionary).Contains(newItem);
         }

         /// <summary>
         /// Tries to get the value of the specified key
         /// </summary>
         /// <param name="key">Key of the requested value</param>
         /// <param name="value">Value output</param>
         /// <returns>True if the key was valid and the value retrieved</returns>
         public bool TryGetValue(TKey key,
            out IDbData<TDbDataArgumentInterface> value)
         {
            DbData<TDbDataArgument> val;
            // The wrapper is built even on a miss, so value is a container around null rather than
            // null, and callers must check the return value.
            bool success = m_dictionary.TryGetValue(key, out val);
            value = new DbDataContainer<TDbDataArgument,
                                        TDbDataArgumentInterface>(val);

            return success;
         }

         /// <summary>
         /// Returns the number of elements in this dictionary
         /// </summary>
         public int Count
         {
            get { return m_dictionary.Count; }
         }

         /// <summary>
         /// Determines whether the specified key exists in this dictionary
         /// </summary>
         /// <param name="key">Key to look for</param>
         /// <returns>True if the key exists</returns>
         public bool ContainsKey(TKey key)
         {
            return m_dictionary.ContainsKey(key);
         }

         /// <summary>
         /// Returns the collection of keys in this dictionary
         /// </summary>
         public ICollection<TKey> Keys
         {
            get { return m_dictionary.Keys; }
         }

         /// <summary>
         /// Returns the collection of values in this dictionary
         /// </summary>
         public ICollection<IDbData<TDbDataArgumentInterface>> Values
         {
            get
            {
               // The value view is rebuilt on every call.
               return new ReadOnlyListDbDataContainer<
                  TDbDataArgument, 
                  TDbDataArgumentInterface>(
                  m_dictionary.Values);
            }
         }

         /// <summary>
         /// Gets or sets a value to a key.
         /// In the case of the set accessor, this is not supported on
         /// read-only dictionaries
         /// </summary>
         /// <param name="key">Key of the value to get or set</param>
         /// <returns>Value for the requested key</returns>
         public IDbData<TDbDataArgumentInterface>
            this[TKey key]
         {
            get
            {
               // A new wrapper is made on each read; a missing key throws KeyNotFoundException
               // before any wrapper is built.
               return new DbDataContainer<TDbDataArgument,
                                          TDbDataArgumentInterface>(
                                          m_dictionary[key]);
            }
            set
            {
               throw new NotSupportedException("Set is not supported " +
                  "for a read-only dictionary.");
            }
         }

         /// <summary>
         /// Return an enumerator for all elements in this dictionary
         /// </summary>
         /// <returns>Dictionary enumerator</returns>
         System.Collections.IEnumerator 
            System.Collections.IEnumerable.GetEnumerator()
         {
            // The non-generic enumerator yields the wrapped IDbData pairs, like the generic one.
            return GetEnumerator();
         }
         #endregion

         #region Read-Write Accessors

         /// <summary>
         /// Adds an item to this dictionary.
         /// This is not supported for read-only dictionaries
         /// </summary>
         /// <param name="item">Item to be added to the dictionary</param>
         public void Add(
            KeyValuePair<TKey, IDbData<TDbDataArgumentInterface>> item)
         {
            throw new NotSupportedException("Add is not supported " +
               "for a read-only dictionary.");
         }

         /// <summary>
         /// Clears a dictionary of its items.
         /// This is not supported for read-only dictionaries
         /// </summary>
         public void Clear()
         {
            throw new NotSupportedException("Clear is not supported " +
               "for a read-only dictionary.");
         }

         /// <summary>
         /// Copies a dictionary to an array
         /// </summary>
         /// <param name="array">Array to copy to</param>
         /// <param name="arrayIndex">Start index for coping the dictionary</param>
         public void CopyTo(
            KeyValuePair<TKey, IDbData<TDbDataArgumentInterface>>[] array, 
            int arrayIndex)
         {
            // CopyTo is not supported here, unlike in ReadOnlyDictionaryContainer.
            throw new NotSupportedException("CopyTo is not supported " +
               "for a read-only dictionary.");
         }

         /// <summary>
         /// Removes an element from the dictionary.
         /// This is not supported for read-only dictionaries
         /// </summary>
         /// <param name="item">Item to be removed</param>
         /// <returns>True if the item was removed</returns>
         public bool Remove(
            KeyValuePair<TKey, IDbData<TDbDataArgumentInterface>>
            item)
         {
            throw new NotSupportedException("Remove is not supported " +
               "for a read-only dictionary.");
         }

         /// <summary>
         /// Adds an item to this dictionary.
         /// This is not supported for read-only dictionaries
         /// </summary>
         /// <param name="key">Key for the item to be added</param>
         /// <param name="value">Value for the item to be added</param>
         public void Add(TKey key, IDbData<TDbDataArgumentInterface> value)
         {
            throw new NotSupportedException("Add is not supported " +
               "for a read-only dictionary.");
         }

         /// <summary>
         /// Removes an element from the dictionary.
         /// This is not supported for read-only dictionaries
         /// </summary>
         /// <param name="key">Key used for the item to be removed</param>
         /// <returns>True if the item was removed</returns>
         public bool Remove(TKey key)
         {
            throw new NotSupportedException("Remove is not supported for " +
               "a read-only dictionary.");
         }
         #endregion

         #region Member Variables

         /// <summary>
         /// Underlying read-write dictionary
         /// </summary>
         private Dictionary<
            TKey, DbData<TDbDataArgument>> m_dictionary;
         #endregion
      }
   }
}
