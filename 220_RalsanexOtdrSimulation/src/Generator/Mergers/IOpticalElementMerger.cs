using System;
using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator.Matchers;
using Ralsanex.Otdr.Simulation.Generator.Repositories;
using Ralsanex.Otdr.Simulation.Generator.Translators;

namespace Ralsanex.Otdr.Simulation.Generator.Mergers
{
    /// <summary>
    /// Folds the sub-elements accepted by the matcher into one element.
    /// </summary>
    internal interface IOpticalElementMerger
    {
        /// <summary>
        /// Merges a optical element together.
        /// </summary>
        /// <param name="opticalElement">Optical element to be merged together.</param>
        /// <param name="matcher">Value validator to check whether a minor optical element should be included.</param>
        /// <exception cref="ArgumentNullException">When the optical element is null.</exception>
        /// <exception cref="ArgumentNullException">When the matcher is null.</exception>
        /// <returns>A merged optical element.</returns>
        OpticalElement Merge(OpticalElement opticalElement, IOpticalElementMatcher matcher);
    }
}
