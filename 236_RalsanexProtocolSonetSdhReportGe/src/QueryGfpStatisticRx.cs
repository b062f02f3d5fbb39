/*
 * Gives the receive-side GFP statistics of an XML report. Scalar values are read directly, while
 * errors, alarms and counters are wrapped in query objects. The constructor roots the object at
 * the caller's path plus /Statistic. GetError, GetAlarm and GetCounter translate an enum value
 * into a child element name. They hand the unchanged InputData and XPath, plus that name, to a new
 * QueryError, QueryAlarm or QueryCounter, which does its own reading. The two double properties
 * read their element under XPath with the base VALUE suffix on each access.
 */
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryGfpStatisticRx : QueryBaseObject,
                                      IGfpStatisticRx
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string GFP_STATS_RX = "/Statistic";
      /// <summary>
      /// These names are child elements of the Statistic node. The switch statements below pick one
      /// per enum value. The string value, not the constant name, decides what is read: for
      /// example, COUNTER_RESERVED_UPI_MISMATCH reads /CounterUpiMismatch.
      /// </summary>
      private static string ALARM_LFD = "/AlarmLfd";
      private static string ERROR_CHEC_CORRECTABLE = "/ErrorCHecCorrectable";
      private static string ERROR_CHEC_UNCORRECTABLE = "/ErrorCHecUncorrectable";
      private static string ERROR_THEC_UNCORRECTABLE = "/ErrorTHecUncorrectable";
      private static string ERROR_EHEC_UNCORRECTABLE = "/ErrorEHecUncorrectable";
      private static string COUNTER_TOTAL_FRAME = "/CounterTotalFrame";
      private static string COUNTER_TOTAL_BYTE = "/CounterTotalByte";
      private static string COUNTER_IDLE_FRAME = "/CounterIdleFrame";
      private static string COUNTER_RESERVED_CONTROL_FRAME = "/CounterReservedControlFrame";
      private static string COUNTER_INVALID_FRAME = "/CounterInvalidFrame";
      private static string COUNTER_CLIENT_DATE_FRAME = "/CounterClientDataFrame";
      private static string COUNTER_CLIENT_DATE_BYTE = "/CounterClientDataByte";
      private static string COUNTER_DATE_BYTE = "/CounterDataByte";
      private static string COUNTER_CLIENT_MGT_FRAME = "/CounterClientMgtFrame";
      private static string COUNTER_CLIENT_MGT_BYTE = "/CounterClientMgtByte";
      private static string COUNTER_RESERVED_PTI_FRAME = "/CounterReservedPtiFrame";
      private static string COUNTER_RESERVED_PTI_BYTE = "/CounterReservedPtiByte";
      private static string COUNTER_RESERVED_UPI_MISMATCH = "/CounterUpiMismatch";
      private static string COUNTER_RESERVED_EXI_MISMATCH = "/CounterExiMismatch";
      private static string COUNTER_RESERVED_CID_MISMATCH = "/CounterCidMismatch";
      private static string COUNTER_RESERVED_DISCARDED_FRAME = "/CounterDiscardedFrame";
      private static string BANDWIDTH_USAGE = "/BandwidthUsage";
      private static string MAPPING_EFFICIENCY = "/MappingEfficiency";


      internal QueryGfpStatisticRx (XmlDocument inputData, string xPath)
       : base (inputData, xPath + GFP_STATS_RX)
      {
         // Nothing to do
      }     // QueryGfpStatisticRx

      /// <summary>
      /// Maps four receive error kinds to their element names. The root path and the name are
      /// passed separately, so the returned QueryError combines them itself.
      /// </summary>
      public ComError GetError (EGfpErrorTypeRx errorType)
      {
         string  errorName = "";

         // An enum value with no case here keeps errorName as initialised above, and that value is
         // still passed on to QueryError.
         switch (errorType)
         {
            case EGfpErrorTypeRx.GfpErrorTypeRxCHecUncorrectable:
               errorName = ERROR_CHEC_UNCORRECTABLE;
               break;
            case EGfpErrorTypeRx.GfpErrorTypeRxCHecCorrectable:
               errorName = ERROR_CHEC_CORRECTABLE;
               break;
            case EGfpErrorTypeRx.GfpErrorTypeRxEHecUncorrectable:
               errorName = ERROR_EHEC_UNCORRECTABLE;
               break;
            case EGfpErrorTypeRx.GfpErrorTypeRxTHecUncorrectable:
               errorName = ERROR_THEC_UNCORRECTABLE;
               break;
         }    // switch
         // A new QueryError is built on every call. Two calls with the same type give two separate
         // objects over the same node.
         return new QueryError (InputData, XPath, errorName);
      }     // GetError


      /// <summary>
      /// Only the LFD alarm has a case. Any other enum value reaches QueryAlarm with alarmName as
      /// initialised above.
      /// </summary>
      public ComAlarm GetAlarm (EGfpAlarmTypeRx alarmType)
      {
         string   alarmName = "";

         switch (alarmType)
         {
            case EGfpAlarmTypeRx.GfpAlarmTypeRxLfd:
               alarmName = ALARM_LFD;
               break;
         }    // switch
         return new QueryAlarm (InputData, XPath, alarmName);
      }     // GetAlarm


      /// <summary>
      /// Handles sixteen receive counter kinds, one case each. The Tx class handles a subset of
      /// eight: it has no reserved-control, invalid, reserved-PTI, mismatch or discarded counters.
      /// </summary>
      public ICounter GetCounter (EGfpCounterTypeRx counterType)
      {
         string   counterName = "";

         switch (counterType)
         {
            case EGfpCounterTypeRx.GfpCounterTypeRxTotalFrame:
               counterName = COUNTER_TOTAL_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxTotalByte:
               counterName = COUNTER_TOTAL_BYTE;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxIdleFrame:
               counterName = COUNTER_IDLE_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxReservedControlFrame:
               counterName = COUNTER_RESERVED_CONTROL_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxInvalidFrame:
               counterName = COUNTER_INVALID_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxClientDataFrame:
               counterName = COUNTER_CLIENT_DATE_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxClientDataByte:
               counterName = COUNTER_CLIENT_DATE_BYTE;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxDataByte:
               counterName = COUNTER_DATE_BYTE;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxClientMgtFrame:
               counterName = COUNTER_CLIENT_MGT_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxClientMgtByte:
               counterName = COUNTER_CLIENT_MGT_BYTE;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxReservedPtiFrame:
               counterName = COUNTER_RESERVED_PTI_FRAME;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxReservedPtiByte:
               counterName = COUNTER_RESERVED_PTI_BYTE;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxUpiMismatch:
               counterName = COUNTER_RESERVED_UPI_MISMATCH;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxExiMismatch:
               counterName = COUNTER_RESERVED_EXI_MISMATCH;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxCidMismatch:
               counterName = COUNTER_RESERVED_CID_MISMATCH;
               break;
            case EGfpCounterTypeRx.GfpCounterTypeRxDiscardedFrame:
               counterName = COUNTER_RESERVED_DISCARDED_FRAME;
               break;
         }    // switch
         // QueryCounter receives the statistic root and the counter name separately, as in
         // GetError and GetAlarm.
         return new QueryCounter (InputData, XPath, counterName);
      }     // GetCounter

      public double                          MappingEfficiency
      {
         get
         {
            // Read as a double on every access, with no caching.
            return GetSingleXmlDoubleValue (
               XPath + MAPPING_EFFICIENCY + VALUE);
         }   // get
      }      // MappingEfficiency

      public double                          BandwidthUsage
      {
         get
         {
            return GetSingleXmlDoubleValue (
               XPath + BANDWIDTH_USAGE + VALUE);
         }   // get
      }      // BandwidthUsage
   }      // QueryGfpStatisticRx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
