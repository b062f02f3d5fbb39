/*
 * Serves as the configuration loader for the PCS page model, which calls LoadConfiguration with
 * itself at the end of its constructor. LoadConfiguration is implemented explicitly, so it is
 * reachable only through the interface, and its body leaves the model unchanged.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public class PcsConfigurationLoader : IConfigurationLoader<PcsPageModel, ProtocolInstrument>
    {
        #region Data

        private IOperationConfirmation m_confirmation;

        #endregion

        #region Constructor

        public PcsConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }
        #endregion

        #region IConfigurationLoader<PcsPageModel, ProtocolInstrument> Members

        /// <see cref="IConfigurationLoader{PageModelType, InstrumentType}.LoadConfiguration"/>
        void IConfigurationLoader<PcsPageModel, ProtocolInstrument>.LoadConfiguration(PcsPageModel pageModel)
        {
        }
        #endregion
    }
}
