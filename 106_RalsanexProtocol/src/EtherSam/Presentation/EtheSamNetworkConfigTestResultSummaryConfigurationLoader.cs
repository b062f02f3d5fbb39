/*
 * Page-model configuration loader for the network-configuration test result summary: the
 * constructor keeps the operation-confirmation service in m_confirmation, and LoadConfiguration,
 * reachable only through an IConfigurationLoader reference, applies no settings to the page model
 * it receives.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtheSamNetworkConfigTestResultSummaryConfigurationLoader : IConfigurationLoader<EtheSamNetworkConfigTestResultSummaryPageModel, ProtocolInstrument>
    {
        public EtheSamNetworkConfigTestResultSummaryConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        IOperationConfirmation m_confirmation;
        #region IConfigurationLoader<EtheSamNetworkConfigTestResultSummaryPageModel,ProtocolInstrument> Members

        void IConfigurationLoader<EtheSamNetworkConfigTestResultSummaryPageModel, ProtocolInstrument>.LoadConfiguration(EtheSamNetworkConfigTestResultSummaryPageModel pageModel)
        {
        }

        #endregion
    }
}
