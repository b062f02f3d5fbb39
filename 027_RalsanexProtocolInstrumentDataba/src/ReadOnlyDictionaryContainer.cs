using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
   /// <summary>
   /// Wrapper around a dictionary that makes it read-only while converting the value
   /// to a wrapper containing the value that is exposed to the outside
   /// </summary>
   /// <typeparam name="TKey">Type of the dictionary key</typeparam>
   /// <typeparam name="TContainer">Type of the container class (containing TValue)</typeparam>
   /// <typeparam name="TIContainer">Type of the interface (to be exposed to the outside)</typeparam>
   [Serializable]
   public class ReadOnlyDictionaryContainer<TKey, TContainer, TIContainer> :
      IDictionary<TKey, TIContainer>
      where TContainer : class, TIContainer
   {
      #region Constructor
      /// <summary>
      /// Constructor from a dictionary
      /// </summary>
      /// <param name="dictionary">Dictionary to wrap</param>
      public ReadOnlyDictionaryContainer(Dictionary<TKey, TContainer>
         dictionary)
      {
         // The wrapped dictionary is kept by reference, not copied, so later changes made through
         // it show up in this view.
         m_dictionary = dictionary;
      }
      #endregion

      #region Implementation of IDictionary<TKey,TValue>
      #region Accessors
      /// <summary>
      /// Adds an item to this dictionary.
      /// This is not supported for read-only dictionaries
      /// </summary>
      /// <param name="item">Item to be added to the dictionary</param>
      public void Add(KeyValuePair<TKey, TIContainer> item)
      {
         // Every mutator throws instead of returning false, so callers that ignore IsReadOnly fail
         // loudly rather than silently losing data.
         throw new NotSupportedException("This dictionary is read-only");
      }

      /// <summary>
      /// Adds an item to this dictionary.
      /// This is not supported for read-only dictionaries
      /// </summary>
      /// <param name="key">Key for the item to be added</param>
      /// <param name="value">Value for the item to be added</param>
      public void Add(TKey key, TIContainer value)
      {
         throw new NotSupportedException("This dictionary is read-only");
      }

      /// <summary>
      /// Removes an element from the dictionary.
      /// This is not supported for read-only dictionaries
      /// </summary>
      /// <param name="item">Item to be removed</param>
      /// <returns>True if the item was removed</returns>
      public bool Remove(KeyValuePair<TKey, TIContainer> item)
      {
         throw new NotSupportedException("This dictionary is read-only");
      }

      /// <summary>
      /// Removes an element from the dictionary.
      /// This is not supported for read-only dictionaries
      /// </summary>
      /// <param name="key">Key used for the item to be removed</param>
      /// <returns>True if the item was removed</returns>
      public bool Remove(TKey key)
      {
         throw new NotSupportedException("This dictionary is read-only");
      }

      /// <summary>
      /// Gets or sets a value to a key.
      /// In the case of the set accessor, this is not supported on
      /// read-only dictionaries
      /// </summary>
      /// <param name="key">Key of the value to get or set</param>
      /// <returns>Value for the requested key</returns>
      public TIContainer this[TKey key]
      {
         // A missing key throws KeyNotFoundException from the wrapped dictionary; TContainer
         // converts implicitly to TIContainer through the class constraint.
         get { return m_dictionary[key]; }
         set
         {
            // Only the setter is blocked; the getter stays usable.
            throw new NotSupportedException("This dictionary is read-only");
         }
      }

      /// <summary>
      /// Clears a dictionary of its items.
      /// This is not supported for read-only dictionaries
      /// </summary>
      public void Clear()
      {
         throw new NotSupportedException("This dictionary is read-only");
      }

      /// <summary>
      /// Returns the number of elements in this dictionary
      /// </summary>
      public int Count
      {
         get { return m_dictionary.Count; }
      }
      #endregion

      #region Query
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
      public bool Contains(KeyValuePair<TKey, TIContainer> item)
      {
         // Both the key and the value must match for the pair to count as contained.
         TContainer val;
         return m_dictionary.TryGetValue(item.Key, out val) &&
            EqualityComparer<TIContainer>.Default.Equals(val, item.Value);
      }

      /// <summary>
      /// Copies a dictionary to an array
      /// </summary>
      /// <param name="array">Array to copy to</param>
      /// <param name="arrayIndex">Start index for coping the dictionary</param>
      public void CopyTo(KeyValuePair<TKey, TIContainer>[] array, int
         arrayIndex)
      {
         // The temporary array matches the target's full length so the wrapped dictionary's own
         // bounds checks apply with the same arrayIndex, e.g. 3 entries at index 2 need an array
         // of length 5 or more.
         KeyValuePair<TKey, TContainer>[] tempArray = new
            KeyValuePair<TKey, TContainer>[array.Length];
         ((ICollection<KeyValuePair<TKey, TContainer>>)m_dictionary).
            CopyTo(tempArray, arrayIndex);

         // Slots before arrayIndex and after the copied entries are left untouched.
         for (int pos = arrayIndex; pos < arrayIndex + m_dictionary.Count; ++pos)
         {
            array[pos] = new KeyValuePair<TKey, TIContainer>(
               tempArray[pos].Key, (TIContainer)tempArray[pos].Value);
         }
      }
      #endregion

      #region Iterator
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
      public bool TryGetValue(TKey key, out TIContainer value)
      {
         TContainer val;
         // On a miss val is null, because TContainer is a class, so value comes back null together
         // with false.
         bool success = m_dictionary.TryGetValue(key, out val);
         value = val;

         return success;
      }

      /// <summary>
      /// Returns the collection of keys in this dictionary
      /// </summary>
      public ICollection<TKey> Keys
      {
         // The key collection is the live one of the wrapped dictionary.
         get { return m_dictionary.Keys; }
      }

      /// <summary>
      /// Returns the collection of values in this dictionary
      /// </summary>
      public ICollection<TIContainer> Values
      {
         get
         {
            // Values are wrapped on each call, so each read builds a new view object.
            return new ReadOnlyListContainer<TContainer, TIContainer>(
               m_dictionary.Values);
         }
      }

      /// <summary>
      /// Return an enumerator for all elements in this dictionary
      /// </summary>
      /// <returns>Dictionary enumerator</returns>
      public IEnumerator<KeyValuePair<TKey, TIContainer>> GetEnumerator()
      {
         // Converting lazily keeps enumeration as cheap as the wrapped dictionary's and throws if
         // the dictionary changes during iteration.
         foreach (KeyValuePair<TKey, TContainer> pair in m_dictionary)
         {
            yield return new KeyValuePair<TKey, TIContainer>(pair.Key,
               (TIContainer)pair.Value);
         }
      }

      /// <summary>
      /// Return an enumerator for all elements in this dictionary
      /// </summary>
      /// <returns>Dictionary enumerator</returns>
      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
      #endregion
      #endregion

      #region Member Variables
      /// <summary>
      /// Underlying read-write dictionary
      /// </summary>
      private readonly Dictionary<TKey, TContainer> m_dictionary;
      #endregion
   }
}
