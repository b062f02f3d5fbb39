using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Standard
{
   /// <summary>
   /// Defines a threshold element for patch and play thresholds.
   /// </summary>
   public interface IPnpThresholdElement : IOltsThresholdElement
   {
      /// <summary>
      /// Gets the attenuation.
      /// </summary>
      IThresholdValue Attenuation { get; }

      /// <summary>
      /// Gets the loss of module.
      /// </summary>
      IThresholdValue ModuleLoss { get; }
   }
}
