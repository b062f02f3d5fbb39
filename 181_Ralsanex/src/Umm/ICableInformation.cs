namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines cable information.
   /// </summary>
   public interface ICableInformation : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the cable identification.
      /// </summary>
      string Id { get; set; }

      /// <summary>
      /// Gets or sets the cable comment.
      /// </summary>
      string Comment { get; set; }

      /// <summary>
      /// Gets or sets the manufacturer of the cable.
      /// </summary>
      string Manufacturer { get; set; }

      /// <summary>
      /// Gets or sets the type of the cable.
      /// </summary>
      string Type { get; set; }
   }
}
