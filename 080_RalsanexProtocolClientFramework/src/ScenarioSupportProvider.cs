using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Base class for scenario's support provider.
    /// </summary>
    public abstract class ScenarioSupportProvider : ClientUnitSupportProvider, IScenarioSupportProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="descriptor">The descriptor of this support provider.</param>
        /// <param name="unitPresentationSupportProviderFactory">
        /// The database providing the unit presentation related support provider.
        /// </param>
        protected ScenarioSupportProvider(IScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }
    }
}
