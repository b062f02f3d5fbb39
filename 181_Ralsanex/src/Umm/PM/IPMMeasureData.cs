using Ralsanex.Kernos.Optical;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.PM
{
   /// <summary>
   /// Defines the power meter measure data.
   /// </summary>
   public interface IPMMeasureData : IOltsMeasureData
   {
      /// <summary>
      /// Gets the minimum.
      /// </summary>
      IPowerValue Min { get; }

      /// <summary>
      /// Gets the maximum.
      /// </summary>
      IPowerValue Max { get; }

      /// <summary>
      /// Gets the power.
      /// </summary>
      IPowerValue Power { get; }

      /// <summary>
      /// Gets the reference.
      /// </summary>
      IPowerValue Reference { get; }

      /// <summary>
      /// Gets the insertion loss. Calculated from the result in absolute mode
      /// </summary>
      IPowerValue InsertionLoss { get; }

      /// <summary>
      /// Gets the powerlevel from the result in relative mode
      /// </summary>
      IPowerValue ReferencedPower { get; }

      /// <summary>
      /// The mode tells which of the power values above carry a result: absolute power, relative
      /// power or insertion loss.
      /// </summary>
      PMMeasureMode Mode { get; }
   }

   /// <summary>
   /// Defines the power meter measure data.
   /// </summary>
   public interface IPMMeasureData2 : IPMMeasureData
   {
      /// <summary>
      /// Minimum loss, whitout wavelength correction factor
      /// </summary>
      IPowerValue MinLoss { get; }

      /// <summary>
      /// Maximum loss, whitout wavelength correction factor
      /// </summary>
      IPowerValue MaxLoss { get; }
   }
}
