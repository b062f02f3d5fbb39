namespace Ralsanex.Umm.Olts
{
   /// <summary>
   /// Other is the default zero value; the other members tell how a threshold value is compared.
   /// </summary>
   public enum OltsValueType
   {
      Other,
      AbsolutePower,
      ReferencedPower,
      Loss,
      LossPerLength
   };

   /// <summary>
   /// Defines specific OLTS threshold values.
   /// </summary>
   public interface IOltsThresholdValue : IThresholdValue
   {
      /// <summary>
      /// Type of the threshold value, settable alongside its warning and fail levels.
      /// </summary>
      OltsValueType ThresholdValueType { get; set; }
   }
}
