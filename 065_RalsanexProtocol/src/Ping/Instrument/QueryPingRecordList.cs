using System;
using System.Xml;
using System.Collections;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
	/// <summary>
	/// Reads ping records either from an XML document or from an in-memory copy, chosen by
	/// UseObjectCopy.
	/// </summary>
	public class QueryPingRecordList : Query, Ralsanex.Protocol.Instrument.Interop.ComPingRecordList
	{
		/// <summary>
		/// List of cloned IPingRecord objects
		/// </summary>
		private QueryPingRecord[] m_pingRecordList;

		/// <summary>
		/// Constructor defines the XML file and the XPath to the PingRecordList object.
		/// </summary>
		/// <param name="inputData">XML Document of the MGNT</param>
		/// <param name="xPath">Indicate the location of the PingRecordList (input data) in the inputData</param>
		public QueryPingRecordList(XmlDocument inputData, string xPath) 
			: base(inputData, xPath)
		{
		}

		/// <summary>
		/// Initializes the list with clones of the changed member only.
		/// </summary>
		/// <param name="changedObject"></param>
		public QueryPingRecordList(IPingRecordList changedObject)
			: base(true)
		{
			// The source list is indexed from 1 to Count, while the copy is indexed from 0, hence
			// the index-1 shift.
			m_pingRecordList = new QueryPingRecord[changedObject.Count];
			for (int index = 1; index <= changedObject.Count; index++)
				m_pingRecordList[index-1] = new QueryPingRecord ((IPingRecord) changedObject[index]);
		}

		/// <summary>
		/// Enumeration is not supported, so callers must loop by index up to Count.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Verifies if the file is a copy and if not, get the XML tag Item.
		/// </summary>
		object IPingRecordList.this[int Index] 
		{ 
			get 
			{
				if ( this.UseObjectCopy )
					return m_pingRecordList[Index];
				else
					return new QueryPingRecord( InputData, XPath + @"/List" + string.Format(@"/Item[@Index='{0}']", Index + 1) + @"/PingRecord");
			}
		}

		/// <summary>
		/// Verifies if the file is a copy and if not, get the XML tag Item.
		/// </summary>
		public QueryPingRecord this[int Index] 
		{ 
			get 
			{
				if ( this.UseObjectCopy )
					return m_pingRecordList[Index];
				else
					return new QueryPingRecord( InputData, XPath + @"/List" + string.Format(@"/Item[@Index='{0}']", Index + 1) + @"/PingRecord");
			}
		}

		/// <summary>
		/// Gets the Count property from the XML file in the MGNT. 
		///   Gets the real ping record number that should have been 
		///   done for that test and that may not be equal to the 
		///   number of retrieved records.
		/// </summary>
		public int Count
		{ 
			get 
			{
				if ( this.UseObjectCopy )
					return m_pingRecordList.Length;
				else
					return GetSingleXmlIntValue(XPath + @"/List/Size");
			}
		}

	}

}
