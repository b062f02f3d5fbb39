using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                  Class QueryHopInjectionRx
   //--------------------------------------------------------------------------
   public class QueryHopInjectionRx : QueryBasePathInjectionRx,
                                         IHopInjectionRx
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string HOP_INJECTION_RX = "/Injection";

      /// <summary>
      /// Receive-side HOP injection. It shares the "/Injection" element name with
      /// QueryHopInjection, so the parent xPath is what selects which one is read.
      /// </summary>
      internal QueryHopInjectionRx (XmlDocument inputData, string xPath)
       : base (inputData, xPath + HOP_INJECTION_RX)
      {
         // Nothing to do
      }     // QueryHopInjectionRx

   }     // QueryHopInjectionRx

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
