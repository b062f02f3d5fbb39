using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Logger.Presentation
{
    using Design.Instrument;

    /// <summary>
    /// This class is being used to hold the configuration of the Logger.
    /// </summary>
    public class LoggerConfigurationLoader : IConfigurationLoader<LoggerPageModel, ProtocolInstrument>
    {
        /// <summary>
        /// Instance for operation confirmation.
        /// </summary>
        private IOperationConfirmation m_confirmation;

        /// <summary>
        /// LoggerConfigurationLoader.
        /// </summary>
        /// <param name="operationConfirmation">
        /// Instance for operation confirmation.
        /// </param>
        public LoggerConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // The confirmation instance is stored only; configuration loading below does nothing
            // with the page model.
            m_confirmation = operationConfirmation;
        }

        /// <summary>
        /// LoadConfiguration.
        /// </summary>
        /// <param name="pageModel">
        /// The page model.
        /// </param>
        void IConfigurationLoader<LoggerPageModel, ProtocolInstrument>.LoadConfiguration(LoggerPageModel pageModel)
        {
        }
    }
}
