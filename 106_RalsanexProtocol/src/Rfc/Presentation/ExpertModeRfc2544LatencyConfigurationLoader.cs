using CF = Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    ///<summary>
    /// Configuration loader for expert mode in RFC 2544 Latency mode.
    /// </summary>
    public class ExpertModeRfc2544LatencyConfigurationLoader : IConfigurationLoader<ExpertModeRfc2544LatencyPageModel, ProtocolInstrument>
    {
        #region Private Fields

        /// <summary>
        /// Stored but not read by LoadConfiguration, which leaves the page model unchanged.
        /// </summary>
        private IOperationConfirmation m_confirmation;

        #endregion
        #region Construction
        /// <summary>
        /// Constructor with the operation confirmation as parameter
        /// </summary>
        public ExpertModeRfc2544LatencyConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // No null check is made here.
            m_confirmation = operationConfirmation;
        }

        #endregion

        #region IConfigurationLoader Members

        /// <summary>
        /// Loads the configuration into the page model.
        /// </summary>
        void IConfigurationLoader<ExpertModeRfc2544LatencyPageModel, ProtocolInstrument>.LoadConfiguration(ExpertModeRfc2544LatencyPageModel pageModel)
        {
        }

        #endregion
    }
}
