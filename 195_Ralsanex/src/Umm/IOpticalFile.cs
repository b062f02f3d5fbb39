using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Umm
{
    /// <summary>
    /// File abstraction.
    /// </summary>
    internal interface IOpticalFile : IOpticalElement
    {
        /// <summary>
        /// Gets the measures collection.
        /// </summary>
        Collection<IMeasure> Measures { get; }

        /// <summary>
        /// Finds a measure.
        /// </summary>
        /// <param name="pPredicate">Find predicate.</param>
        /// <returns>Measure.</returns>
        IMeasure FindMeasure(Predicate<IMeasure> pPredicate);

        /// <summary>
        /// Find read only collection of measures.
        /// </summary>
        /// <param name="pPredicate">Find predicate.</param>
        /// <returns>Collection of measures.</returns>
        ReadOnlyCollection<IMeasure> FindMeasures(Predicate<IMeasure> pPredicate);
    }
}
