/*
 * Typed list of LBO values that only exposes QueryIntList under its LBO list interfaces.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   /// <summary>
   /// The attribute applies to this class and allows its instances to be serialized.
   /// </summary>
   [Serializable]
   //                                                  Class QueryLboList
   //--------------------------------------------------------------------------
   public class QueryLboList : QueryIntList,
                               ComLboList,
                               ILboList
   {
      public QueryLboList (int count)
       : base (count)
      {
         // Nothing to do
      }  // QueryLboList
   }     // QueryLboList

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
