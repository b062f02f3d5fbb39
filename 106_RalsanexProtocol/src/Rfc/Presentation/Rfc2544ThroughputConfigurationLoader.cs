/*
 * Configures the formatters on an RFC 2544 throughput page model when its configuration is loaded.
 * It sets test time to display as hours, minutes and seconds, gives both maximum-rate flows a
 * DoubleFormatter(3, true) as their percent formatter, and gives accuracy a DoubleFormatter(1).
 * Each element is cast to its concrete model type, so it must be that type or an
 * InvalidCastException is thrown.
 */
using Ralsanex.Protocol.UI.Presentation.Ethernet.Rfc;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544ThroughputConfigurationLoader : IConfigurationLoader<Rfc2544ThroughputPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public Rfc2544ThroughputConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Implemented explicitly, so this can only be called through an IConfigurationLoader
        /// reference.
        /// </summary>
        void IConfigurationLoader<Rfc2544ThroughputPageModel, ProtocolInstrument>.LoadConfiguration(
            Rfc2544ThroughputPageModel pageModel)
        {
            ((DoubleModelElement)pageModel.TestTime).Formatter = new DoubleTimeSpanFormatter(TimeDurationStyle.HoursMinutesSeconds);

	        ((BandwidthModelElement)pageModel.MaximumRate).PercentFormatter = new DoubleFormatter(3, true);

	        ((BandwidthModelElement)pageModel.MaximumRateFlow2).PercentFormatter = new DoubleFormatter(3, true);

	        ((RFC2544AccuracyBandwidthModelElement)pageModel.Accuracy).PercentFormatter = new DoubleFormatter(1);
        }
    }
}
