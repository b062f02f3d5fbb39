/*
 * Keeps IProductInformation items in an internal List and forwards each IList member to it
 * unchanged. Ordering, duplicates, null items and index errors therefore behave as they do for
 * List. Deriving from MarshalByRefObject means a caller in another application domain works on
 * this same instance through a proxy rather than on a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UpdateManager.Definitions
{
    public class SoftwareProductCollection : MarshalByRefObject, IList<IProductInformation>
    {
        #region Fields
        /// <summary>
        /// Set only in the constructor, to false, so IsReadOnly always reports false.
        /// </summary>
        private readonly bool isReadOnly;
        //Holder for the ProductVersions
        private List<IProductInformation> m_productInformation;
        #endregion

        #region Constructors

        /// <summary>
        /// Default instance of the soft productInformation Collection
        /// </summary>
        public SoftwareProductCollection()
        {
            m_productInformation = new List<IProductInformation>();
            isReadOnly = false;
        }
        #endregion

        #region IList Implementation

        /// <summary>
        /// Enumeration runs directly over the List, so adding or removing items during a foreach
        /// throws as it does for List.
        /// </summary>
        public IEnumerator<IProductInformation> GetEnumerator()
        {
            return m_productInformation.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IProductInformation item)
        {
            m_productInformation.Add(item);
        }

        public void Clear()
        {
            m_productInformation.Clear();
        }

        public bool Contains(IProductInformation item)
        {
            // Contains, IndexOf and Remove use the items' Equals, which means reference equality
            // unless the IProductInformation implementation overrides it.
            return m_productInformation.Contains(item);
        }

        public void CopyTo(IProductInformation[] array, int arrayIndex)
        {
            m_productInformation.CopyTo(array, arrayIndex);
        }

        public bool Remove(IProductInformation item)
        {
            return m_productInformation.Remove(item);
        }

        #region ICollection

        public int Count
        {
            get
            {
                return m_productInformation.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
        }

        public int IndexOf(IProductInformation item)
        {
            return m_productInformation.IndexOf(item);
        }

        public void Insert(int index, IProductInformation item)
        {
            m_productInformation.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_productInformation.RemoveAt(index);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the underlying
        /// List, for both reads and writes.
        /// </summary>
        public IProductInformation this[int index]
        {
            get
            {
                return m_productInformation[index];
            }
            set
            {
                m_productInformation[index] = value;
            }
        }
        #endregion

        #endregion
    }
}
