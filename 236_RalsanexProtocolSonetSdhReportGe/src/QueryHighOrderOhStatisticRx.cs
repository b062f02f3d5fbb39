using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                  Class QueryHighOrderOhStatisticRx
   //--------------------------------------------------------------------------
   public class QueryHighOrderOhStatisticRx : QueryBasePathOhStatisticRx,
                                              IHighOrderOhStatisticRx
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string HOP_OH_STATISTIC_RX = "/OhStatistic";

      /// <summary>
      /// Appends "/OhStatistic" to the high-order path. Every statistic accessor is inherited from
      /// QueryBasePathOhStatisticRx.
      /// </summary>
      internal QueryHighOrderOhStatisticRx (XmlDocument inputData,
                                            string xPath)
       : base (inputData, xPath + HOP_OH_STATISTIC_RX)
      {
         // Nothing to do
      }     // QueryHighOrderOhStatisticRx

   }     // QueryHighOrderOhStatisticRx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
