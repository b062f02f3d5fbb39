/*
 * Wraps a list of link reports so that callers see each item through LinkReport.GetUntyped and
 * each stored item goes through LinkReport.GetTyped. The indexer getter, the enumerator and CopyTo
 * convert on the way out; Add, Insert and the indexer setter convert on the way in. The
 * non-generic IList and ICollection members cast and forward to the generic ones. Size, read-only,
 * fixed-size and synchronisation answers come straight from the wrapped list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Helper class used by MeasurementMultiTestcase for Compatiblitity.
    /// </summary>
    internal sealed class UntypedLinkReportCollection : IList<LinkReport>, IList, ICollection, IEnumerable
    {
        #region Member

        /// <summary>
        /// The wrapped list holds the stored form, and every change is made directly to it.
        /// </summary>
        private IList<LinkReport> list;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Forwards movement, reset and disposal to the wrapped list's enumerator and converts only
        /// the current item.
        /// </summary>
        private sealed class UntypedEnumerator : IEnumerator<LinkReport>, IEnumerator
        {
            #region Members

            private IEnumerator<LinkReport> enumerator;

            #endregion Members

            #region Constructors

            public UntypedEnumerator(IEnumerator<LinkReport> enumerator)
            {
                this.enumerator = enumerator;
            }

            #endregion Constructors

            #region Properties

            public LinkReport Current
            {
                get
                {
                    return LinkReport.GetUntyped(this.enumerator.Current);
                }
            }

            object IEnumerator.Current
            {
                get { return this.Current; }
            }

            #endregion Properties

            #region Methods

            public void Dispose()
            {
                this.enumerator.Dispose();
            }

            public bool MoveNext()
            {
                return this.enumerator.MoveNext();
            }

            public void Reset()
            {
                this.enumerator.Reset();
            }

            #endregion Methods
        }

        public UntypedLinkReportCollection(IList<LinkReport> list)
        {
            this.list = list;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Getting converts the stored item with GetUntyped; setting stores the GetTyped form at
        /// the same index.
        /// </summary>
        public LinkReport this[int index]
        {
            get
            {
                return LinkReport.GetUntyped(this.list[index]);
            }
            set
            {
                this.list[index] = LinkReport.GetTyped(value);
            }
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }

            set
            {
                // A value that is not a LinkReport makes this cast throw InvalidCastException;
                // null passes through.
                this[index] = (LinkReport)value;
            }
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public bool IsReadOnly
        {
            get { return this.list.IsReadOnly; }
        }

        #endregion Properties

        #region Methods

        public void Add(LinkReport item)
        {
            this.list.Add(LinkReport.GetTyped(item));
        }

        int IList.Add(object value)
        {
            this.Add((LinkReport)value);
            // The item was appended, so its index is the new count minus one: with three items
            // before the call, this returns 3.
            return this.list.Count - 1;
        }

        public void Clear()
        {
            this.list.Clear();
        }

        public bool Contains(LinkReport item)
        {
            // The item is passed to the wrapped list as given, without GetTyped; IndexOf and
            // Remove do the same.
            return this.list.Contains(item);
        }

        bool IList.Contains(object value)
        {
            // A value that is not a LinkReport becomes null through the as cast instead of
            // throwing.
            return this.Contains(value as LinkReport);
        }

        public void CopyTo(LinkReport[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
            // Every slot from arrayIndex to the end of the array is converted, including slots
            // past the copied items.
            for (int ii = arrayIndex; ii < array.Length; ii++)
            {
                array[ii] = LinkReport.GetUntyped(array[ii]);
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // The temporary array matches the collection size, and the result is copied into
            // the target starting at index.
            LinkReport[] tmp = new LinkReport[this.Count];
            this.CopyTo(tmp, 0);
            tmp.CopyTo(array, index);
        }

        public IEnumerator<LinkReport> GetEnumerator()
        {
            // Each call wraps a fresh enumerator of the wrapped list.
            return new UntypedEnumerator(this.list.GetEnumerator());
        }

        public int IndexOf(LinkReport item)
        {
            return this.list.IndexOf(item);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf(value as LinkReport);
        }

        public void Insert(int index, LinkReport item)
        {
            this.list.Insert(index, LinkReport.GetTyped(item));
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (LinkReport)value);
        }

        public bool Remove(LinkReport item)
        {
            return this.list.Remove(item);
        }

        void IList.Remove(object value)
        {
            this.Remove(value as LinkReport);
        }

        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        object ICollection.SyncRoot
        {
            // These casts need the wrapped list to implement the non-generic ICollection and
            // IList; otherwise they throw InvalidCastException.
            get { return ((ICollection)this.list).SyncRoot; }
        }

        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)this.list).IsSynchronized; }
        }

        bool IList.IsFixedSize
        {
            get { return ((IList)this.list).IsFixedSize; }
        }

        #endregion Methods
    }
}
