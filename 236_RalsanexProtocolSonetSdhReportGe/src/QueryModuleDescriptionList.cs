/*
 * Presents the module descriptions in a report as an indexed, enumerable list rooted at the
 * caller's path plus "/ModuleDescriptionList". Count reads List/Size from the document, and each
 * index builds a new QueryModuleDescription pointing at the Item whose Index attribute equals that
 * number. The enumerator reads Count once and yields items 0 to Count-1 lazily.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryModuleDescriptionList : QueryBaseObject, ComModuleDescriptionList
	{
		public QueryModuleDescriptionList(XmlDocument inputData, string xPath) :
            base(inputData, xPath + "/ModuleDescriptionList")
        {}


		public int Count
		{
			get
			{
                return GetSingleXmlIntValue(XPath + "/List/Size");
			}
		}

        object IModuleDescriptionList.this[int index]
        {
            get { return new QueryModuleDescription(InputData, this.XPath + "/List" + String.Format("/Item[@Index='{0}']", index)); }
        }

		public QueryModuleDescription this[int index]
		{
            get { return new QueryModuleDescription(InputData, this.XPath + "/List" + String.Format("/Item[@Index='{0}']", index)); }
		}

        /// <summary>
        /// Count is read once before the loop, so each pass does not query Size again.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }
	}

}
