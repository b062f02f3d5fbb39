using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Xml;

namespace Ralsanex.Protocol.Ping.Instrument
{
    /// <summary>
    /// Creates a QueryObject to easily return the data of a PingRecord.
    /// </summary>
    public class QueryPingRecord : Query, ComPingRecord, IPingRecord
    {
        #region Variable

        /// <summary>
        /// Backing fields used only when UseObjectCopy is set, which is the case with the copy
        /// constructor; the XPath constructor leaves them at their defaults.
        /// </summary>
        private int m_attemptNumber;
        private EPingState m_attemptState;
        private int m_dataByteCount;
        private string m_replierIp;
        private int m_roundTrip;
        private int m_ttl;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that takes an inputData and and xPath to create a 
        /// Query object.
        /// </summary>
        /// <param name="inputData">The input XmlDocument</param>
        /// <param name="xPath">The path in the XmlDocument</param>
        public QueryPingRecord(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
        }

        /// <summary>
        /// Constructor that creates a QueryPingRecord from an IPingRecord.
        /// </summary>
        /// <param name="changedObject">Object to copy the datas from</param>
        public QueryPingRecord(IPingRecord changedObject)
            : base(true)
        {

            // Every value is read once, here, so later reads never go back to the source object or
            // to any XML.
            this.m_attemptNumber = changedObject.AttemptNumber;
            this.m_attemptState = changedObject.AttemptState;
            this.m_dataByteCount = changedObject.DataByteCount;
            this.m_replierIp = changedObject.ReplierIp;
            this.m_roundTrip = changedObject.RoundTrip;
            this.m_ttl = changedObject.Ttl;
        }
        #endregion

        #region IPingRecord Members
        /// <summary>
        /// Gets the IP address of the remote entity, as detected 
        /// based on the answering IP.
        /// </summary>
        /// <returns>Dot-Notation IP Address</returns>
        public string ReplierIp
        {
            get
            {
                // Copy mode returns the stored field. Otherwise each read runs a fresh XPath query
                // on the document, so the value reflects the document as it is at that moment.
                if (this.UseObjectCopy)
                    return this.m_replierIp;
                else
                    return this.GetSingleXmlValue(this.XPath + "/ReplierIP");
            }
        }

        /// <summary>
        /// Gets the round trip time of the attempt.
        /// </summary>
        /// <returns>The round trip value for the attempt.</returns>
        public int RoundTrip
        {
            get
            {
                if (this.UseObjectCopy)
                    return this.m_roundTrip;
                else
                    return this.GetSingleXmlIntValue(this.XPath + "/RoundTrip");
            }
        }

        /// <summary>
        /// Gets the overall state of the ping attempt.
        /// </summary>
        /// <returns> PingState object </returns>
        public EPingState AttemptState
        {
            get
            {
                if (this.UseObjectCopy)
                    return this.m_attemptState;
                else
                    return (EPingState)this.GetSingleXmlEnumValue(this.XPath + "/AttemptState", typeof(EPingState));
            }
        }

        /// <summary>
        /// Gets the attempt number of the attempt.
        /// </summary>
        /// <returns>Number of the attempt</returns>
        public int AttemptNumber
        {
            get
            {
                if (this.UseObjectCopy)
                    return this.m_attemptNumber;
                else
                    return this.GetSingleXmlIntValue(this.XPath + "/AttemptNumber");
            }
        }

        /// <summary>
        /// Gets the Time-to-live (called hop-limit in IP version 6) value encapsulated in a packet that caused the ping to fail.
        /// </summary>
        /// <returns>The TTL value for the attempt</returns>
        public int Ttl
        {
            get
            {
                if (this.UseObjectCopy)
                    return this.m_ttl;
                else
                    return this.GetSingleXmlIntValue(this.XPath + "/Ttl");
            }
        }

        /// <summary>
        /// Gets number of bytes sent after the header that is contained in the returning response packet.
        /// </summary>
        /// <returns>The number of bytes sent after the header</returns>
        public int DataByteCount
        {
            get
            {
                if (this.UseObjectCopy)
                    return this.m_dataByteCount;
                else
                    return this.GetSingleXmlIntValue(this.XPath + "/DataByteCount");
            }
        }
        #endregion
    }
}
