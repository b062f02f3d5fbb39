/*
 * Presents the devices under a DeviceList node as an indexed, enumerable list. Count reads
 * List/Size, and each index selects the Item whose Index attribute equals it, wrapped in a new
 * QueryDevice.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
    using System.Xml.XPath;

	public class QueryDeviceList : QueryBaseObject, IDeviceList
	{
		public QueryDeviceList(XmlDocument inputData, String xPath)
			: base(inputData, xPath + "/DeviceList")
		{ }

        #region IDeviceList Members

        public int Count
        {
	        get
	        {
		        return GetSingleXmlIntValue(XPath + "/List/Size");
            }
        }

        object IDeviceList.this[int index]
        {
            get
            {
                return new QueryDevice(InputData, this.XPath + "/List" + String.Format("/Item[@Index='{0}']", index));
            }
        }

        public QueryDevice this[int index]
        { 
            get
            {
                // Index 2 selects "/DeviceList/List/Item[@Index='2']" after the base path; the
                // index is matched against the Index attribute, not the item's position.
                return new QueryDevice(InputData, this.XPath + "/List" + String.Format("/Item[@Index='{0}']", index));
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Count is read once before the loop, so enumeration visits indices 0 to count-1 and
            // yields a new QueryDevice for each.
            int count = Count;
            for (int index = 0; index < count; index++)
            {
                yield return this[index];
            }
        }

        #endregion

    }
}
