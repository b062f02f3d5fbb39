namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a file format.
   /// </summary>
   public enum FileFormat
   {
      /// <summary>
      /// Other is the default zero value, used when no specific format applies.
      /// </summary>
      Other,
      OLTSX,
      OLTS,
      OLTS2,
      HHDT,
      DAT,
      PMV,
      PPM
   }
}
