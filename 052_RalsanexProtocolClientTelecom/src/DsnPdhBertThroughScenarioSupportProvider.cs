/*
 * Decides from the instrument's capability catalog whether the DSN/PDH BERT through scenario can
 * be offered; construction is left to the base support provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertThroughScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
		public DsnPdhBertThroughScenarioSupportProvider(IDsnPdhBertThroughScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        /// <summary>
        /// Null capabilities give false. Otherwise one enabled technology is enough: for example,
        /// DsnEnabled false and PdhEnabled true gives true.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            IDsnPdhCapabilities dsnPdhCapabilities = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();

            return (dsnPdhCapabilities != null) && (dsnPdhCapabilities.DsnEnabled || dsnPdhCapabilities.PdhEnabled);
        }
    }
}
