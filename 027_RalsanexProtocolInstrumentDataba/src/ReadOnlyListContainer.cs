using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Read-only view of a collection of containers, handing each element out as the interface it
    /// implements. The wrapped collection is kept by reference, so later changes show through.
    /// </summary>
    [Serializable]
    public class ReadOnlyListContainer<TContainer, TIContainer> : IList<TIContainer>
        where TContainer : class, TIContainer
    {
        private readonly ICollection<TContainer> m_collection;

        public ReadOnlyListContainer(ICollection<TContainer> collection)
        {
            m_collection = collection;
        }

        public int Count
        {
            get { return m_collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public TIContainer this[int index]
        {
            get
            {
                IList<TContainer> list = m_collection as IList<TContainer>;
                return list != null ? list[index] : m_collection.ElementAt(index);
            }
            set { throw new NotSupportedException("Set is not supported for a read-only list."); }
        }

        public int IndexOf(TIContainer item)
        {
            int index = 0;
            foreach (TContainer element in m_collection)
            {
                if (Equals(element, item))
                {
                    return index;
                }
                ++index;
            }
            return -1;
        }

        public bool Contains(TIContainer item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(TIContainer[] array, int arrayIndex)
        {
            foreach (TContainer element in m_collection)
            {
                array[arrayIndex++] = element;
            }
        }

        public IEnumerator<TIContainer> GetEnumerator()
        {
            foreach (TContainer element in m_collection)
            {
                yield return element;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(TIContainer item)
        {
            throw new NotSupportedException("Add is not supported for a read-only list.");
        }

        public void Clear()
        {
            throw new NotSupportedException("Clear is not supported for a read-only list.");
        }

        public bool Remove(TIContainer item)
        {
            throw new NotSupportedException("Remove is not supported for a read-only list.");
        }

        public void Insert(int index, TIContainer item)
        {
            throw new NotSupportedException("Insert is not supported for a read-only list.");
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException("RemoveAt is not supported for a read-only list.");
        }
    }
}
