/*
 * Configures a Mac page model by giving its total and maximum pause-time elements each a new
 * DoubleFormatter built with 7 as their seconds formatter.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Mac.Presentation
{
    public class MacConfigurationLoader : IConfigurationLoader<MacPageModel, ProtocolInstrument>
    {
        // Fields
        private IOperationConfirmation m_confirmation;

        // Methods
        public MacConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            this.m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// Both typed pause-time elements must be PauseTimeModelElement instances, or the casts
        /// throw InvalidCastException.
        /// </summary>
        void IConfigurationLoader<MacPageModel, ProtocolInstrument>.LoadConfiguration(MacPageModel pageModel)
        {
            ((PauseTimeModelElement)pageModel.TotalPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);
            ((PauseTimeModelElement)pageModel.MaximumPauseTimeTyped).SecondFormatter = new DoubleFormatter(7);
        }
    }
}
