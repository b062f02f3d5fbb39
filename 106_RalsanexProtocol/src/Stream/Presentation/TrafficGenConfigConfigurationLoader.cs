/*
 * Attaches display formatters to the elements of a traffic-generator page model when the
 * configuration is loaded. The constructor keeps the globalization services from which every
 * enabled/disabled boolean formatter is built. LoadConfiguration then sets formatters on six
 * boolean elements, the payload, the two thresholds and three bandwidth rates.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public class TrafficGenConfigConfigurationLoader : IConfigurationLoader<TrafficGenConfigPageModel, ProtocolInstrument>
    {
        public TrafficGenConfigConfigurationLoader (IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Only globalizationServices goes through this guard; operationConfirmation is stored
            // as given and may be null.
            Guard.ThrowIfParamNull (globalizationServices, "globalizationServices");
            GlobalizationServices = globalizationServices;

            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IConfigurationLoader
        /// reference. Each property is cast to a concrete element type to reach its Formatter or
        /// PercentFormatter. A property of another runtime type makes the cast throw
        /// InvalidCastException, and a null property throws NullReferenceException. Each element
        /// gets its own new formatter instance, and the two thresholds share the same mask text so
        /// they display alike.
        /// </summary>
        void IConfigurationLoader<TrafficGenConfigPageModel, ProtocolInstrument>.LoadConfiguration (TrafficGenConfigPageModel pageModel)
        {
            ((BoolModelElement)pageModel.FrameTransmission).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);
            ((BoolModelElement)pageModel.SequenceTracking).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);
            ((BoolModelElement)pageModel.JitterPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);
            ((BoolModelElement)pageModel.LatencyPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);
            ((BoolModelElement)pageModel.LatecyStatus).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);
            ((BoolModelElement)pageModel.JitterStatus).Formatter = new EnabledDisabledBoolFormatter (GlobalizationServices);

            ((Int32ModelElement)pageModel.Payload).Formatter = new HexFormatter(HexStyle.Hexadecimal2);
            ((DoubleModelElement)pageModel.LatencyThreshold).Formatter = new DoubleMaskFormatter ("###0.000");
            ((DoubleModelElement)pageModel.JitterThreshold).Formatter = new DoubleMaskFormatter ("###0.000");

            ((BandwidthModelElement)pageModel.MaxTransmitRate).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.TransmitRate).PercentFormatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.TotalTransmitRate).PercentFormatter = new DoubleFormatter(3, true);
        }

        private IGlobalizationServices GlobalizationServices { get; set; }

        private IOperationConfirmation m_confirmation = null;
    }
}
