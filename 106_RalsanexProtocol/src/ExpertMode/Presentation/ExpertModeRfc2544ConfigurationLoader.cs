/*
 * Explicitly implements the configuration loader for the expert mode RFC 2544 page model. Loading
 * leaves the page model unchanged, and the operation confirmation passed to the constructor is
 * kept in a field.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeRfc2544ConfigurationLoader : IConfigurationLoader<ExpertModeRfc2544PageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation = null;

        public ExpertModeRfc2544ConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<ExpertModeRfc2544PageModel,ProtocolInstrument> Members

        void IConfigurationLoader<ExpertModeRfc2544PageModel, ProtocolInstrument>.LoadConfiguration(ExpertModeRfc2544PageModel pageModel)
        {

        }

        #endregion
    }
}
