/*
 * Places a high-order path overhead injection query at the caller's path plus /OhInjection. All
 * reading is done by QueryBasePathOhInjection.
 */
using System.Xml;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                  Class QueryHighOrderOhInjection
   //--------------------------------------------------------------------------
   public class QueryHighOrderOhInjection : QueryBasePathOhInjection,
                                         IHighOrderOhInjection
   {
      private static string HOP_OH_INJECTION = "/OhInjection";


      /// <summary>
      /// Only the root path differs from the other path overhead injection classes, so the
      /// inherited members read beneath /OhInjection.
      /// </summary>
      internal QueryHighOrderOhInjection (XmlDocument inputData, string xPath)
       : base (inputData, xPath + HOP_OH_INJECTION)
      {
         // Nothing to do
      }     // QueryHighOrderOhInjection

   }     // QueryHighOrderOhInjection

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
