using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines a trace route configuration loader.
    /// </summary>
    public class TraceRouteConfigurationLoader : IConfigurationLoader<TraceRoutePageModel, ProtocolInstrument>
    {
        // The operation confirmation.
        private IOperationConfirmation m_confirmation;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceRouteConfigurationLoader"/> class.
        /// </summary>
        /// <param name="operationConfirmation">The operation confirmation.</param>
        public TraceRouteConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // The confirmation is stored but not used by the loader shown here, since trace route
            // loads no configuration.
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<TraceRoutePageModel,ProtocolInstrument> Members

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        void IConfigurationLoader<TraceRoutePageModel, ProtocolInstrument>.LoadConfiguration(TraceRoutePageModel pageModel)
        {
            // No Configuration Data is required.
        }

        #endregion
    }
}
