namespace Ralsanex.Umm
{
   /// <summary>
   /// The order sets the numeric values; dB and dBm are logarithmic units, Watt and WattRatio are
   /// linear ones.
   /// </summary>
   public enum PowerUnit
   {
      /// <summary>
      /// dB
      /// </summary>
      dB,
      /// <summary>
      /// dBm
      /// </summary>
      dBm,
      /// <summary>
      /// Watt
      /// </summary>
      Watt,
      /// <summary>
      /// 0 .. 1
      /// </summary>
      /// 100 = 0dB = 1
      /// 10 = −10dB
      /// 1 = −20dB
      /// 0.01 = -40dB
      WattRatio
   }
}
