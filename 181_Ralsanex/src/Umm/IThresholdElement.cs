using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a threshold element.
   /// </summary>
   public interface IThresholdElement
   {
      /// <summary>
      /// Gets or sets the element reference.
      /// </summary>
      string Id { get; set; }

      /// <summary>
      /// Gets the group reference.
      /// </summary>
      string GroupId { get; }

      /// <summary>
      /// Gets the values.
      /// </summary>
      ReadOnlyCollection<IThresholdValue> Values { get; }
   }
}
