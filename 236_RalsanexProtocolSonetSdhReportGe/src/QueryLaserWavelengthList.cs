/*
 * Typed list of laser wavelengths that only exposes the integer list from QueryIntList under the
 * wavelength list interfaces.
 */
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   //                                                Class QueryLaserWavelengthList
   //--------------------------------------------------------------------------
   public class QueryLaserWavelengthList : QueryIntList,
                                           ComLaserWavelengthList,
                                           ILaserWavelengthList
   {
      /// <summary>
      /// The count goes straight to the QueryIntList constructor.
      /// </summary>
      public QueryLaserWavelengthList (int count)
       : base (count)
      {
         // Nothing to do
      }  // QueryLaserWavelengthList
   }     // QueryLaserWavelengthList

}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
