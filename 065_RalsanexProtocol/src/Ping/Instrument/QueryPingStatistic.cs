/*
 * Exposes ping statistics as read-only properties, either copied from a live IPingStatistic at
 * construction or read from XML under the object's path plus "/Statistic". Each getter checks
 * UseObjectCopy and returns the stored field or reads a "/Name/Value" node; every setter throws
 * QueryException, so callers can only read. The record list is wrapped as QueryPingRecordList in
 * both modes.
 */
using System.Xml;

namespace Ralsanex.Protocol.Ping.Instrument
{
	public class QueryPingStatistic
	:	Design.Instrument.QueryBaseObject,
		Ralsanex.Protocol.Instrument.Interop.IPingStatistic
	{
		private int m_avgRoundTrip;
		private double m_lostPercent;
		private int m_maxRoundTrip;
		private int m_minRoundTrip;
		private int m_recordCount;
		private bool m_recordReceived;
		private QueryPingRecordList m_recordList;
		private long m_rxPacketCount;
		private long m_txPacketCount;
		private object syncRoot = new object();

		/// <summary>
		/// The "/Statistic" suffix is added here, so callers pass the parent path; for "P" the
		/// transmit count is read from "P/Statistic/TxPacketCount/Value".
		/// </summary>
		public QueryPingStatistic(XmlDocument inputData, string xPath) : base(inputData, xPath + "/Statistic")
		{
		}

		/// <summary>
		/// The base constructor has already stored the live object's state, so GetObjectState
		/// returns that snapshot here.
		/// </summary>
		public QueryPingStatistic(Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject) : base(changedObject)
		{
			Ralsanex.Protocol.Instrument.Interop.EObjectState state = this.GetObjectState();

			// Values are copied only for read-only or editable objects; any other state leaves the
			// fields at 0, false and a null record list, which the copy-mode getters then return.
			if ((Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateReadOnly == state) || (Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable == state))
			{
				Ralsanex.Protocol.Instrument.Interop.IPingStatistic pingStatistic = (Ralsanex.Protocol.Instrument.Interop.IPingStatistic)changedObject;

				m_avgRoundTrip = pingStatistic.AvgRoundTrip;
				m_lostPercent = pingStatistic.LostPercent;
				m_maxRoundTrip = pingStatistic.MaxRoundTrip;
				m_minRoundTrip = pingStatistic.MinRoundTrip;
				m_recordCount = pingStatistic.RecordCount;
				m_recordReceived = pingStatistic.RecordReceived;
				m_recordList = new Ralsanex.Protocol.Ping.Instrument.QueryPingRecordList((Ralsanex.Protocol.Instrument.Interop.IPingRecordList)pingStatistic.RecordList);
				// The live packet counts arrive as object values and are converted to 64-bit
				// integers by the Utility helper.
				m_rxPacketCount = Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(pingStatistic.RxPacketCount);
				m_txPacketCount = Ralsanex.Protocol.Design.Instrument.Utility.ConvertComCurrencyToInt64(pingStatistic.TxPacketCount);
			}
		}

		/// <summary>
		/// The interface declares the count as object, so this explicit implementation boxes the
		/// long from the public property.
		/// </summary>
		object Ralsanex.Protocol.Instrument.Interop.IPingStatistic.TxPacketCount
		{
			get { return this.TxPacketCount; }
		}
		public long TxPacketCount
		{
			get { if (UseObjectCopy) return m_txPacketCount; else return GetSingleXmlLongValue(XPath + "/TxPacketCount/Value"); }
			// Every setter throws with its own property name as the source, so the message
			// identifies which property was written.
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_TxPacketCount", "Can't be called by the Report Generator"); }
		}

		object Ralsanex.Protocol.Instrument.Interop.IPingStatistic.RxPacketCount
		{
			get { return this.RxPacketCount; }
		}
		public long RxPacketCount
		{
			get { if (UseObjectCopy) return m_rxPacketCount; else return GetSingleXmlIntValue(XPath + "/RxPacketCount/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_RxPacketCount", "Can't be called by the Report Generator"); }
		}

		public double LostPercent
		{
			get { if (UseObjectCopy) return m_lostPercent; else return GetSingleXmlDoubleValue(XPath + "/LostPercent/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_LostPercent", "Can't be called by the Report Generator"); }
		}

		public int MinRoundTrip
		{
			get { if (UseObjectCopy) return m_minRoundTrip; else return GetSingleXmlIntValue(XPath + "/MinRoundTrip/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_MinRoundTrip", "Can't be called by the Report Generator"); }
		}

		public int MaxRoundTrip
		{
			get { if (UseObjectCopy) return m_maxRoundTrip; else return GetSingleXmlIntValue(XPath + "/MaxRoundTrip/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_MaxRoundTrip", "Can't be called by the Report Generator"); }
		}

		public int AvgRoundTrip
		{
			get { if (UseObjectCopy) return m_avgRoundTrip; else return GetSingleXmlIntValue(XPath + "/AvgRoundTrip/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_AvgRoundTrip", "Can't be called by the Report Generator"); }
		}

		public Ralsanex.Protocol.Instrument.Interop.ComPingRecordList RecordList
		{
			// In XML mode each read builds a new list wrapper over the nested PingRecordList node,
			// so repeated calls do not return the same instance.
			get { if (UseObjectCopy) return m_recordList; else return new QueryPingRecordList(InputData, XPath + "/PingRecordList/PingRecordList"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_RecordList", "Can't be called by the Report Generator"); }
		}

		public int RecordCount
		{
			// The XML node is named PingRecordCount, not RecordCount.
			get { if (UseObjectCopy) return m_recordCount; else return GetSingleXmlIntValue(XPath + "/PingRecordCount/Value"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_RecordCount", "Can't be called by the Report Generator"); }
		}

		public bool RecordReceived
		{
			get { if (UseObjectCopy) return m_recordReceived; else throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_RecordReceived", "Only clones implemented for now"); }
			set { throw new Ralsanex.Protocol.Design.Instrument.QueryException("QueryPingStatistic.set_RecordReceived", "Can't be called by the Report Generator"); }
		}
	}
}
