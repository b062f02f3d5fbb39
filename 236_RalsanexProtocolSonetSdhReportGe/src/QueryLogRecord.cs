/*
 * Exposes one test log entry from an XML report. The constructor selects the list Item with the
 * given Index, keeps that node, and removes it from the document. All getters then read relative
 * paths below the kept node. Raw interface members return the stored values as text or integers.
 * The public members convert them to long, DateTime, TimeSpan or enum values.
 */
using System;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                 Class QueryLogRecord
   //--------------------------------------------------------------------------
   public class QueryLogRecord : QueryBaseObject,
                                 ComLogRecord,
                                 ILogRecord
   {
      /// <summary>
      /// QueryLogRecordList passes its "/List" path. ITEM and the Index predicate are added to that
      /// path to pick one record.
      /// </summary>
      private const string ITEM = "/Item";
      /// <summary>
      /// The getters combine this segment with a field name to form relative paths, such as
      /// "TestLogEvent/source", evaluated from m_nodeLogRecord.
      /// </summary>
      private const string TEST_LOG_EVENT = "TestLogEvent";
      private const string INDEX = "Index";
      private const string IDENTIFIER = "/identifier";
      private const string TIME = "/time";
      private const string TYPE = "/type";
      private const string SOURCE = "/source";
      private const string EVENT = "/event";
      private const string COUNT = "/count";
      private const string RATE = "/rate";
      private const string DURATION = "/duration";
      private const string LOG_EVENT_STATE = "/state";


      /// <summary>
      /// This is the record node, detached from the document by the constructor. Every getter reads
      /// from it.
      /// </summary>
      private XmlNode      m_nodeLogRecord;


      public QueryLogRecord (XmlDocument inputData, string xPath, string name)
       : base (inputData, xPath + ITEM + "[@Index='" + name + "']")
      {
         // The node must be captured before removal, since the document query below detaches it.
         m_nodeLogRecord = inputData.SelectSingleNode (XPath);

         XmlNode listNode = inputData.SelectSingleNode(XPath);
         // After this line InputData no longer contains the item. A later lookup of the same Index
         // path in this document finds no node, and the getters work only through m_nodeLogRecord.
         listNode.ParentNode.RemoveChild (listNode);
      }     // QueryLogRecord


      //                                                 Source
      //--------------------------------------------------------------------------
      public string        Source
      {
         get
         {
            // The node-based helper evaluates the path relative to the stored record rather than
            // to the document.
            return GetSingleXmlValue (m_nodeLogRecord, TEST_LOG_EVENT + SOURCE);
         }   // get
      }     // Source 


      //                                                 Field
      //--------------------------------------------------------------------------
      public string        Field
      {
         get
         {
            return GetSingleXmlValue (m_nodeLogRecord, TEST_LOG_EVENT + EVENT);
         }   // get
      }     // Field 


      //                                                 Count
      //--------------------------------------------------------------------------
      object   ILogRecord.Count
      {
         get
         {
            // The interface returns the count as unconverted element text boxed as an object. The
            // public Count below parses the same element as a long.
            return GetSingleXmlValue (m_nodeLogRecord, TEST_LOG_EVENT + COUNT);
         }   // get
      }     // Count


      public long   Count
      {
         get
         {
            return GetSingleXmlLongValue (m_nodeLogRecord, TEST_LOG_EVENT + COUNT);
         }   // get
      }     // Count


      //                                                 Rate
      //--------------------------------------------------------------------------
      public double        Rate
      {
         get
         {
            return GetSingleXmlDoubleValue (m_nodeLogRecord, TEST_LOG_EVENT + RATE);
         }   // get
      }     // Rate


      //                                                 Identifier
      //--------------------------------------------------------------------------
      public int        Identifier
      {
         get
         {
            return              GetSingleXmlIntValue (m_nodeLogRecord, TEST_LOG_EVENT + IDENTIFIER);
         }   // get
      }     // Identifier


      //                                                 Time
      //--------------------------------------------------------------------------
      int            ILogRecord.Time
      {
         get
         {
            // The interface exposes the stored integer time as it is. The public Time converts it.
            return              GetSingleXmlIntValue (m_nodeLogRecord, TEST_LOG_EVENT + TIME);
         }   // get
      }     // Time


      public DateTime     Time
      {
         get
         {
            // The integer is passed to Utility.ConvertInt32ToDateTime, which turns it into a
            // DateTime.
            return              Utility.ConvertInt32ToDateTime (GetSingleXmlIntValue (m_nodeLogRecord, TEST_LOG_EVENT + TIME));
         }   // get
      }     // Time


      //                                                 Duration
      //--------------------------------------------------------------------------
      int             ILogRecord.Duration
      {
         get
         {
            return                  GetSingleXmlIntValue (m_nodeLogRecord, TEST_LOG_EVENT + DURATION);
         }   // get
      }     // Duration

      public TimeSpan   Duration
      {
         get
         {
            int       intDuration = GetSingleXmlIntValue (m_nodeLogRecord, TEST_LOG_EVENT + DURATION);
            // The element holds whole seconds. TicksPerSecond is a long equal to 10,000,000, so
            // the product is computed in 64 bits. For example, 90 gives 900,000,000 ticks, which
            // is 1 minute 30 seconds.
            return                  new TimeSpan(intDuration * TimeSpan.TicksPerSecond);
         }   // get
      }     // Duration


      //                                                 Type
      //--------------------------------------------------------------------------
      public ELogRecordType  Type
      {
         get
         {
            // The type element is converted to the ELogRecordType enum by the base helper and then
            // cast.
            int             type = GetSingleXmlEnumValue (m_nodeLogRecord, TEST_LOG_EVENT + TYPE, typeof (ELogRecordType));
            return (ELogRecordType) type;
         }   // get
      }     // Type


      //                                                 Status
      //--------------------------------------------------------------------------
      public EAlarmState     Status
      {
         get
         {
            // The state element is converted the same way, to EAlarmState.
            int             type = GetSingleXmlEnumValue (m_nodeLogRecord, TEST_LOG_EVENT + LOG_EVENT_STATE, typeof (EAlarmState));
            return (EAlarmState) type;
         }   // get
      }     // Status
   }     // QueryLogRecord
}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
