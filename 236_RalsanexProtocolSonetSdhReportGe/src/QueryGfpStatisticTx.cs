/*
 * Gives the transmit-side GFP statistics of an XML report. It follows the same pattern as
 * QueryGfpStatisticRx but covers fewer values. The constructor appends /Statistic to the caller's
 * path. GetCounter maps one of eight transmit counter kinds to a child element name and returns a
 * new QueryCounter built over the same document and root path. The two double properties read
 * their element directly on each access. The class has no error or alarm access.
 */
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   public class QueryGfpStatisticTx : QueryBaseObject,
                                      IGfpStatisticTx
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string GFP_STATS_TX = "/Statistic";
      /// <summary>
      /// The same element names as on the receive side. Which direction's Statistic node is read
      /// depends only on the path the caller supplies.
      /// </summary>
      private static string COUNTER_TOTAL_FRAME = "/CounterTotalFrame";
      private static string COUNTER_TOTAL_BYTE = "/CounterTotalByte";
      private static string COUNTER_IDLE_FRAME = "/CounterIdleFrame";
      private static string COUNTER_CLIENT_DATE_FRAME = "/CounterClientDataFrame";
      private static string COUNTER_CLIENT_DATE_BYTE = "/CounterClientDataByte";
      private static string COUNTER_DATE_BYTE = "/CounterDataByte";
      private static string COUNTER_CLIENT_MGT_FRAME = "/CounterClientMgtFrame";
      private static string COUNTER_CLIENT_MGT_BYTE = "/CounterClientMgtByte";
      private static string BANDWIDTH_USAGE = "/BandwidthUsage";
      private static string MAPPING_EFFICIENCY = "/MappingEfficiency";


      /// <summary>
      /// Uses the same "/Statistic" segment as the receive class. The caller's xPath has to point
      /// at the transmit branch.
      /// </summary>
      internal QueryGfpStatisticTx (XmlDocument inputData, string xPath)
       : base (inputData, xPath + GFP_STATS_TX)
      {
         // Nothing to do
      }     // QueryGfpStatisticTx


      /// <summary>
      /// Covers eight transmit counter kinds. An unlisted enum value reaches QueryCounter with
      /// counterName as initialised on the line below.
      /// </summary>
      public ICounter GetCounter (EGfpCounterTypeTx counterType)
      {
         string counterName = "";
         switch (counterType)
         {
            case EGfpCounterTypeTx.GfpCounterTypeTxTotalFrame:
               counterName = COUNTER_TOTAL_FRAME;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxTotalByte:
               counterName = COUNTER_TOTAL_BYTE;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxIdleFrame:
               counterName = COUNTER_IDLE_FRAME;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxClientDataFrame:
               counterName = COUNTER_CLIENT_DATE_FRAME;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxClientDataByte:
               counterName = COUNTER_CLIENT_DATE_BYTE;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxDataByte:
               counterName = COUNTER_DATE_BYTE;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxClientMgtFrame:
               counterName = COUNTER_CLIENT_MGT_FRAME;
               break;
            case EGfpCounterTypeTx.GfpCounterTypeTxClientMgtByte:
               counterName = COUNTER_CLIENT_MGT_BYTE;
               break;
         }     // switch
         // The returned counter reads lazily from InputData under XPath plus the chosen name.
         return new QueryCounter (InputData, XPath, counterName);
      }     // GetCounter

      public double                       MappingEfficiency
      {
         get
         {
            // Evaluated on each read; the value comes straight from the document.
            return GetSingleXmlDoubleValue (
               XPath + MAPPING_EFFICIENCY + VALUE);
         }   // get
      }      // MappingEfficiency

      public double                       BandwidthUsage
      {
         get
         {
            return GetSingleXmlDoubleValue (
               XPath + BANDWIDTH_USAGE + VALUE);
         }   // get
      }      // BandwidthUsage
   }      // QueryGfpStatisticTx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
