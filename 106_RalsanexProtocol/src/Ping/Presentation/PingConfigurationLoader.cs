using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines a ping configuration loader.
    /// </summary>
    public class PingConfigurationLoader : IConfigurationLoader<PingPageModel, ProtocolInstrument>
    {
        // The operation confirmation.
        private IOperationConfirmation m_confirmation;

        /// <summary>
        /// Initializes a new instance of the <see cref="PingConfigurationLoader"/> class.
        /// </summary>
        /// <param name="operationConfirmation">The operation confirmation.</param>
        public PingConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // The confirmation is stored but not used by the loader shown here, since ping, like trace route,
            // loads no configuration.
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<PingPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        void IConfigurationLoader<PingPageModel, ProtocolInstrument>.LoadConfiguration(PingPageModel pageModel)
        {
            // No Configuration Data is required.
        }

        #endregion
    }
}
