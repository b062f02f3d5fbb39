using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Model.TestConfiguration
{
    /// <summary>
    /// Interface defining a <see cref="ITestConfigurationProvider"/> abstraction.
    /// </summary>
    public interface ITestConfigurationProvider
    {
        /// <summary>
        /// A provider returns a different root element for each apply mode.
        /// </summary>
        IElement GetRootElement(ApplyMode mode);

        void Apply();

        /// <summary>
        /// Cancel drops pending changes; Apply commits them.
        /// </summary>
        void Cancel();
    }
}
