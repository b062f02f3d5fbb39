using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Standard
{
   /// <summary>
   /// Defines a threshold element for network thresholds.
   /// </summary>
   public interface INetworkThresholdElement : IOltsThresholdElement
   {
      /// <summary>
      /// Gets the insertion loss.
      /// </summary>
      IThresholdValue InsertionLoss { get; }

      /// <summary>
      /// Gets the maximum length.
      /// </summary>
      IThresholdValue MaxLength { get; }
   }
}
