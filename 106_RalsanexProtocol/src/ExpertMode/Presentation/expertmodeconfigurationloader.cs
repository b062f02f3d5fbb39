/*
 * Installs an enabled/disabled text formatter on the page model's expert-mode status element
 * whenever the page model loads its configuration. The constructor throws through Guard when
 * globalization services are null, and it stores the confirmation object without any check.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeConfigurationLoader : IConfigurationLoader<ExpertModePageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public ExpertModeConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            Guard.ThrowIfParamNull(globalizationServices, nameof(globalizationServices));
            m_confirmation = operationConfirmation; 
            GlobalizationServices  = globalizationServices;
        }

        private IGlobalizationServices GlobalizationServices { get; set; }


        /// <summary>
        /// ExpertModeStatus is exposed as a string range element, so the cast reaches the
        /// configuration side of the underlying bool element. ExpertModePageModel calls this from
        /// its constructor after that element has been created.
        /// </summary>
        void IConfigurationLoader<ExpertModePageModel, ProtocolInstrument>.LoadConfiguration(ExpertModePageModel pageModel)
        {
            ((IValueModelElementConfiguration<bool>)pageModel.ExpertModeStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }
    }
}
