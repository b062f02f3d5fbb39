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
      LossPerLength,
      // The names the Results3930 converters (254) use; attenuation is a loss per length.
      Power = AbsolutePower, Attenuation = LossPerLength,
      // The power meter plug-in's (051) minimum and maximum power limits, absolute powers in watts.
      Value = AbsolutePower,
      // The OLM application (064) gives a power meter limit no particular type.
      NotDefined = Other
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
