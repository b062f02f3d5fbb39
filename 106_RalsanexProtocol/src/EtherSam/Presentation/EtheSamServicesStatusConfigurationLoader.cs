/*
 * Holds an operation-confirmation service passed in at construction and, when asked to load
 * configuration into a services-status page model, leaves that model unchanged.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtheSamServicesStatusConfigurationLoader : IConfigurationLoader<EtherSamServicesStatusPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public EtheSamServicesStatusConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IConfigurationLoader
        /// reference, which is how the page model constructor calls it.
        /// </summary>
        void IConfigurationLoader<EtherSamServicesStatusPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamServicesStatusPageModel pageModel)
        {
        }
    }
}
