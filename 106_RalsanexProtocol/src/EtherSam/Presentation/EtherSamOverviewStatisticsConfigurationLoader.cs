/*
 * Serves as the configuration loader for the overview statistics page; it keeps the operation
 * confirmation passed to its constructor, and its LoadConfiguration makes no change to the page
 * model.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamOverviewStatisticsConfigurationLoader : IConfigurationLoader<EtherSamOverviewStatisticsPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public EtherSamOverviewStatisticsConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// An explicit implementation, so it can be called only through the interface.
        /// </summary>
        void IConfigurationLoader<EtherSamOverviewStatisticsPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamOverviewStatisticsPageModel pageModel)
        {
        }
    }
}
