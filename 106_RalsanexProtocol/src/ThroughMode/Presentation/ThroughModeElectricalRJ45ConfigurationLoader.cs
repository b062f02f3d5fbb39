/*
 * Supplies the configuration step for the electrical RJ45 through-mode page model. It holds the
 * operation confirmation passed to its constructor.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class ThroughModeElectricalRJ45ConfigurationLoader : IConfigurationLoader<ThroughModeElectricalRJ45PageModel, ProtocolInstrument>
    {
        IOperationConfirmation m_confirmation;

        public ThroughModeElectricalRJ45ConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }
        
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IConfigurationLoader
        /// reference; the body leaves the page model unchanged.
        /// </summary>
        void IConfigurationLoader<ThroughModeElectricalRJ45PageModel, ProtocolInstrument>.LoadConfiguration(ThroughModeElectricalRJ45PageModel pageModel)
        {
        }
    }
}
