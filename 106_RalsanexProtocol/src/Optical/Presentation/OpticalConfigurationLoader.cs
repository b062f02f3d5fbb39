using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Optical.Presentation
{
    /// <summary>
    /// Loads Optical Configurations.
    /// </summary>
    public class OpticalConfigurationLoader : IConfigurationLoader<OpticalPageModel, ProtocolInstrument>
    {
        #region Member Variable

        /// <summary>
        /// Operation Confirmation Service.
        /// </summary>
        IOperationConfirmation m_confirmation;

        #endregion Member Variable

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OpticalConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            // Kept to match the other configuration loaders; LoadConfiguration below does not read
            // it.
            m_confirmation = operationConfirmation;
        }

        #endregion Constructor

        #region IConfigurationLoader<OpticalPageModel,Instrument> Members

        /// <summary>
        /// Loads the configuration for the specified instrument.
        /// </summary>
        /// <param name="pageModel">The page model to configure.</param>        
        void IConfigurationLoader<OpticalPageModel, ProtocolInstrument>.LoadConfiguration(OpticalPageModel pageModel)
        {
            // Power Level
            ((ValueModelElement<double>)(DoubleModelElement)pageModel.PowerLevel).Formatter = new DoubleFormatter(0);
        }

        #endregion IConfigurationLoader<OpticalPageModel,Instrument> Members
    }
}
