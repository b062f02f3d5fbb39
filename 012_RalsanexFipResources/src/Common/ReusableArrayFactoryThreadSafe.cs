namespace Ralsanex.Fip.Resources.Common
{
    /// <summary>
    /// Thread safe ReusableArrayFactory.
    /// </summary>
    public class ReusableArrayFactoryThreadSafe<T> : ReusableArrayFactory<T>
    {
        /// <summary>
        /// Guards the base class's free list, which is a plain List and not safe for concurrent
        /// use.
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// Constructor
        /// </summary>
        public ReusableArrayFactoryThreadSafe()
        {
            _lock = new object();
        }

        /// <summary>
        /// Return an array object with the lenght given.
        /// It try to reuse an array freed by the Release method or create a new array
        /// if there is no free array with the specified size.
        /// </summary>
        /// <param name="arraySize">Size of the array</param>
        /// <returns>Array of type T with length arraySize</returns>
        public override T[] GetArray(int arraySize)
        {
            // The lookup and removal must happen under one lock, or two threads could take the
            // same free array.
            lock(_lock)
            {
                return base.GetArray(arraySize);
            }
        }

        /// <summary>
        /// Release the array to be reused by the factory
        /// </summary>
        /// <param name="array">The array not used anymore</param>
        public override void ReleaseArray(T[] array)
        {
            // Uses the same lock as GetArray so an Add cannot run during the base class's loop
            // over the free list.
            lock(_lock)
            {
                base.ReleaseArray(array);
            }
        }
    }
}
