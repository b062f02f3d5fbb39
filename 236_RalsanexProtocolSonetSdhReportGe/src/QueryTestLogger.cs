/*
 * Presents a stored test log from a report XML document as a read-only ITestLogger. LogRecordList
 * passes this object's own XPath, unchanged, to a new QueryLogRecordList, and Count reads
 * RecordList/List/Size below that path. Range queries and the log-full flag throw QueryException
 * on every call.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


	public class QueryTestLogger: QueryBaseObject, ITestLogger
	{
		internal QueryTestLogger(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath)
		{
		}

		#region ITestLogger Members
        
		public ComLogRecordList LogRecordList
		{
			get 
			{
				// A new list reader is created on each access of this property.
				return new QueryLogRecordList(this.InputData, XPath);
			}
		}

		public int	Count
		{
			get
			{
				return GetSingleXmlIntValue(XPath+"/RecordList/List/Size");
			}
		}
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLogRecordList GetRecordsInRange(int beginID, int endID)
		{
			throw new QueryException("QueryTestLogger.GetRecordsInRange","Invalid call for Report Generator");
		}
		public bool LogFullStatus
		{
			get 
			{
				throw new QueryException("QueryTestLogger.LogFullStatus","Invalid call for Report Generator");
			}
		}
		#endregion
	}

}
