using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                  Class QueryHopInjection
   //--------------------------------------------------------------------------
   public class QueryHopInjection : QueryBasePathInjection,
                                         IHopInjection
   {
      //
      // These are the private XPath expression used to query the XML input
      //
      private static string HOP_INJECTION = "/Injection";

      /// <summary>
      /// Appends "/Injection" to the caller's path. The Tx and Rx HOP injection classes read the
      /// same element name, and differ only in their base class.
      /// </summary>
      internal QueryHopInjection (XmlDocument inputData, string xPath)
       : base (inputData, xPath + HOP_INJECTION)
      {
         // Nothing to do
      }     // QueryHopInjection

   }     // QueryHopInjection

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
