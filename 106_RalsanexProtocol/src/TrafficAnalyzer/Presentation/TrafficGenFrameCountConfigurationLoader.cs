/*
 * Implements the configuration-loader contract for the frame-count page model. It keeps the
 * operation-confirmation service passed in at construction. Its load step leaves the page model as
 * it finds it.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenFrameCountConfigurationLoader : IConfigurationLoader<TrafficGenFrameCountPageModel, ProtocolInstrument>
    {
        #region construction

        /// <summary>
        /// Stores the service as given; a null argument is kept without a check.
        /// </summary>
        public TrafficGenFrameCountConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #endregion construction

        #region IConfigurationLoader<TrafficGenFrameCountPageModel,ProtocolInstrument> implementation

        /// <summary>
        /// Implemented explicitly, so it can only be called through the interface type, which is
        /// how the page model's constructor calls it.
        /// </summary>
        void IConfigurationLoader<TrafficGenFrameCountPageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenFrameCountPageModel pageModel)
        {
        }

        #endregion IConfigurationLoader<TrafficGenFrameCountPageModel,ProtocolInstrument> implementation

        #region data members

        private IOperationConfirmation m_confirmation;

        #endregion

    }
}
