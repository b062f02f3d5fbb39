using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Umm {

	/// <summary>
	/// A class to present covariate lists.
	/// </summary>
	/// <remarks>
	/// It is used in the following parts of the API;
	/// 1) Sub-types of the IOpticalElement interface.  
	/// 2) The IOpticalFile interface.		
	/// </remarks>
    /// <typeparam name="T">Type of the contained object</typeparam>
    /// <typeparam name="C">Covariant type of the contained object</typeparam>
    public sealed class CovarianceCollection<T, C> : IList<C>
	{
        /// <summary>
        /// Converters are only stored, never checked, so a null converter surfaces as a
        /// NullReferenceException on the first call that needs it.
        /// </summary>
        private Converter<C, T> convertCtoT = null;
        private Converter<T, C> convertTtoC = null;
        /// <summary>
        /// The wrapped list is held by reference, not copied; changes made through this wrapper and
        /// through the original list are visible to each other.
        /// </summary>
        private IList<T> list;

		/// <summary>
		/// Instantiates a new <see cref="CovarianceCollection"/>.
		/// </summary>
		/// <param name="pList">
		/// The <see cref="IList{T}"/> instance this instance wraps.
		/// </param>
		/// <param name="pCtoT">The convert method from <see cref="C"/> to <see cref="T"/>.</param>
		/// <param name="pTtoC">The convert method from <see cref="T"/> to <see cref="C"/>.</param>
		public CovarianceCollection(IList<T> pList,
			Converter<C, T> pCtoT, Converter<T, C> pTtoC)
		{
			// Every C argument is turned into a T before it reaches the list, and every T read
			// back is turned into a C, so the two converters should be inverses of each other for
			// lookups to behave.
			list = pList;
			convertCtoT = pCtoT;
			convertTtoC = pTtoC;
		}

		/// <summary>
		/// Determines the index of a specific <see cref="C"/>.
		/// </summary>
		/// <param name="item"> The <see cref="C"/> to locate in the list.	</param>
		/// <returns>
		/// The index of <paramref name="item"/> if found in the list; otherwise, -1.
		/// </returns>
		int IList<C>.IndexOf(C item)
		{
			// IndexOf, Contains and Remove compare the converted T with the list's own equality,
			// so a converter that builds a new T each call only finds a match if T defines value
			// equality.
			return list.IndexOf(convertCtoT(item));
		}
		
		/// <summary>
		/// Inserts a <see cref="C" /> at the specified index in the list.
		/// </summary>
		/// <param name="index"> The zero-based index in the list at which <paramref name="item"/> should be inserted.	</param>
		/// <param name="item"> The <see cref="C"/> to insert into the list.	</param>
		/// <exception cref="ArgumentOutOfRangeException">
		///  <paramref name="index" />  is not a valid index in the <see cref="CovarianceCollection"/>.
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The <see cref="IList{T}"/> is read-only.
		/// </exception>
        void IList<C>.Insert(int index, C item)
		{
			list.Insert(index, convertCtoT(item));
		}

		/// <summary>
		/// Removes the object at the specified index from the list.
		/// </summary>
		/// <param name="index">
		/// The zero-based index of the item to remove.
		/// </param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="index" /> is not a valid index in the <see cref="CovarianceCollection"/>.
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// The <see cref="IList{T}"/> is read-only.
		/// </exception>
		void IList<C>.RemoveAt(int index)
		{
			// RemoveAt goes straight to the wrapped list by index, so no converter runs.
			list.RemoveAt(index);
		}

        C IList<C>.this[int index]
		{
			get
			{
				// A fresh C is produced on every read; two reads of the same index may give
				// objects that are not reference-equal.
				return convertTtoC(list[index]);
			}
			set
			{
				list[index] = convertCtoT(value);
			}
		}
		/// <summary>
		/// Adds a <see cref="C"/> to the list.
		/// </summary>
		/// <param name="item">
		/// The <see cref = "C"/> to add to the list.
		/// </param>
		/// <exception cref="NotSupportedException">The list is read-only.</exception>
		void ICollection<C>.Add(C item)
		{
			list.Add(convertCtoT(item));
		}

		/// <summary>
		/// Removes all objects from the list.
		/// </summary>
		/// <exception cref="NotSupportedException">The list is read-only.</exception>
        void ICollection<C>.Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// Determines whether the list contains a specific value.
		/// </summary>
		/// <param name="item"> The <see cref = "C"/> to locate in the list. </param>
		/// <returns>
		/// <see langword="true"/> if the list contains the specified value; otherwise, <see langword="false"/>.
		/// </returns>
        bool ICollection<C>.Contains(C item)
		{
			return list.Contains(convertCtoT(item));
		}

		/// <summary>
		/// Copies the objects from the list to an <see cref="Array"/>,
		/// starting at a particular <see cref="Array"/> index.
		/// </summary>
		/// <param name="array">
        /// The one-dimensional <see cref="Array"/>
        /// that is the destination of the objects copied from the <see cref="CovarianceCollection"/>.
		/// The <see cref="Array"/> must have zero-based indexing.
		/// </param>
		/// <param name="arrayIndex">
		/// The zero-based index in <paramref name="array"/> at which copying begins.
		/// </param>
        /// <exception cref="ArgumentNullException"> The<paramref name="array"/> is a <see langword="null" />.</exception>
        /// <exception cref="ArgumentOutOfRangeException"> The<paramref name="arrayIndex"/> is  negative.   </exception>
        /// <exception cref="ArgumentException"> The <paramref name="arrayIndex"/> is equal to or greater than the length of<paramref name="array"/>.  </exception>
        /// <exception cref="ArgumentException"> The number of objects in the <see cref="CovarianceCollection"/> is		greater than the available space from
        /// <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.  </exception>
        void ICollection<C>.CopyTo(C[] array, int arrayIndex)
		{
			// The checks run in this order, so a negative index is reported before a null array;
			// an empty list with arrayIndex equal to array.Length still throws here.
			if (arrayIndex < 0)
				throw new ArgumentOutOfRangeException("arrayIndex");
			if (array == null)
				throw new ArgumentNullException("array");
			if (arrayIndex >= array.Length)
				throw new ArgumentException("arrayIndex >= array.Length");
            // Example: Count 3, array length 5, arrayIndex 3 leaves room for 2, so this throws.
            if (list.Count > (array.Length - arrayIndex))
				throw new ArgumentException("array is too small");

			int i = arrayIndex;
			foreach (T item in list)
				array[i++] = convertTtoC(item);
		}

		/// <summary>
		/// Gets the number of elements contained in the list.
		/// </summary>
		int ICollection<C>.Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether the list is read-only.
		/// </summary>
		/// <returns>
		/// A <see cref="bool" /> value indicating if the list is read-only.
		/// </returns>
		bool ICollection<C>.IsReadOnly
		{
			get { return list.IsReadOnly; }
		}

		/// <summary>
		/// Removes the first occurrence of a specific value from the list.
		/// </summary>
		/// <param name="item">The <see cref = "C"/> to remove from the list.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="item"/>  was successfully removed from the list; otherwise, 
		/// <see langword="false"/>. This method also returns
		/// <see langword="false"/> if <paramref name="item"/>  is not found in the original list.
		/// </returns>
        /// <exception cref="NotSupportedException">The <see cref="CovarianceCollection"/> is read-only.</exception>
        bool ICollection<C>.Remove(C item)
		{
			return list.Remove(convertCtoT(item));
		}

		/// <summary>
		/// Returns an enumerator that iterates through the list.
		/// </summary>
		/// <returns>
		/// A <see cref="IEnumerator{T}"/> that can be used to iterate through the list.	
		/// </returns>
        IEnumerator<C> IEnumerable<C>.GetEnumerator()
		{
			// The typed enumerator reads the list by index on each step instead of taking a
			// snapshot, so it sees insertions and removals made while iterating.
			return new Enumerator<T, C>(list, convertTtoC);
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		//required to satisfy IEnumerable interface
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator is the same typed enumerator, so it yields converted C items.
			return new Enumerator<T, C>(list, convertTtoC);
		}

		/// <summary>
		/// An enumerator of
		/// the <see cref="CovarianceCollection"/> class.
		/// </summary>
        /// <typeparam name="TT">The type of the contained objects</typeparam>
        /// <typeparam name="CC">The covariant type of the provided objects</typeparam>
        public sealed class Enumerator<TT, CC> : IEnumerator<CC>
        {
            private IList<TT> list = null;
            private Converter<TT, CC> converter = null;
            /// <summary>
            /// -1 places the enumerator before the first element, as the IEnumerator contract
            /// requires.
            /// </summary>
            private int pos = -1;

			/// <summary>
			/// Instantiates a new <see cref="CovarianceCollection.Enumerator"/>
			/// </summary>
			/// <param name="pList">
            /// The instance of <see cref="IList{T}"/> of which this is an enumerator.</param>
            public Enumerator(IList<TT> pList, Converter<TT, CC> pConverter)
			{
				list = pList;
				converter = pConverter;
			}

            #region IEnumerator<T> Members

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            /// <returns>
            /// The current element in the collection.
            /// </returns>
            CC IEnumerator<CC>.Current
            {
                get
                {
                    // The bound is checked against the current Count, so Current throws if the
                    // list shrank after MoveNext.
                    if (pos < 0 || pos >= list.Count)
                    {
                        throw new InvalidOperationException();
                    }

                    return converter(list[pos]);
                }
            }

            #endregion
            #region IDisposable Members

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            public void Dispose()
            {
            }

            #endregion
            #region IEnumerator Members

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            /// <returns>
            /// The current element in the collection.
            /// </returns>
            object IEnumerator.Current
            {
                get
                {
                    if (pos < 0 || pos >= list.Count)
                    {
                        throw new InvalidOperationException();
                    }

                    // The non-generic Current runs the converter, as the generic Current does.
                    return (object)converter(list[pos]);
                }
            }

            /// <summary>
            /// Advances the enumerator to the next element of the collection.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has 
            /// passed the end of the collection.
            /// </returns>
            bool IEnumerator.MoveNext()
            {
                // Example: Count 2 lets pos go -1 to 0 to 1, then returns false; an empty list
                // returns false at once and leaves pos at -1.
                if (pos < (list.Count - 1))
                {
                    ++pos;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            void IEnumerator.Reset()
            {
                pos = -1;
            }
        }

		#endregion
	}
}
