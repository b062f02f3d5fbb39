/*
 * Keeps the operation-confirmation service it is built with and handles the ramp configuration
 * page's loading step by leaving the page model untouched.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamRampConfigurationLoader : IConfigurationLoader<EtherSamRamConfigPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public EtherSamRampConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Implemented explicitly, so callers reach it only through the IConfigurationLoader
        /// interface.
        /// </summary>
        void IConfigurationLoader<EtherSamRamConfigPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamRamConfigPageModel pageModel)
        {
        }
    }
}
