/*
 * Sets number formatting on a page model before display. The main-stream transmit rate, the
 * transmit rates looked up for stream identifiers 2 through 10, and the total transmit rate each
 * get a new percent formatter. The total receive rate in Mbps and in percent each get a value
 * formatter. Every element gets its own DoubleFormatter built with the same arguments (3, true),
 * so changing how one field displays means editing only its own line.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    /// <summary>
    /// Configures the data model for display.
    /// </summary>
    public class TrafficGenThroughputConfigurationLoader : Design.Presentation.IConfigurationLoader<TrafficGenThroughputPageModel, ProtocolInstrument>
    {
        /// <summary>
        /// Confirmation service handed in by the constructor and held for the loader's lifetime.
        /// </summary>
        IOperationConfirmation m_confirmation;

        /// <summary>
        /// Stores the supplied confirmation service as given; no check is made for null.
        /// </summary>
        public TrafficGenThroughputConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<TrafficGenThroughputPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Implemented explicitly, so this method can be called only through an
        /// IConfigurationLoader reference. Each element is cast to a concrete configurable type,
        /// either BandwidthModelElement or IValueModelElementConfiguration&lt;double&gt;. If the
        /// page model returns an element of another type, the cast throws InvalidCastException and
        /// the elements after it are left unformatted.
        /// </summary>
        void IConfigurationLoader<TrafficGenThroughputPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenThroughputPageModel pageModel)
        {
            ((BandwidthModelElement)pageModel.TransmitRateMainStream).PercentFormatter = new DoubleFormatter(3, true);

            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier2)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier3)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier4)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier5)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier6)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier7)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier8)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier9)).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.GetTransmitRateModelElement(Instrument.Interop.ETrafficStreamIdentifier.TrafficStreamIdentifier10)).PercentFormatter = new DoubleFormatter(3, true);

            ((BandwidthModelElement)pageModel.TotalTxRate).PercentFormatter = new DoubleFormatter(3, true);

            ((IValueModelElementConfiguration<double>)pageModel.TotalRXRateMbps).Formatter = new DoubleFormatter(3, true);
            ((IValueModelElementConfiguration<double>)pageModel.TotalRXRatePercent).Formatter = new DoubleFormatter(3, true);
        }

        #endregion
    }
}
