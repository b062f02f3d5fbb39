/*
 * Implements the configuration-loader contract for the RFC 2544 throughput expert-mode page model
 * against the protocol instrument. It keeps the operation-confirmation service it is given at
 * construction. LoadConfiguration is implemented explicitly, so it can be called only through the
 * IConfigurationLoader interface type.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
	public class ExpertModeRfc2544ThroughputConfigurationLoader : IConfigurationLoader<ExpertModeRfc2544ThroughputPageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument>
	{
        private IOperationConfirmation m_confirmation;

        public ExpertModeRfc2544ThroughputConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }
        void IConfigurationLoader<ExpertModeRfc2544ThroughputPageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument>.LoadConfiguration(ExpertModeRfc2544ThroughputPageModel pageModel)
        {
        }
    }
}
