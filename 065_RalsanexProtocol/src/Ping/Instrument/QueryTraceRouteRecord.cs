using System.Xml;

namespace Ralsanex.Protocol.Ping.Instrument
{
	/// <summary>
	/// Reads a traceroute record either from saved XML under XPath or from a snapshot copied out of
	/// a live record.
	/// </summary>
	public class QueryTraceRouteRecord
	:	Design.Instrument.Query,
		Ralsanex.Protocol.Instrument.Interop.ComTraceRouteRecord
	{
		private int m_attemptNumber;
		private int m_roundTrip;
		private string m_replierIp;
		private Ralsanex.Protocol.Instrument.Interop.ETraceRouteState m_attemptState;

		public QueryTraceRouteRecord(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
		}

		/// <summary>
		/// The snapshot copies the four fields the live record has; in copy mode no property reads the XML.
		/// </summary>
		public QueryTraceRouteRecord(Ralsanex.Protocol.Instrument.Interop.ITraceRouteRecord changedObject) : base(true)
		{
			m_attemptNumber = changedObject.AttemptNumber;
			m_roundTrip = changedObject.RoundTrip;
			m_replierIp = changedObject.ReplierIp;
			m_attemptState = changedObject.AttemptState;
		}
		
		
		public string ReplierIp
		{
			// The XML element is spelled "ReplierIP", with a capital P, unlike the property name.
			get { if (UseObjectCopy) return m_replierIp; else return GetSingleXmlValue(XPath + "/ReplierIP"); }
		}
		
		public int RoundTrip
		{
			get { if (UseObjectCopy) return m_roundTrip; else return GetSingleXmlIntValue(XPath + "/RoundTrip"); }
		}
		
		public Ralsanex.Protocol.Instrument.Interop.ETraceRouteState AttemptState
		{
			get { if (UseObjectCopy) return m_attemptState; else return (Ralsanex.Protocol.Instrument.Interop.ETraceRouteState)GetSingleXmlEnumValue(XPath + "/AttemptState", typeof(Ralsanex.Protocol.Instrument.Interop.ETraceRouteState)); }
		}
		
		public int AttemptNumber
		{
			get { if (UseObjectCopy) return m_attemptNumber; else return GetSingleXmlIntValue(XPath + "/AttemptNumber"); }
		}
		
		/// <summary>
		/// The live record has no TTL or data size, so a copied record gives 0; otherwise this reads the XML.
		/// </summary>
		public int Ttl
		{
			get { if (UseObjectCopy) return 0; else return GetSingleXmlIntValue(XPath + "/Ttl"); }
		}
		
		public int DataByteCount
		{
			get { if (UseObjectCopy) return 0; else return GetSingleXmlIntValue(XPath + "/DataByteCount"); }
		}
	}
}
