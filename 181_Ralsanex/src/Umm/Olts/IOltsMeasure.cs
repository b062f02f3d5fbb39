using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm.Olts
{
   /// <summary>
   /// Defines a measure of an OLTS.
   /// </summary>
   public interface IOltsMeasure : IMeasure
   {
      /// <summary>
      /// Gets the detector.
      /// </summary>
      DetectorType Detector { get; }

      /// <summary>
      /// Average loss is requested for one wavelength at a time.
      /// </summary>
      double GetAverageLoss(double pWavelength);
   }
}
