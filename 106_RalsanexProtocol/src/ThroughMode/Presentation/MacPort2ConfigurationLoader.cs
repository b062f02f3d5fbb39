using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class MacPort2ConfigurationLoader : IConfigurationLoader<MacPort2PageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public MacPort2ConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        void IConfigurationLoader<MacPort2PageModel, ProtocolInstrument>.LoadConfiguration(MacPort2PageModel pageModel)
        {
            pageModel.TotalPauseTimeTyped.SecondFormatter = new DoubleFormatter(7);

            pageModel.MaximumPauseTimeTyped.SecondFormatter = new DoubleFormatter(7);
        }
    }
}
