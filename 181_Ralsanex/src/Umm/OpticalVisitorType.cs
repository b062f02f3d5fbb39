namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines the different types of visitors.
   /// </summary>
   public enum OpticalVisitorType
   {
      /// <summary>
      /// Unknown is the default zero value, so an unset visitor type means no known role.
      /// </summary>
      Unknown,
      Report,
      Validator,
      Merger
   }
}
