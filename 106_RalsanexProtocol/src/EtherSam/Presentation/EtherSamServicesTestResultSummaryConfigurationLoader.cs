/*
 * Gives the result summary page model a configuration loader that stores the
 * IOperationConfirmation passed to it. Its LoadConfiguration is an explicit interface member,
 * reachable only through an IConfigurationLoader reference, and it changes nothing on the page it
 * receives.
 */
#region Namespace Imports

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;

#endregion

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamServicesTestResultSummaryConfigurationLoader: 
        IConfigurationLoader<EtheSamServicesTestResultSummaryPageModel, ProtocolInstrument>
    {
        #region Private Fields

        private IOperationConfirmation m_confirmation;

        #endregion
        #region Constructor
        public EtherSamServicesTestResultSummaryConfigurationLoader
        (IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }
        #endregion
        #region IConfigurationLoader implementation

        /// <summary>
        /// The body is empty, so any page model passed in, null included, is left as it is.
        /// </summary>
        void IConfigurationLoader<EtheSamServicesTestResultSummaryPageModel, ProtocolInstrument>.LoadConfiguration(EtheSamServicesTestResultSummaryPageModel pageModel)
        {
            
        }

        #endregion
    }
}
