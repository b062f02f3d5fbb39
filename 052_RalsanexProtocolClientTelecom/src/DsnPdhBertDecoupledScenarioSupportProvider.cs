/*
 * Reports whether the decoupled DSN/PDH BERT scenario is available, based on the instrument's
 * DSN/PDH capabilities.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertDecoupledScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Underlying SDN-PDH application.
        public DsnPdhBertDecoupledScenarioSupportProvider(IDsnPdhBertDecoupledScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }
        #endregion

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            IDsnPdhCapabilities dsnPdhCapabilities = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // Missing capabilities give false. Otherwise enabling either DSN or PDH alone is
            // enough, so a catalog with only PDH enabled still supports the scenario.
            return (dsnPdhCapabilities != null && (dsnPdhCapabilities.DsnEnabled || dsnPdhCapabilities.PdhEnabled));

        }
    }
}
