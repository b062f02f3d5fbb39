/*
 * Provides the configuration loader for SdtStatisticsPageModel on a ProtocolInstrument, and keeps
 * the operation-confirmation object passed to its constructor.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Sdt.Presentation
{
	/// <summary>
	/// SdtStatisticsPageModel config loader.
	/// </summary>
	public class SdtStatisticsConfigurationLoader : IConfigurationLoader<SdtStatisticsPageModel, ProtocolInstrument>
	{ 
        private IOperationConfirmation m_confirmation;

        public SdtStatisticsConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IConfigurationLoader reference.
        /// </summary>
        void IConfigurationLoader<SdtStatisticsPageModel, ProtocolInstrument>.LoadConfiguration(SdtStatisticsPageModel pageModel)
        {
        }
	}
}
