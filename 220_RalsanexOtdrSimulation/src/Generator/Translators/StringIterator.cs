using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsanex.Otdr.Simulation.Generator.Translators
{
    /// <summary>
    /// This class is in charge of iterating onto a string array.
    /// </summary>
    internal class StringIterator : IEnumerable<string>
    {
        #region FIELDS
        /// <summary>
        /// Index in the string array.
        /// </summary>
        private int index;

        /// <summary>
        /// A value indicating whether the iterator is going forward or not.
        /// </summary>
        private bool goingForward;

        /// <summary>
        /// Collection of definition string.
        /// </summary>
        private string[] definitions;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Constructs a iterator for a collection of string.
        /// </summary>
        /// <param name="definitions">Collection of string definitions.</param>
        public StringIterator(string[] definitions) : this(0, true, definitions)
        {
        }

        /// <summary>
        /// Constructs a iterator for a collection of string.
        /// </summary>
        /// <param name="startingIndex">Starting index in the string collection.</param>
        /// <param name="goingForward">A value indicating whether the iterator is going forward or not.</param>
        /// <param name="definitions">Collection of string definitions.</param>
        public StringIterator(int startingIndex, bool goingForward, string[] definitions)
        {
            // Only null is rejected. An empty array passes here but makes CurrentElement throw
            // because there is no first or last element.
            if (definitions == null)
            {
                throw new ArgumentNullException("definitions", "OPTICAL LINK GENERATOR: The definitions cannot be null.");
            }
            // The starting index is not range-checked. Reads outside the array are clamped by
            // CurrentElement.
            index = startingIndex;
            this.goingForward = goingForward;
            this.definitions = definitions;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Indicate the string pointed to by the iterator.
        /// </summary>
        public string CurrentElement
        {
            // Out-of-range indexes are clamped to the nearest end. For example, with 3 definitions
            // an index of -1 reads element 0 and an index of 5 reads element 2.
            get
            {
                // Either return the index, the first or last element indifferently going forward or backward.
                string element = string.Empty;
                if (index < 0)
                {
                    element = definitions[0];
                }
                else if (index > definitions.Length - 1)
                {
                    element = definitions[definitions.Length - 1];
                }
                else
                {
                    element = definitions[index];
                }
                return element;
            }
        }

        /// <summary>
        /// Gets or sets the iterator direction.
        /// </summary>
        public bool GoingForward
        {
            get
            {
                return goingForward;
            }
            set
            {
                goingForward = value;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Moves the iterator.
        /// </summary>
        public void Move()
        {
            // Checks for index sanity.
            if (index < 0 && !goingForward)
            {
                // Moving stops once the index is one step past either end. Index -1 going
                // backward, or Length going forward, throws.
                throw new IndexOutOfRangeException("OPTICAL LINK GENERATOR: Cannot move the index beyond the lower limit.");
            }
            if (index > (definitions.Length - 1) && goingForward)
            {
                throw new IndexOutOfRangeException("OPTICAL LINK GENERATOR: Cannot move the index beyond the upper limit.");
            }
            
            // Move.
            if (goingForward)
            {
                index++;
            }
            else
            {
                index--;
            }
        }

        /// <summary>
        /// Checks whether the iterator has reached the end of the collection.
        /// </summary>
        /// <returns>A value indicating whether the end of the collection has been reach.</returns>
        public bool HasReachedTheEnd()
        {
            // Forward iteration ends when the index reaches Length. Backward iteration ends when
            // the index reaches -1.
            bool isBackward = !goingForward && index < 0;
            bool isForward = goingForward && (index + 1) > definitions.Length;
            return isForward || isBackward;
        }

        /// <summary>
        /// Reverses the string collection from the current index pointed to.
        /// </summary>
        /// <returns>An enumeration indicating the number of string reversed.</returns>
        public int ReverseRemaining()
        {
            // Reverses in place, on the caller's array, the elements after the current index. For
            // example, with 5 items and index 1, items 2 to 4 are reversed and 2 is returned.
            Array.Reverse(definitions, index + 1, definitions.Length - index - 1);
            // The returned value is the count of elements at or before the current index, which
            // were left untouched.
            return index + 1;
        }

        /// <summary>
        /// Gets an enumerator of the string collection.
        /// </summary>
        /// <returns>An enumerator of string.</returns>
        public IEnumerator<string> GetEnumerator()
        {
            // Enumerating moves the shared index, so the iterator is spent afterwards and a second
            // enumeration yields nothing.
            while (!HasReachedTheEnd())
            {
                yield return CurrentElement;
                Move();
            }
        }

        /// <summary>
        /// Gets an enumerator of the string collection.
        /// </summary>
        /// <returns>An enumerator of string.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
