using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Wis.Presentation
{
    /// <summary>
    /// Configures the value model elements and value formatting for the model.
    /// </summary>
    public class WisConfigurationLoader : IConfigurationLoader<WisPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        /// <summary>
        /// Default constructor that can inject an operation confirmation dependency.
        /// </summary>
        public WisConfigurationLoader(IOperationConfirmation operationConfirmation, IGlobalizationServices globalizationServices)
        {
            // Globalization services are required; the operation confirmation is stored without a
            // null check.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");

            m_confirmation = operationConfirmation;
            GlobalizationServices = globalizationServices;
        }

        private IGlobalizationServices GlobalizationServices { get; set; }

        void IConfigurationLoader<WisPageModel, ProtocolInstrument>.LoadConfiguration(WisPageModel pageModel)
        {
            // Makes the mismatch and unequipped monitoring status display as localized enabled or
            // disabled text rather than a raw boolean.
            ((BoolModelElement)pageModel.PlmUneqMonitoringStatus).Formatter = new EnabledDisabledBoolFormatter(GlobalizationServices);
        }
    }
}
