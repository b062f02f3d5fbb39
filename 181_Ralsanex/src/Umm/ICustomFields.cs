/*
 * Exposes custom fields as a ReadOnlyCollection, so callers cannot add or remove through it.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
   public interface ICustomFields
   {
      ReadOnlyCollection<ICustomField> Fields { get; }
   }
}
