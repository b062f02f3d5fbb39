/*
 * Exposes a read-only Guid that ties an object to a group.
 */
using System;

namespace Ralsanex.Umm
{
   public interface IGroupedMeasureExtension
   {
      Guid GroupUid { get; }
   }
}
