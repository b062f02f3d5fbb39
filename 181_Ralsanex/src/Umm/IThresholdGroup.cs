using System.Collections.Generic;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a threshold group.
   /// </summary>
   public interface IThresholdGroup : IOpticalElement
   {
      /// <summary>
      /// Gets or sets the threshold groupIdentification.
      /// </summary>
      string Id { get; set; }

      /// <summary>
      /// Read only properties for standards
      /// </summary>
      bool ReadOnly { get; }

      /// <summary>
      /// Gets the threshold elements.
      /// </summary>
      ICollection<IThresholdElement> Elements { get; }
   }
}
