/*
 * Stores supported units of type T in insertion order. Add appends without checking, so duplicates
 * are kept, and enumeration and Count read the same list.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    internal class SupportedUnitDatabase<T> : ISupportedUnitDatabase<T>
    {
        #region Private members

        private readonly IList<T> m_browser = new List<T>();

        #endregion

        #region ISupportedUnitPublisher<T> Workers

        public void Add(T supportedUnit)
        {
            m_browser.Add(supportedUnit);
        }

        #endregion

        #region ISupportedUnitBrowser<T> Workers

        public IEnumerator<T> GetEnumerator()
        {
            return m_browser.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get { return m_browser.Count; }
        }

        #endregion
    }
}
