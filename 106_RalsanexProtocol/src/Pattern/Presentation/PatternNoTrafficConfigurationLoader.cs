using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    /// <summary>
    /// Loads Configuration for the NoTraffic Pattern
    /// </summary>
    public class PatternNoTrafficConfigurationLoader : IConfigurationLoader<PatternNoTrafficPageModel, ProtocolInstrument>
    {
        // member vars
        IOperationConfirmation m_confirmation;

        /// <summary>
        /// Constructor
        /// </summary>
        public PatternNoTrafficConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // Kept to match the other configuration loaders; nothing in this class reads it.
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<PatternNoTrafficPageModel,Instrument> Members

        /// <summary>
        /// Loads the configuration; there is nothing to configure for this page.
        /// </summary>
        /// <param name="pageModel">The page model to configure</param>
        void IConfigurationLoader<PatternNoTrafficPageModel, ProtocolInstrument>.LoadConfiguration(PatternNoTrafficPageModel pageModel)
        {
        }
        #endregion IConfigurationLoader<PatternNoTrafficPageModel,Instrument> Members        
    }
}
