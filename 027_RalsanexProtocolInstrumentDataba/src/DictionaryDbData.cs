using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
   /// <summary>
   /// Dictionary of IDbData
   /// </summary>
   /// <typeparam name="TKey">Type of key used for the dictionary</typeparam>
   /// <typeparam name="TDbDataArgument">Type for the DbData
   /// contained in the dictionary</typeparam>
   [Serializable]
   public class DictionaryDbData<TKey, TDbDataArgument> :
      Dictionary<TKey, DbData<TDbDataArgument>>
   {
      /// <summary>
      /// Default constructor
      /// </summary>
      public DictionaryDbData()
      {
      }

      /// <summary>
      /// Constructor used during deserialization
      /// </summary>
      /// <param name="info">Serialization info</param>
      /// <param name="context">Streaming context</param>
      protected DictionaryDbData(SerializationInfo info,
         StreamingContext context) : base(info, context)
      {
      }

      /// <summary>
      /// Returns this dictionary as a read-only dictionary of the
      /// desired type
      /// </summary>
      /// <returns>Returns this dictionary as a read-only dictionary
      /// of the desired type</returns>
      public IDictionary<TKey, IDbData<TDbDataArgument>> AsReadOnly()
      {
         // The view wraps this dictionary without copying, so later changes here show up in it.
         return new ReadOnlyDictionaryDbData(this);
      }

      /// <summary>
      /// Wrapper around a dictionary to make it read-only
      /// </summary>
      [Serializable]
      public class ReadOnlyDictionaryDbData :
         IDictionary<TKey, IDbData<TDbDataArgument>>
      {
         #region Constructor
         /// <summary>
         /// Constructor from a dictionary
         /// </summary>
         /// <param name="dictionary">Dictionary to wrap</param>
         public ReadOnlyDictionaryDbData(Dictionary<TKey,
            DbData<TDbDataArgument>> dictionary)
         {
            // The dictionary is kept by reference; the view reflects its current contents.
            m_dictionary = dictionary;
         }
         #endregion

         /// <summary>
         /// Return an enumerator for all elements in this dictionary
         /// </summary>
         /// <returns>Dictionary enumerator</returns>
         public IEnumerator<KeyValuePair<TKey, IDbData<TDbDataArgument>>>
            GetEnumerator()
         {
            foreach (KeyValuePair<TKey, DbData<TDbDataArgument>> pair
               in m_dictionary)
            {
               // Each DbData is exposed as is through its IDbData interface, without wrapping.
               yield return new KeyValuePair<TKey, IDbData<TDbDataArgument>>(
                  pair.Key, pair.Value);
            }
         }

         #region Read-Only Accessors

         /// <summary>
         /// Determines whether a dictionary contains a certain element
         /// </summary>
         /// <param name="item">Item for which to query existence</param>
         /// <returns>True if the element exists</returns>
         public bool Contains(
            KeyValuePair<TKey, IDbData<TDbDataArgument>> item)
         {
            // A value that is not a DbData becomes null here, so such a pair only matches a key
            // stored with a null value.
            DbData<TDbDataArgument> value =
               item.Value as DbData<TDbDataArgument>;
            KeyValuePair<TKey, DbData<TDbDataArgument>> newItem =
               new KeyValuePair<TKey, DbData<TDbDataArgument>>(item.Key, value);
            // Like ReadOnlyDictionaryContainer, this compares the value as well as the key,
            // using the default equality of DbData.
            return ((ICollection<KeyValuePair<TKey, DbData<TDbDataArgument>>>)
               m_dictionary).Contains(newItem);
         }

         /// <summary>
         /// Returns the number of elements in this dictionary
         /// </summary>
         public int Count
         {
            get { return m_dictionary.Count; }
         }

         /// <summary>
         /// Reports whether a dictionary is read-only
         /// (will always return true)
         /// </summary>
         public bool IsReadOnly
         {
            get { return true; }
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
         /// Tries to get the value of the specified key
         /// </summary>
         /// <param name="key">Key of the requested value</param>
         /// <param name="value">Value output</param>
         /// <returns>True if the key was valid and the value retrieved</returns>
         public bool TryGetValue(TKey key,
            out IDbData<TDbDataArgument> value)
         {
            DbData<TDbDataArgument> val;
            bool success = m_dictionary.TryGetValue(key, out val);
            // On a miss this is null, returned with false.
            value = val;

            return success;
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
         public ICollection<IDbData<TDbDataArgument>> Values
         {
            get
            {
               // The value view is rebuilt on every call.
               return new ReadOnlyListDbData<TDbDataArgument>(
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
         public IDbData<TDbDataArgument> this[TKey key]
         {
            // A missing key throws KeyNotFoundException from the wrapped dictionary.
            get { return (IDbData<TDbDataArgument>)m_dictionary[key]; }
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
            // The non-generic enumerator yields IDbData pairs, like the generic GetEnumerator.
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
            KeyValuePair<TKey, IDbData<TDbDataArgument>> item)
         {
            throw new NotSupportedException("Add is not supported for " +
               "a read-only dictionary.");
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
            KeyValuePair<TKey, IDbData<TDbDataArgument>>[] 
            array, int arrayIndex)
         {
            // CopyTo throws here, while ReadOnlyDictionaryContainer supports it, so callers
            // relying on ICollection copying fail on this type.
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
            KeyValuePair<TKey, IDbData<TDbDataArgument>> item)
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
         public void Add(TKey key, IDbData<TDbDataArgument> value)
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
