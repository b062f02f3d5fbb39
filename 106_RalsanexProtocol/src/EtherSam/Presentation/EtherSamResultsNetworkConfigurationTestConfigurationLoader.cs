/*
 * Stores the operation-confirmation service given at construction. The page model's constructor
 * calls LoadConfiguration with itself, and this implementation makes no change to that model.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamResultsNetworkConfigurationTestConfigurationLoader : IConfigurationLoader<EtherSamResultsNetworkConfigurationTestPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public EtherSamResultsNetworkConfigurationTestConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Runs before the page model creates its result table, because the constructor builds the
        /// table only afterwards.
        /// </summary>
        void IConfigurationLoader<EtherSamResultsNetworkConfigurationTestPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamResultsNetworkConfigurationTestPageModel pageModel)
        {
        }
    }
}
