/*
 * Exposes trace route statistics (packet counts, round-trip times and the record list) in one of
 * two modes, chosen on each read by UseObjectCopy. In copy mode it returns values that the copy
 * constructor took from another statistic object. Otherwise it reads them on demand from the XML
 * document under the statistic path, and the XML constructor stores nothing locally. Every setter
 * throws QueryException, so callers can only read.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    /// <summary>
    /// Provides data read from the Trace Route Statistic object.
    /// </summary>
    /// <version>2.15.0</version>
	public class QueryTraceRouteStatistic : QueryBaseObject, ITraceRouteStatistic
	{
        /// <summary>
        /// Snapshot fields are filled only by the copy constructor and returned only while
        /// UseObjectCopy is true. After the XML constructor they keep their defaults of 0 and null.
        /// </summary>
        private int m_avgRoundTrip;
        private int m_maxRoundTrip;
        private int m_minRoundTrip;
        private int m_recordCount;
        private QueryTraceRouteRecordList m_recordList;
        private long m_rxPacketCount;
        private long m_txPacketCount;

        private object syncRoot = new Object();

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/constructor[@name="Constructor"]/*' />	
        public QueryTraceRouteStatistic(XmlDocument inputData, string xPath) : base(inputData, xPath + "/Statistic")
        { }

        /// <summary>
        /// The state comes from this object's own GetObjectState after the base constructor has
        /// run. For any state other than read-only or editable, every field stays at its default,
        /// so copy-mode getters then return 0 and a null RecordList.
        /// </summary>
        public QueryTraceRouteStatistic(IBaseObject changedObject) : base(changedObject)
        {
            EObjectState state = GetObjectState();
            if( state == EObjectState.ObjectStateReadOnly ||
                state == EObjectState.ObjectStateEditable)
            {
                // The cast requires changedObject to implement ITraceRouteStatistic; otherwise it
                // throws InvalidCastException.
                ITraceRouteStatistic localQuery = (ITraceRouteStatistic)changedObject;
                m_avgRoundTrip = localQuery.AvgRoundTrip;
                m_maxRoundTrip = localQuery.MaxRoundTrip;
                m_minRoundTrip = localQuery.MinRoundTrip;
                m_recordCount = localQuery.RecordCount;
                // The snapshot holds a new QueryTraceRouteRecordList built from the source list,
                // not the source's own list reference.
                m_recordList = new QueryTraceRouteRecordList((ITraceRouteRecordList)localQuery.RecordList);
                // The interface exposes the counts as object. ConvertComCurrencyToInt64 returns a
                // boxed Int64 unchanged and turns null into 0. Any other value is treated as a
                // decimal scaled by 10000, so a decimal 2.5 becomes 25000.
                m_rxPacketCount = Utility.ConvertComCurrencyToInt64(localQuery.RxPacketCount);
                m_txPacketCount = Utility.ConvertComCurrencyToInt64(localQuery.TxPacketCount);
            }
        }

		#region ITraceRouteStatistic Members

        /// <summary>
        /// This explicit interface member boxes the typed long getter, so interface callers get the
        /// same copy-or-XML choice.
        /// </summary>
        object Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatistic.TxPacketCount
        {
            get
            {
                return this.TxPacketCount;
            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="TxPacketCount"]/*' />
        /// <version>2.19</version>
        public long TxPacketCount
        {
            get
            {
                // The stored field is used when UseObjectCopy is set; otherwise the value is read
                // from the document on every call.
                if (this.UseObjectCopy)
                {
                    return this.m_txPacketCount;
                }
                else
                { 
                    return this.GetSingleXmlLongValue(XPath + "/TxPacketCount/Value");
                }
            }
            set
            {
                // Every setter in this class follows this pattern: it never stores a value and
                // always throws a QueryException whose first argument names the setter.
                throw new QueryException("QueryTraceRouteStatistic.set_TxPacketCount", "Can't be called by the Report Generator");
            }
        }

        /// <summary>
        /// This is the same boxing bridge as TxPacketCount, for the received count.
        /// </summary>
        object Ralsanex.Protocol.Instrument.Interop.ITraceRouteStatistic.RxPacketCount
        {
            get
            {
                return this.RxPacketCount;
            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="RxPacketCount"]/*' />
        /// <version>2.19</version>
        public long RxPacketCount
        {
            get
            {
                if (this.UseObjectCopy)
                {
                    return this.m_rxPacketCount;
                }
                else
                { 
                    return this.GetSingleXmlLongValue(XPath + "/RxPacketCount/Value");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_RxPacketCount", "Can't be called by the Report Generator");

            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="MinRoundTrip"]/*' />
        /// <version>2.15.0</version>
        public int MinRoundTrip
        {
            get
            {
                if (this.UseObjectCopy)
                {
                    return this.m_minRoundTrip;
                }
                else
                { 
                    // Round-trip values use the int reader, while the packet counts use the long
                    // reader.
                    return this.GetSingleXmlIntValue(XPath + "/MinRoundTrip/Value");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_MinRoundTrip", "Can't be called by the Report Generator");

            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="MaxRoundTrip"]/*' />
        /// <version>2.15.0</version>
        public int MaxRoundTrip
        {
            get
            {
                if (this.UseObjectCopy)
                {
                    return this.m_maxRoundTrip;
                }
                else
                { 
                    return this.GetSingleXmlIntValue(XPath + "/MaxRoundTrip/Value");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_MaxRoundTrip", "Can't be called by the Report Generator");

            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="AvgRoundTrip"]/*' />
        /// <version>2.15.0</version>
        public int AvgRoundTrip
        {
            get
            {
                if (this.UseObjectCopy)
                {
                    return this.m_avgRoundTrip;
                }
                else
                { 
                    return this.GetSingleXmlIntValue(XPath + "/AvgRoundTrip/Value");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_AvgRoundTrip", "Can't be called by the Report Generator");

            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="RecordList"]/*' />
        /// <version>2.15.0</version>
        public ComTraceRouteRecordList RecordList
        {
            get
            {
                if (this.UseObjectCopy)
                {
                    // In copy mode this is the list built in the constructor, which is null if the
                    // source state was neither read-only nor editable.
                    return this.m_recordList;
                }
                else
                {
                    // Nothing is cached: each read constructs a new list over InputData, so
                    // repeated reads return distinct list objects.
                    return new QueryTraceRouteRecordList(InputData, this.XPath + "/TraceRouteRecordList/TraceRouteRecordList");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_RecordList", "Can't be called by the Report Generator");
            }
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/QueryTraceRouteStatisticMembers/property[@name="RecordCount"]/*' />
        /// <version>2.15.0</version>
        public int RecordCount
        {
            get
            {
                //If a datachanged/MemberChanged use the copy that we stored in the constructor
                if (this.UseObjectCopy)
                {
                  return this.m_recordCount;
                }
                else
                { 
                    // The count is read from its own TraceRouteRecordCount element and is not
                    // derived from RecordList.
                    return this.GetSingleXmlIntValue(XPath + "/TraceRouteRecordCount/Value");
                }
            }
            set
            {
                throw new QueryException("QueryTraceRouteStatistic.set_RecordCount", "Can't be called by the Report Generator");

            }
        }

		#endregion
	}
}
