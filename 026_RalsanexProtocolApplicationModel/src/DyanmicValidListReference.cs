/*
 * Holds a changeable map from values to display strings. Add and Clear edit it, GetString looks a
 * value up, and ReferenceList exposes the live dictionary rather than a copy, so enumerating it
 * while adding or clearing throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DyanmicValidListReference<DataType> : IValidListReference<DataType>
    {
        private readonly IDictionary<DataType, String> m_referenceList;


        public DyanmicValidListReference()
        {
            m_referenceList = new Dictionary<DataType, String>();
        }
        #region IValidListReference<DataType> Members

        public string GetString(DataType data)
        {
            // An unknown key throws KeyNotFoundException from the dictionary indexer.
            return m_referenceList[data];
        }

        public IEnumerable<KeyValuePair<DataType, string>> ReferenceList
        {
            get { return m_referenceList; }
        }

        #endregion

        public void Clear()
        {
            m_referenceList.Clear();
        }

        public void Add(DataType key, String value)
        {
            // Adding a key that is already present throws ArgumentException.
            m_referenceList.Add(new KeyValuePair<DataType, String>(key, value));
        }
    }
}
