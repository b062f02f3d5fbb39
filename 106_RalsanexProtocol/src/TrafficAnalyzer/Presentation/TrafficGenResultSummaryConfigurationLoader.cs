/*
 * Sets how the traffic generation result summary page shows its values. The explicit
 * IConfigurationLoader.LoadConfiguration implementation casts the page model's rate and throughput
 * elements to IValueModelElementConfiguration<double> or BandwidthModelElement and gives them
 * DoubleFormatter(3, true). It gives the jitter and latency status and verdict booleans an
 * EnabledDisabledBoolFormatter built from the globalization services kept by the constructor. It
 * formats the latency and jitter thresholds with the "###0.000" mask. Because the interface
 * implementation is explicit, LoadConfiguration can be called only through an IConfigurationLoader
 * reference. Each cast throws InvalidCastException if an element does not implement the expected
 * type.
 */
namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Stream.Instrument;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

    /// <summary>
    /// A class to load the configuration of the traffic generation result summary page
    /// </summary>
    public class TrafficGenResultSummaryConfigurationLoader : IConfigurationLoader<TrafficGenResultSummaryPageModel, ProtocolInstrument>
    {
        /// <summary>
        /// Set by the constructor to whatever confirmation was passed in. It is not checked, so it
        /// can be null.
        /// </summary>
        IOperationConfirmation m_confirmation = null;
        /// <summary>
        /// Constructor of the TrafficGenResultSummaryConfigurationLoader class
        /// </summary>
        /// <param name="operationConfirmation">The confirmation operation for shared usages</param>
        /// <param name="globalizationServices">The globalization services</param>
        public TrafficGenResultSummaryConfigurationLoader(IOperationConfirmation operationConfirmation,
                                                    IGlobalizationServices globalizationServices)
        {
            // A null globalizationServices throws here, before any field is set. Every
            // EnabledDisabledBoolFormatter created in LoadConfiguration is built from this value.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            // Unlike globalizationServices, this value is stored without a null check.
            m_confirmation = operationConfirmation;
            GlobalizationServices = globalizationServices;
        }


        /// <summary>
        /// GlobalizationServices
        /// </summary>
        private IGlobalizationServices GlobalizationServices { get; set; }

        /// <summary>
        /// The default configuration
        /// </summary>
        /// <param name="pageModel">The associated page model</param>
        void IConfigurationLoader<TrafficGenResultSummaryPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenResultSummaryPageModel pageModel)
        {
            ((IValueModelElementConfiguration<double>)pageModel.TotalTransmitRate).Formatter = new DoubleFormatter(3, true);
            ((IValueModelElementConfiguration<double>)pageModel.TotalRXRateMbps).Formatter = new DoubleFormatter(3, true);
            ((IValueModelElementConfiguration<double>)pageModel.TotalRXRatePercent).Formatter = new DoubleFormatter(3, true);
            ((IValueModelElementConfiguration<double>)pageModel.CurrentThroughput).Formatter = new DoubleFormatter(3, true);
            ((BandwidthModelElement)pageModel.TransmitRate).PercentFormatter = new DoubleFormatter(3, true);
            ((IValueModelElementConfiguration<bool>)pageModel.JitterPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<bool>)pageModel.LatencyPassFailVerdictStatusTyped).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<bool>)pageModel.LatecyStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<bool>)pageModel.JitterStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
            ((IValueModelElementConfiguration<double>)pageModel.LatencyThreshold).Formatter = new DoubleMaskFormatter("###0.000");
            ((IValueModelElementConfiguration<double>)pageModel.JitterThreshold).Formatter = new DoubleMaskFormatter("###0.000");
            ((BandwidthModelElement)pageModel.MaxTransmitRate).PercentFormatter = new DoubleFormatter(3, true);

        }
    }
}
