/*
 * Stores the operation-confirmation service passed to it and handles loading for the frame-loss
 * and out-of-sequence page model by leaving that model unchanged.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamServicesTestFLossOOSeqConfigurationLoader : IConfigurationLoader<EtherSamServicesTestFLossOOSeqPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public EtherSamServicesTestFLossOOSeqConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Explicit interface member, callable only through an IConfigurationLoader reference.
        /// </summary>
        void IConfigurationLoader<EtherSamServicesTestFLossOOSeqPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamServicesTestFLossOOSeqPageModel pageModel)
        {
        }
    }
}
