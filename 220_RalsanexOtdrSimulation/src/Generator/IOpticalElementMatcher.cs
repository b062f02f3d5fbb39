using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// Decides whether a sub-element is included when merging.
    /// </summary>
    internal interface IOpticalElementMatcher
    {
        /// <summary>
        /// Matches an optical element to search for.
        /// </summary>
        /// <param name="opticalElement">Optical element to search for.</param>
        /// <returns>A value indicating whether the optical element is a match.</returns>
        bool Match(OpticalElement opticalElement);
    }
}
