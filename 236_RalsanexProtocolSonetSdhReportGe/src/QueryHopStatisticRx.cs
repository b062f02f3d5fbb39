using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   /// <summary>
   /// HOP receive statistics under "/Statistic". The accessors come from QueryBasePathStatisticRx.
   /// </summary>
   public class QueryHopStatisticRx : QueryBasePathStatisticRx,
                                      IHopStatisticRx
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string HOP_STATISTIC_RX = "/Statistic";

      internal QueryHopStatisticRx (XmlDocument inputData,
                                    string xPath)
       : base (inputData, xPath + HOP_STATISTIC_RX)
      {
         // Nothing to do
      }     // QueryHopStatisticRx
   }     // QueryHopStatisticRx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
