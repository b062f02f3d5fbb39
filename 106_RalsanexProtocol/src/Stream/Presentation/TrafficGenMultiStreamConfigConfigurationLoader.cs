/*
 * Attaches display formatters to the model elements of a traffic generator multi-stream
 * configuration page when the page model is handed to LoadConfiguration. Each element is cast from
 * its page model property to a concrete element class or a configuration interface and given a
 * formatter; no values are read or written. Enabled/disabled text comes from the globalization
 * services given to the constructor, while several protocol status texts come from the page
 * model's own string loader.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Diag = System.Diagnostics;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Loads formatters for all Configuration ModelElements in TrafficGenMultiStreamConfigurationPageModel
    /// </summary>
    public class TrafficGenMultiStreamConfigConfigurationLoader : IConfigurationLoader<TrafficGenMultiStreamConfigPageModel, ProtocolInstrument>
    {
        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="operationConfirmation">operationConfirmation service</param>
        /// <param name="globalizationServices">globalization services</param>
        public TrafficGenMultiStreamConfigConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Globalization services are required because every enabled/disabled formatter is
            // built from them; a null argument stops construction here.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            this.GlobalizationServices = globalizationServices;

            // The confirmation service is stored as given, with no null check, unlike the
            // globalization services.
            m_confirmation = operationConfirmation;
        }
        #endregion

        #region Private

        /// <summary>
        /// Gets/sets globalization services
        /// </summary>
        private IGlobalizationServices GlobalizationServices { get; set; }

        #endregion

        #region Private Members

        /// <summary>
        /// OperationConfirmation service
        /// </summary>
        private IOperationConfirmation m_confirmation;

        #endregion

        #region IConfigLoader Members

        /// <summary>
        /// Each cast below is an explicit cast, so a page model whose property holds a different
        /// element type throws InvalidCastException and leaves the formatters after that point
        /// unassigned.
        /// </summary>
        void IConfigurationLoader<TrafficGenMultiStreamConfigPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenMultiStreamConfigPageModel pageModel)
        {
            //  Loads values for non-multistream elements here



            //  Loads Frame transmission 
            var modelElementFrametransmission = (MultiStreamBoolModelElement)pageModel.FrameTransmission;
            // Frame transmission receives an enabled/disabled formatter here and again in the
            // multi-stream section; both are the same kind, so the element ends up with that
            // formatter either way.
            modelElementFrametransmission.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);


            //  Loads Enable Sequence Tracking option
            var modelElementEnableSequenceTracking = (Design.Presentation.BoolModelElement)pageModel.SequenceTracking;
            // Sequence tracking and the verdict and status flags below are single-stream bool
            // elements, so they are cast to the design-level BoolModelElement rather than the
            // multi-stream class.
            modelElementEnableSequenceTracking.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);


            //  Loads the pass/fail status
            ((Design.Presentation.BoolModelElement)pageModel.JitterPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((Design.Presentation.BoolModelElement)pageModel.LatencyPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);


            //  Loads the status checks
            ((Design.Presentation.BoolModelElement)pageModel.LatecyStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((Design.Presentation.BoolModelElement)pageModel.JitterStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);




            //  Loads multi-stream elements here

            //  Payload
            var modelElementMultiStreamPayload = pageModel.Payload;
            // Payload is viewed through the int configuration interface so that a hex formatter
            // can be attached: one byte, two digits, as its keypad's mask and the single-stream page's.
            var modelElementMultiStreamPayloadBase = (IValueModelElementConfiguration<int>)modelElementMultiStreamPayload;
            // The two-digit hex style matches the one-byte range described above, so a payload of
            // 10 is shown as two hex digits rather than in decimal.
            modelElementMultiStreamPayloadBase.Formatter = new HexFormatter(HexStyle.Hexadecimal2);

            //  Latency Threshold
            var modelElementLatencyTheshold = pageModel.LatencyThreshold;
            // Both thresholds are set through the double configuration interface, so the element
            // only needs to implement that interface, not any particular class.
            var modelElementLatencyThesholdBase = (IValueModelElementConfiguration<double>)modelElementLatencyTheshold;
            // Read as a .NET custom numeric mask, this always shows three decimals and at least
            // one integer digit, e.g. 12.5 as 12.500 and 0.1234 as 0.123.
            modelElementLatencyThesholdBase.Formatter = new DoubleMaskFormatter("###0.000");

            //  Jitter Threshold
            var modelElementJitterTheshold = pageModel.JitterThreshold;
            // Jitter uses the same interface and mask as latency, so both thresholds display with
            // the same precision.
            var modelElementJitterThesholdBase = (IValueModelElementConfiguration<double>)modelElementJitterTheshold;
            modelElementJitterThesholdBase.Formatter = new DoubleMaskFormatter("###0.000");

            //  Maximum transmit rate
            var modelElementMaxTransmitRate = (Design.Presentation.BandwidthModelElement)pageModel.MaxTransmitRate;
            // Maximum and total rate are single-stream bandwidth elements, while transmit rate is
            // multi-stream; all three get identical percent formatter settings so their figures
            // line up.
            modelElementMaxTransmitRate.PercentFormatter = new DoubleFormatter(3, true);

            //  Transmit Rate
            var modelElementTransmitRate = (MultiStreamBandwidthModelElement)pageModel.TransmitRate;
            modelElementTransmitRate.PercentFormatter = new DoubleFormatter(3, true);

            //  Total Transmit Rate
            var modelElementTotalTransmitRate = (Design.Presentation.BandwidthModelElement)pageModel.TotalTransmitRate;
            modelElementTotalTransmitRate.PercentFormatter = new DoubleFormatter(3, true);

            //  Frametransmission
            var modelElementFrameTransmission = (MultiStreamBoolModelElement)pageModel.FrameTransmission;
            modelElementFrameTransmission.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //  IP status
            var modelElementIpStatus = (MultiStreamBoolModelElement)pageModel.IpLayerStatus;
            // The string loader supplies the text for each state, false first and then true,
            // matching BoolFormatter's argument order.
            modelElementIpStatus.Formatter = new BoolFormatter(pageModel.StringLoader.GetFramingItem(false), pageModel.StringLoader.GetFramingItem(true));

            //  IPv6 status
            var modelElementIpV6LayerStatus = (MultiStreamBoolModelElement)pageModel.IpV6LayerStatus;
            // IPv6 framing uses its own string pair, so its two states can read differently from
            // the IP layer's.
            modelElementIpV6LayerStatus.Formatter = new BoolFormatter(pageModel.StringLoader.GetIpV6FramingItem(false), pageModel.StringLoader.GetIpV6FramingItem(true));

            //  Resolve mac-adddress status
            var modelElementResolveMacStatus = (MultiStreamBoolModelElement)pageModel.ResolveMacAddressStatus;
            modelElementResolveMacStatus.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //  Tos ds status
            var modelElementTosDsStatus = (MultiStreamBoolModelElement)pageModel.TosDSStatus;
            // TOS/DS status texts come from the string loader, as the framing texts do, rather
            // than the generic enabled/disabled wording.
            modelElementTosDsStatus.Formatter = new BoolFormatter(pageModel.StringLoader.GetTosDsItem(false), pageModel.StringLoader.GetTosDsItem(true));

            //  Tos ds value
            var modelElementTosDsValue = (MultiStreamInt32ModelElement)pageModel.TOSDSValue;
            // The TOS/DS value uses the HexFormatter default style, unlike the payload's explicit
            // two-digit style.
            modelElementTosDsValue.Formatter = new HexFormatter();

            //  Gateway status
            var modelElementGatewayStatus = (MultiStreamBoolModelElement)pageModel.GatewayStatus;
            // Gateway, interface id and both VLAN eligible bit flags all share the generic
            // enabled/disabled wording from the globalization services.
            modelElementGatewayStatus.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //  Interface id status
            var modelElementInterfaceIdStatus = (MultiStreamBoolModelElement)pageModel.InterfaceIdStatus;
            modelElementInterfaceIdStatus.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //  Vlan2 eligble bit status
            var modelElementVlan2EligibleBitStatus = (MultiStreamBoolModelElement)pageModel.Vlan2EligibleBitStatus;
            modelElementVlan2EligibleBitStatus.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);

            //  Vlan1 eligble bit status
            var modelElementVlan1EligibleBitStatus = (MultiStreamBoolModelElement)pageModel.Vlan1EligibleBitStatus;
            modelElementVlan1EligibleBitStatus.Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }
        #endregion IConfigLoader Members
    }
}
