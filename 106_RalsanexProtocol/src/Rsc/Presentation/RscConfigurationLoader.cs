/*
 * Supplies the configuration-loading step for the RSC page model as an explicit interface
 * implementation, so it can be called only through IConfigurationLoader.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Rsc.Instrument;

namespace Ralsanex.Protocol.Rsc.Presentation
{
    public class RscConfigurationLoader : IConfigurationLoader<RscPageModel, ProtocolInstrument>
    {
        private IOperationConfirmation m_confirmation;

        public RscConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<RscPageModel,ProtocolInstrument> Members

        /// <summary>
        /// Returns at once without reading or changing pageModel, so loading through this class
        /// leaves the page model as it was.
        /// </summary>
        void IConfigurationLoader<RscPageModel, ProtocolInstrument>.LoadConfiguration(RscPageModel pageModel)
        {
            return;
        }
        #endregion
    }
}
