/*
 * Provides the configuration loader that SdtConfigurationPageModel calls while it is being
 * constructed, and keeps the operation-confirmation object it is given.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Framework;


namespace Ralsanex.Protocol.Sdt.Presentation
{
	/// <summary>
	/// SdtConfigurationPageModel config loader.
	/// </summary>
	public class SdtConfigConfigurationLoader : IConfigurationLoader<SdtConfigurationPageModel, ProtocolInstrument>
	{
        private IOperationConfirmation m_confirmation;

        public SdtConfigConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IConfigurationLoader reference, which is how the page model's constructor calls it,
        /// passing itself.
        /// </summary>
        void IConfigurationLoader<SdtConfigurationPageModel, ProtocolInstrument>.LoadConfiguration(SdtConfigurationPageModel pageModel)
        {
        }
        
	}
}
