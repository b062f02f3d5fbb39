using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// Produces the end-for-end mirror of an element.
    /// </summary>
    internal interface IOpticalElementReverser
    {
        /// <summary>
        /// Reverses a optical element.
        /// </summary>
        /// <param name="opticalElement">Optical element to be reversed.</param>
        /// <exception cref="System.ArgumentNullException">When the optical element to reverse is null.</exception>
        /// <returns>The optical element reversed.</returns>
        OpticalElement Reverse(OpticalElement opticalElement);
    }
}
