/*
 * Typed list of line coding values that only exposes QueryIntList under the line coding list
 * interfaces.
 */
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                Class QueryLineCodingList
   //--------------------------------------------------------------------------
   public class QueryLineCodingList : QueryIntList,
                                      ComLineCodingList,
                                      ILineCodingList
   {
      /// <summary>
      /// The count goes straight to QueryIntList. No XML is read here.
      /// </summary>
      public QueryLineCodingList (int count)
       : base (count)
      {
         // Nothing to do
      }  // QueryLineCodingList
   }     // QueryLineCodingList

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
