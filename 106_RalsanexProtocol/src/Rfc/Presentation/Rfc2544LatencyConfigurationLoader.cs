/*
 * Applies display formatters to a latency page model when its configuration is loaded. The test
 * time is shown as minutes and seconds, the copy-from-throughput flag as enabled/disabled text,
 * and the global maximum rate's percentage through a double formatter.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544LatencyConfigurationLoader : IConfigurationLoader<Rfc2544LatencyPageModel, ProtocolInstrument>
    {
        #region MEMBER VARIABLES
        private IOperationConfirmation m_confirmation;
        #endregion // MEMBER VARIABLES

        public Rfc2544LatencyConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Only the globalization services are checked, because the enabled/disabled formatter
            // needs them later.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            this.GlobalizationServices = globalizationServices;

            m_confirmation = operationConfirmation;
        }

        private IGlobalizationServices GlobalizationServices { get; set; }

        /// <summary>
        /// Each property is cast through object to a concrete element type; a page model holding a
        /// different type throws InvalidCastException.
        /// </summary>
        void IConfigurationLoader<Rfc2544LatencyPageModel, ProtocolInstrument>.LoadConfiguration(Rfc2544LatencyPageModel pageModel)
        {
            ((ValueModelElement<double>)(object)pageModel.TestTime).Formatter = new DoubleTimeSpanFormatter(TimeDurationStyle.MinutesSeconds);
            ((IValueModelElementConfiguration<bool>)(object)pageModel.CopyFromThroughputTest).Formatter = new EnabledDisabledBoolFormatter(this.GlobalizationServices);
            ((BandwidthModelElement)(object)pageModel.MaximumRateGlobal).PercentFormatter = new Design.Presentation.DoubleFormatter(3, true);
        }
    }
}
