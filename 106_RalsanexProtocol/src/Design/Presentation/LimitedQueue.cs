using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Enumeration of items but with a max Queue size.
    /// </summary>
    /// <typeparam name="T">Item types.</typeparam>
    public class LimitedQueue<T> : IList<T>, IDisposable
    {
        /// <summary>
        /// Capacity is read only on each Enqueue, so lowering it takes effect at the next Enqueue.
        /// </summary>
        private readonly Queue<T> m_queue;

        /// <summary>
        /// Creates new instance.
        /// </summary>
        /// <param name="capacity">Maximum size.</param>
        public LimitedQueue(int capacity)
        {
            // A negative capacity makes the Queue constructor throw ArgumentOutOfRangeException.
            Capacity = capacity;
            m_queue = new Queue<T>(Capacity);
        }

        /// <summary>
        /// Gets Maximum size.
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// Mutating members of the IList contract are hidden behind explicit implementations and
        /// marked obsolete as errors, so direct calls fail to compile and calls through the
        /// interface throw.
        /// </summary>
        [Obsolete("NotSupported Operation with LimitedQueue. Use Dequeue instead of Remove.", true)]
        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets Number of elements.
        /// </summary>
        public int Count
        {
            get { return m_queue.Count; }
        }

        /// <summary>
        /// Reports read-only through ICollection because Add and Remove are not supported there;
        /// Enqueue and Dequeue still change it.
        /// </summary>
        bool ICollection<T>.IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Determines whether an element is in the queue.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <returns><b>True</b> if <see cref="item"/> found; otherwise <b>false</b>.</returns>
        public bool Contains(T item)
        {
            return m_queue.Contains(item);
        }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            m_queue.CopyTo(array, arrayIndex);
        }

        [Obsolete("NotSupported Operation with LimitedQueue. Use Enqueue instead of Remove.", true)]
        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes all objects from queue.
        /// </summary>
        public void Clear()
        {
            m_queue.Clear();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the queue.
        /// </summary>
        /// <returns>
        /// A <see cref="Queue{T}.Enumerator"/> for the <see cref="LimitedQueue{T}"/>.
        /// </returns>
        public Queue<T>.Enumerator GetEnumerator()
        {
            return m_queue.GetEnumerator();
        }

        /// <summary>
        /// Adds an object to the end of queue.
        /// </summary>
        /// <param name="item">Item.</param>
        public void Enqueue(T item)
        {
            // Making room first keeps Count at or below Capacity after the add. With capacity 3
            // holding a,b,c, enqueuing d drops a. With capacity 0 or less the queue is emptied and
            // then still gets the item, so Count becomes 1.
            CheckLimit();
            m_queue.Enqueue(item);
        }

        /// <summary>
        /// Removes and returns the object at the beginning of the queue.
        /// </summary>
        /// <returns>The object that is removed from the beginning of the queue.</returns>
        public T Dequeue()
        {
            // Throws InvalidOperationException when the queue is empty.
            return m_queue.Dequeue();
        }

        /// <summary>
        /// Buts and checks queue length.
        /// </summary>
        protected virtual void CheckLimit()
        {
            while (m_queue.Count > 0 && m_queue.Count >= Capacity)
            {
                m_queue.Dequeue();
            }
        }

        /// <summary>
        /// <see cref="IDisposable.Dispose"/>
        /// </summary>
        public void Dispose()
        {
            if (m_queue != null)
            {
                m_queue.Clear();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Linear walk from the oldest item (index 0), using object.Equals, so null matches null.
        /// </summary>
        int IList<T>.IndexOf(T item)
        {
            int index = -1;
            foreach (T i in m_queue)
            {
                index++;
                if (Equals(i, item))
                {
                    return index;
                }
            }
            return -1;
        }

        [Obsolete("NotSupported Operation with LimitedQueue.", true)]
        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        [Obsolete("NotSupported Operation with LimitedQueue.", true)]
        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether the queue contains elements that match the conditions defined by the specified Predicate.
        /// </summary>
        /// <param name="match">Function determine whether an element of the queue contains conditions.</param>
        /// <returns><b>True</b> if item is found; otherwise <b>false</b>.</returns>
        public bool Exists(Predicate<T> match)
        {
            foreach (T item in m_queue)
            {
                if (match(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns default(T) instead of throwing for an index out of range.
        /// </summary>
        [Obsolete("NotSupported Operation with LimitedQueue.", true)]
        T IList<T>.this[int index]
        {
            get
            {
                int i = -1;
                foreach (T item in m_queue)
                {
                    i++;
                    if (i == index)
                    {
                        return item;
                    }
                }
                return default(T);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        private T this[int index]
        {
            get
            {
                int i = -1;
                foreach (T item in m_queue)
                {
                    i++;
                    if (i == index)
                    {
                        return item;
                    }
                }
                return default(T);
            }
        }
    }
}
