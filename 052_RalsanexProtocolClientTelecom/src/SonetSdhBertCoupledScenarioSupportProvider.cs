/*
 * Decides whether the coupled SONET/SDH BERT scenario is offered, based on the capability catalog.
 * The descriptor and unit presentation factory are passed to the base unchanged.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Kernos.UI.Framework.Resources;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertCoupledScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public SonetSdhBertCoupledScenarioSupportProvider(ISonetSdhBertCoupledScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory):base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        /// <summary>
        /// Supported only if the catalog returns SONET/SDH capabilities with SONET or SDH enabled.
        /// Null capabilities give false rather than an exception.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            ISonetSdhCapabilities capability = capabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
            return capability != null && (capability.SonetEnabled || capability.SdhEnabled); 
        }
    }
}
