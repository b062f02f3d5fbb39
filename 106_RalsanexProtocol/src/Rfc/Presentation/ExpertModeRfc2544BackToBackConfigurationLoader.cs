/*
 * Ties the back-to-back expert page model to a ProtocolInstrument through IConfigurationLoader,
 * and keeps the operation-confirmation object given to its constructor.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class ExpertModeRfc2544BackToBackConfigurationLoader : IConfigurationLoader<ExpertModeRfc2544BackToBackPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;
        public ExpertModeRfc2544BackToBackConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// This is an explicit interface implementation, so LoadConfiguration can only be called
        /// through an IConfigurationLoader reference, not on the class type itself.
        /// </summary>
        void IConfigurationLoader<ExpertModeRfc2544BackToBackPageModel, ProtocolInstrument>.LoadConfiguration(ExpertModeRfc2544BackToBackPageModel pageModel)
        {
        }
    }
}
