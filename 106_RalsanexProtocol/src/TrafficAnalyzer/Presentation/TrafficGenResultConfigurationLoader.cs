/*
 * Applies one DoubleFormatter(3, true) setting to several elements of a TrafficGenResultPageModel.
 * It sets the percent formatter of the transmit-rate elements for the main stream and for stream
 * identifiers 2 to 4, and the value formatter of the five jitter elements. Each element is cast
 * from its interface type to the concrete model element so that its formatter can be assigned.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	/// <summary>
	/// Defines the default configuration set.
	/// </summary>
	public class TrafficGenResultConfigurationLoader : IConfigurationLoader<TrafficGenResultPageModel, ProtocolInstrument>
	{
        IOperationConfirmation m_confirmation;
       
		// CONSTRUCTION ////////////////////////////////////////////////////////////////////////////
        public TrafficGenResultConfigurationLoader(IOperationConfirmation operationConfirmation)
		{
            m_confirmation = operationConfirmation;
		}
		///<summary>
		///Load the configuration.
		///</summary>
		///<param name="pageModel">The model to configure.</param>
		void IConfigurationLoader<TrafficGenResultPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenResultPageModel pageModel)
		{
            // The casts assume the page model hands out BandwidthModelElement instances; any other
            // implementation throws InvalidCastException here.
            BandwidthModelElement m_transmitRateMainStream_mod;
            m_transmitRateMainStream_mod = (BandwidthModelElement)pageModel.TransmitRateMainStream;
            m_transmitRateMainStream_mod.PercentFormatter = new DoubleFormatter(3, true);

            BandwidthModelElement m_transmitRateAddStream1_mod;
            // The added streams 1 to 3 are looked up by TrafficStreamIdentifier2 to
            // TrafficStreamIdentifier4.
            m_transmitRateAddStream1_mod = (BandwidthModelElement)pageModel.GetTransmitRateModelElement(ETrafficStreamIdentifier.TrafficStreamIdentifier2);
            m_transmitRateAddStream1_mod.PercentFormatter = new DoubleFormatter(3, true);

            BandwidthModelElement m_transmitRateAddStream2_mod;
            m_transmitRateAddStream2_mod = (BandwidthModelElement)pageModel.GetTransmitRateModelElement(ETrafficStreamIdentifier.TrafficStreamIdentifier3);
            m_transmitRateAddStream2_mod.PercentFormatter = new DoubleFormatter(3, true);

            BandwidthModelElement m_transmitRateAddStream3_mod;
            m_transmitRateAddStream3_mod = (BandwidthModelElement)pageModel.GetTransmitRateModelElement(ETrafficStreamIdentifier.TrafficStreamIdentifier4);
            m_transmitRateAddStream3_mod.PercentFormatter = new DoubleFormatter(3, true);

            ((DoubleModelElement)pageModel.CurrentJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.AverageJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.MinimumJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.MaximumJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.EstimateJitter).Formatter = new DoubleFormatter(3, true);
		}
	}
}
