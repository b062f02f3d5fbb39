using System.Collections.Generic;

namespace Ralsanex.Fip.Resources.Common
{
    /// <summary>
    /// Factory of Array with same length to be used in the mapping algorithms.
    /// To reduce to number of memory allocations, the not used arrays are stored internally and reused.
    /// </summary>
    public class ReusableArrayFactory<T>
    {
        private readonly List<T[]> _freeArrays;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReusableArrayFactory()
        {
            _freeArrays = new List<T[]>();
        }

        /// <summary>
        /// Return an array object with the lenght given.
        /// It try to reuse an array freed by the Release method or create a new array
        /// if there is no free array with the specified size.
        /// </summary>
        /// <param name="arraySize">Size of the array</param>
        /// <returns>Array of type T with length arraySize</returns>
        public virtual T[] GetArray(int arraySize)
        {
            // Returns the first free array whose length matches exactly; a longer array is never
            // handed out for a shorter request.
            foreach (T[] a in _freeArrays)
            {
                if (a.Length == arraySize)
                {
                    // Returning right after Remove keeps the foreach from advancing over the
                    // modified list, which would throw.
                    _freeArrays.Remove(a);
                    return a;
                }
            }

            // A new array is zeroed, but a reused one keeps whatever its last holder wrote.
            return new T[arraySize];
        }

        /// <summary>
        /// Release the array to be reused by the factory
        /// </summary>
        /// <param name="array">The array not used anymore</param>
        public virtual void ReleaseArray(T[] array)
        {
            // Nothing stops releasing the same array twice, which would let two callers get one
            // array.
            _freeArrays.Add(array);
        }
    }
}
