/*
 * Supplies the configuration step for the first-port PCS page model, which calls it at the end of
 * its constructor. It keeps the operation confirmation it is given and leaves the page model
 * unchanged.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class PcsPort1ConfigurationLoader : IConfigurationLoader<PcsPort1PageModel, ProtocolInstrument>
    {
        IOperationConfirmation m_confirmation;

        public PcsPort1ConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        void IConfigurationLoader<PcsPort1PageModel, ProtocolInstrument>.LoadConfiguration(PcsPort1PageModel pageModel)
        {
        }
    }
}
