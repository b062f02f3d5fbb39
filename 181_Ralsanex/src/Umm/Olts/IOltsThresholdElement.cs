using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm.Olts
{
   /// <summary>
   /// Defines the OLTS threshold element representing a specific wavelength.
   /// </summary>
   public interface IOltsThresholdElement : IThresholdElement
   {
      /// <summary>
      /// Gets or sets the fiber code.
      /// </summary>
      FiberCode FiberCode { get; set; }

      /// <summary>
      /// Gets or sets the wavelength.
      /// </summary>
      double Wavelength { get; set; }

      /// <summary>
      /// Stored unit, read-only; only the displayed unit can be changed.
      /// </summary>
      PowerUnit PersistedPowerUnit { get; }

      /// <summary>
      /// Settable, so the display unit can change without changing the stored unit.
      /// </summary>
      PowerUnit DisplayedPowerUnit { get; set; }
   }
}
