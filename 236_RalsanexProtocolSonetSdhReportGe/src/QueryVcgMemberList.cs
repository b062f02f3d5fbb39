/*
 * Reads a list of member entries from the XML node <xPath>/VcgMemberType/List, where Size holds
 * the count and each Item is found by its Index attribute.
 */
using System;
using System.Collections;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryVcgMemberList : QueryBaseObject, ComVcgMemberList
	{
		private const string StrIndex = "Index";
		private const string StrItem  = "/Item";
		
		public QueryVcgMemberList(XmlDocument inputData, string xPath) :
			base(inputData, xPath + "/VcgMemberType/List")
		{
		}
		
		public int Count
		{
			get { return GetSingleXmlIntValue(XPath + "/Size"); }
		}

		string IVcgMemberList.this[int index]
		{
			get { return this[index]; }
		}

		public new string this[int index]
		{
			// Prefixes the stored value with /DOCUMENT/Instruments, so an item value '/Port1' is
			// returned as '/DOCUMENT/Instruments/Port1'.
			get { return GetSingleXmlValue(XPath + "/Item[@Index='" + index + "']/Value").Insert(0, "/DOCUMENT/Instruments"); }
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList members = new ArrayList();
			int count = Count;
			// Copies every item into a list up front, one XPath query per index from 0 to Count-1;
			// a count of zero yields an empty enumerator.
			for (int index = 0; index < count; index++)
			{
				members.Add(this[index]);
			}
			return members.GetEnumerator();
		}
	}
}
