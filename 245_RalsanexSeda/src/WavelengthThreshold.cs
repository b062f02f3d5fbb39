/*
 * Threshold settings for one wavelength: min and max limits for dispersion, dispersion slope and
 * coefficient, each paired with a nullable enabled flag.
 */
namespace Ralsanex.Seda
{
   [System.Serializable]
   public class WavelengthThreshold : System.ICloneable
   {
       public WavelengthThreshold()
       { }

      public double Wavelength { get; set; }
      /// <summary>
      /// Both the limit and its flag are nullable, so either can be left unset independently of the
      /// other.
      /// </summary>
      public double? DispersionMin { get; set; }
      public bool? DispersionMinEnabled { get; set; }
      public double? DispersionMax { get; set; }
      public bool? DispersionMaxEnabled { get; set; }
      public double? DispersionSlopeMin { get; set; }
      public bool? DispersionSlopeMinEnabled { get; set; }
      public double? DispersionSlopeMax { get; set; }
      public bool? DispersionSlopeMaxEnabled { get; set; }

      public double? CoefficientMin { get; set; }
      public bool? CoefficientMinEnabled { get; set; }
      public double? CoefficientMax { get; set; }
      public bool? CoefficientMaxEnabled { get; set; }

      #region ICloneable Members

      public object Clone()
      {
         // Every property is a double, a nullable double or a nullable bool, so this shallow copy
         // shares nothing with the source.
         return this.MemberwiseClone();
      }

      #endregion
   }
}
