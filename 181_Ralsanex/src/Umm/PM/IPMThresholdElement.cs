using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.PM
{
   /// <summary>
   ///  Defines a threshold element for PM thresholds.
   /// </summary>
   public interface IPMThresholdElement : IOltsThresholdElement
   {
      /// <summary>
      /// Minimum Referenced Power for Standarts
      /// </summary>
      IThresholdValue MinimumReferencedPower { get; }

      /// <summary>
      /// Minimum absolute power limit, alongside the minimum referenced power above.
      /// </summary>
      IThresholdValue MinimumPower { get; }

      /// <summary>
      /// Maximum Loss for Standarts
      /// </summary>
      IThresholdValue MaximumLoss { get; }

      /// <summary>
      /// Attenuation for standards
      /// </summary>
      IThresholdValue Attenuation { get; }
   }

   /// <summary>
   ///  Defines a threshold element for PM thresholds.
   /// </summary>
   public interface IPMThresholdElement2 : IPMThresholdElement
   {
      /// <summary>
      /// Maximum Power for Standarts
      /// </summary>
      IThresholdValue MaximumPower { get; }

      /// <summary>
      /// Minimum loss limit, the lower counterpart of MaximumLoss.
      /// </summary>
      IThresholdValue MinimumLoss { get; }
   }
}
