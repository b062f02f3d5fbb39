/*
 * Assigns display formatters to the ProfilePageModel elements. Frame transmission gets
 * enabled/disabled text, and the IPv4 and IPv6 layer flags get string-loader text. The total
 * transmit rate, CIR, EIR and overshoot get percent formatters. The voice and video CIR, latency,
 * jitter and frame-loss fields get number formatters or masks.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// An object responsible for providing formatting information to
    /// a <see cref="ProfilePageModel"/>.
    /// </summary>
    public class EtherSamConfigConfigurationLoader : IConfigurationLoader<Ralsanex.Protocol.EtherSam.Presentation.ProfilePageModel, ProtocolInstrument>
    {
        /// <summary>
        /// Set once from the constructor argument.
        /// </summary>
        private IOperationConfirmation m_confirmation;
        /// <summary>
        /// globalizationServices must be non-null or Guard throws; operationConfirmation is stored
        /// as given.
        /// </summary>
        public EtherSamConfigConfigurationLoader(IOperationConfirmation operationConfirmation,IGlobalizationServices globalizationServices)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            GlobalizationServices = globalizationServices;
            m_confirmation = operationConfirmation;
        }
        #region Proerties
        /// <summary>
        /// Read by LoadConfiguration to build the frame-transmission formatter.
        /// </summary>
        private IGlobalizationServices GlobalizationServices { get; set; }
        #endregion

        #region IConfigurationLoader<ProfilePageModel> Members
        /// <summary>
        /// Every cast assumes the concrete element type; a different type throws
        /// InvalidCastException. TotalTransmitRate is a BandwidthModelElement, while CIR, EIR and
        /// Overshoot are multi-stream elements. All four get DoubleFormatter(2, true) on their
        /// percent view only. VoiceCIR and VideoCIR use DoubleFormatter(3, true). Latency and
        /// jitter share the mask ###0.0##, and frame loss uses ###0.0###, which has one more
        /// optional place.
        /// </summary>
        void IConfigurationLoader<Ralsanex.Protocol.EtherSam.Presentation.ProfilePageModel, ProtocolInstrument>.LoadConfiguration(Ralsanex.Protocol.EtherSam.Presentation.ProfilePageModel pageModel)
        {
            ((MultiStreamBoolModelElement)pageModel.FrameTransmission).Formatter =
                new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((MultiStreamBoolModelElement)pageModel.IpV6LayerStatus).Formatter =
                new BoolFormatter(pageModel.StringLoader.GetIpV6FramingItem(false),
                pageModel.StringLoader.GetIpV6FramingItem(true));
            ((MultiStreamBoolModelElement)pageModel.IpLayerStatus).Formatter =
                new BoolFormatter(pageModel.StringLoader.GetFramingItem(false),
                pageModel.StringLoader.GetFramingItem(true));
            ((BandwidthModelElement)pageModel.TotalTransmitRate).PercentFormatter = new DoubleFormatter(2, true);
            ((MultiStreamBandwidthModelElement)pageModel.CIR).PercentFormatter = new DoubleFormatter(2, true);
            ((MultiStreamBandwidthModelElement)pageModel.EIR).PercentFormatter = new DoubleFormatter(2, true);
            ((MultiStreamBandwidthModelElement)pageModel.Overshoot).PercentFormatter = new DoubleFormatter(2, true);
            ((MultiStreamDoubleModelElement)pageModel.VoiceCIR).Formatter = new DoubleFormatter(3, true);
            ((MultiStreamDoubleModelElement)pageModel.VideoCIR).Formatter = new DoubleFormatter(3, true);
            ((MultiStreamDoubleModelElement)pageModel.RoundTripLatency).Formatter = new DoubleMaskFormatter("###0.0##");
            ((MultiStreamDoubleModelElement)pageModel.MaxJitter).Formatter = new DoubleMaskFormatter("###0.0##");
            ((MultiStreamDoubleModelElement)pageModel.FrameLossPercentage).Formatter = new DoubleMaskFormatter("###0.0###");

        }
        #endregion
    }
}
