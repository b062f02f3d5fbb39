using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines an optical file.
   /// </summary>
   public interface IOpticalFile : IOpticalElement
   {
      /// <summary>
      /// Gets measures of the file.
      /// </summary>
      Collection<IMeasure> Measures { get; }

      /// <summary>
      /// Finds the measure in the file.
      /// </summary>
      /// <param name="pPredicate">The predicate.</param>
      /// <returns></returns>
      IMeasure FindMeasure(Predicate<IMeasure> pPredicate);

      /// <summary>
      /// Finds the measures in the file.
      /// </summary>
      /// <param name="pPredicate">The predicate.</param>
      ReadOnlyCollection<IMeasure> FindMeasures(Predicate<IMeasure> pPredicate);
   }
}
