/*
 * Reports whether the coupled DSn/PDH BERT scenario can run on the instrument; the base
 * ApplicationScenarioSupportProvider takes the descriptor and presentation factory, and only the
 * capability check is overridden here.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertCoupledScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Constructor

        public DsnPdhBertCoupledScenarioSupportProvider(IDsnPdhBertCoupledScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        #endregion

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var dsnPdhCapabilities = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // A catalog with no DSn/PDH capabilities yields false; otherwise either DSN or PDH
            // being enabled is enough.
            return dsnPdhCapabilities != null && (dsnPdhCapabilities.DsnEnabled || dsnPdhCapabilities.PdhEnabled);
        }
    }
}
