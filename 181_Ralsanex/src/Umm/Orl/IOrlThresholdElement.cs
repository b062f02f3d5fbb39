using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Orl
{
   /// <summary>
   /// Defines a threshold element for ORL thresholds.
   /// </summary>
   public interface IOrlThresholdElement : IOltsThresholdElement
   {
      /// <summary>
      /// ReadOnly Value for standards
      /// </summary>
      IThresholdValue Orl { get; }
   }
}
