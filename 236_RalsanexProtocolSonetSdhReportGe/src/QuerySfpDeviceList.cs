/*
 * Presents the SFP device list of a report XML document as a 1-based indexed collection,
 * implementing IDeviceList and IEnumerable. Count comes from the List/Size element, and the
 * indexers build a new QuerySfpDevice for the item whose Index attribute matches. The enumerator
 * walks indices 1 through Count using the typed indexer.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve SFP device list
    /// </summary>
    public class QuerySfpDeviceList : QueryBaseObject, IDeviceList, IEnumerable
    {
        #region Public Constructor
        public QuerySfpDeviceList(XmlDocument inputData, string xPath)
            : base(inputData, xPath + "/SfpDeviceList")
        {
        }
        #endregion

        #region Public Property
        public int Count
        {
            get
            {
                // The size is read from the document on each access rather than by counting Item
                // elements.
                return GetSingleXmlIntValue(XPath + "/List/Size");
            }
        }
        #endregion
        
        #region Indexer
        /// <summary>
        /// The explicit IDeviceList indexer builds the same device object as the public one, typed
        /// as object.
        /// </summary>
        object IDeviceList.this[int index]
        {
            get { return new QuerySfpDevice(InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']", index)); }
        }

        public QuerySfpDevice this[int index]
        {
            // Example: index 2 gives XPath + /List/Item[@Index='2']; the index is not checked
            // against Count here.
            get { return new QuerySfpDevice(InputData, XPath + "/List" + string.Format("/Item[@Index='{0}']", index)); }
        }
        #endregion
        #region public methods

        public System.Collections.IEnumerator GetEnumerator()
        {
            int count = Count;
            // Count is read once when enumeration starts, and a size of 0 yields no items.
            for (int index = 1; index <= count; index++)
            {
                yield return this[index];
            }
        }

        #endregion
    }
}
