using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The series (or entries) a tick mark or span list follows. It is enumerated over a copy, so
    /// that a caller may remove an item while it walks the list (as SeriesUtilities.RemoveSeries does).
    /// </summary>
    public class SeriesList<T> : IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public T this[int index]
        {
            get { return this.items[index]; }
        }

        public void Add(T item)
        {
            this.items.Add(item);
        }

        public bool Remove(T item)
        {
            return this.items.Remove(item);
        }

        public bool Contains(T item)
        {
            return this.items.Contains(item);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)this.items.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
