using System;
using System.Xml;
using GenTypes = Ralsanex.Protocol.Instrument.Interop;
using CSTypes = Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary///
	/// 	C#.NET implementation for QueryFramingList.
	/// </summary///
	public class QueryFramingList: QueryIntList, GenTypes.ComFramingList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="inputData"////Query result from a command.</param///
		/// <param name="xPath"////XPath to the requested data.</param///
		public QueryFramingList(XmlDocument inputData, string xPath)
			:base(inputData, xPath) 
		{
		}

		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="changedObject"////COM object to copy.</param///
		public QueryFramingList(GenTypes.IFramingList changedObject)
			:base(changedObject.GetEnumerator(), changedObject.Count)
		{
		}


		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public QueryFramingList(GenTypes.IFramingList listToCopy, int count)
			:base(listToCopy.GetEnumerator(), count)
		{
		}
	}
}
