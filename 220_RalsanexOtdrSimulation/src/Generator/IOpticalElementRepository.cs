using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// An iptical element repository contain element that can be used in the
    /// optical link generator.
    /// </summary>
    public interface IOpticalElementRepository
    {
        #region METHODS
        /// <summary>
        /// Hydrates the repository by loading the file.
        /// </summary>
        /// <returns>A collection of optical element.</returns>
        OpticalElementCollection Hydrate();

        /// <summary>
        /// Dehydrates a collection of optical element.
        /// </summary>
        /// <param name="opticalElements">Collection of optical element to dehydrate.</param>
        void Dehydrate(OpticalElementCollection opticalElements);
        #endregion
    }
}
