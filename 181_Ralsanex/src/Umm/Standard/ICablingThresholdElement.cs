using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Standard
{
   /// <summary>
   /// Defines a threshold element for cabling thresholds.
   /// </summary>
   public interface ICablingThresholdElement : IOltsThresholdElement
   {
      /// <summary>
      /// Gets the attenuation.
      /// </summary>
      IThresholdValue Attenuation { get; }

      /// <summary>
      /// Gets the connector loss.
      /// </summary>
      IThresholdValue ConnectorLoss { get; }

      /// <summary>
      /// Gets the splice loss.
      /// </summary>
      IThresholdValue SpliceLoss { get; }
   }
}
