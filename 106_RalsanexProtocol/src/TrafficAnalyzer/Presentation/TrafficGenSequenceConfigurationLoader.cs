/*
 * Implements the configuration-loading contract for the traffic generator sequence page model
 * against a protocol instrument, holding the operation-confirmation service passed to the
 * constructor, while loading leaves the page model unchanged.
 */
#region Namespaces
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
#endregion

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenSequenceConfigurationLoader : IConfigurationLoader<TrafficGenSequencePageModel, ProtocolInstrument>
    {
        public TrafficGenSequenceConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Implemented explicitly, so callers reach it only through the interface type.
        /// </summary>
        void IConfigurationLoader<TrafficGenSequencePageModel, ProtocolInstrument>.LoadConfiguration(TrafficGenSequencePageModel pageModel)
        {
            // empty implementation
        }

        private IOperationConfirmation m_confirmation;
    }
}
