/*
 * Sets number formatting on the jitter and latency page model. The current, average, minimum,
 * maximum and estimated jitter elements each receive a DoubleFormatter(3, true). The latency and
 * jitter thresholds receive a DoubleMaskFormatter with the mask "###0.000". The
 * operation-confirmation service passed in at construction is stored on the loader.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenJitterLatencyConfigurationLoader : IConfigurationLoader<TrafficGenJitterLatencyPageModel, ProtocolInstrument>
    {
        #region construction

        /// <summary>
        /// The service is stored as given, with no null check.
        /// </summary>
        public TrafficGenJitterLatencyConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #endregion construction

        #region IConfigurationLoader<TrafficGenJitterLatencyPageModel,ProtocolInstrument> implementation

        /// <summary>
        /// Each property is cast to DoubleModelElement before its formatter is set. An element that
        /// is not a DoubleModelElement makes the cast throw InvalidCastException and stops the
        /// remaining assignments.
        /// </summary>
        void IConfigurationLoader<TrafficGenJitterLatencyPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenJitterLatencyPageModel pageModel)
        {
            ((DoubleModelElement)pageModel.CurrentJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.AverageJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.MinimumJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.MaximumJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.EstimateJitter).Formatter = new DoubleFormatter(3, true);
            ((DoubleModelElement)pageModel.LatencyThreshold).Formatter = new DoubleMaskFormatter("###0.000");
            ((DoubleModelElement)pageModel.JitterThreshold).Formatter = new DoubleMaskFormatter("###0.000");

        }

        #endregion IConfigurationLoader<TrafficGenJitterLatencyPageModel,ProtocolInstrument> implementation


        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private IOperationConfirmation m_confirmation;

    }
}
