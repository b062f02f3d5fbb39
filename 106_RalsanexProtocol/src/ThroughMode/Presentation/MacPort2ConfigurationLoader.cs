/*
 * Sets the second formatter of the page model's total and maximum pause-time elements to a
 * DoubleFormatter built with 7; the operation confirmation given to the constructor is only
 * stored.
 */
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

        /// <summary>
        /// Explicit implementation; both casts throw InvalidCastException if an element is not a
        /// PauseTimeModelElement.
        /// </summary>
        void IConfigurationLoader<MacPort2PageModel, ProtocolInstrument>.LoadConfiguration(MacPort2PageModel pageModel)
        {
            ((PauseTimeModelElement)pageModel.TotalPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);

            ((PauseTimeModelElement)pageModel.MaximumPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);
        }
    }
}
