using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm
{
   /// <summary>
   /// None is zero, so a default value means no length source was recorded.
   /// </summary>
   public enum LengthMeasurementMode
   {
      None = 0,
      Manual,
      Otdr,
      SheathMarking,
      FasTest
   }

   /// <summary>
   /// Defines fiber information.
   /// </summary>
   public interface IFiberInformation : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the fiber identification.
      /// </summary>
      string Id { get; set; }

      /// <summary>
      /// Gets or sets the fiber color.
      /// </summary>
      string Color { get; set; }

      /// <summary>
      /// Gets or sets the ribbon.
      /// </summary>
      string Ribbon { get; set; }

      /// <summary>
      /// Gets or sets a comment for the fiber (Kernos.Optical.FiberInformation holds it; the PPM/OPM plug-in, 154, reads it).
      /// </summary>
      string Comment { get; set; }

      /// <summary>
      /// Gets or sets the fiber code.
      /// </summary>
      FiberCode Code { get; set; }

      /// <summary>
      /// Gets or sets the type of the fiber.
      /// </summary>
      string Type { get; set; }

      /// <summary>
      /// Gets the length of the fiber.
      /// </summary>
      double Length { get; }

      /// <summary>
      /// Gets he tool which has been used to determine the length of the fiber
      /// </summary>
      LengthMeasurementMode LengthMode { get; }
   }
}
