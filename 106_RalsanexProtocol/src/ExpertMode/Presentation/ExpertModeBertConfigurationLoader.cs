/*
 * Provides the configuration loader for the expert mode BERT page model. The loader is built
 * around an operation-confirmation object that the constructor keeps for the life of the instance.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeBertConfigurationLoader : IConfigurationLoader<ExpertModeBertPageModel, ProtocolInstrument>
    {
        #region Private data members
        /// <summary>
        /// Set once by the constructor from its argument, with no null check here.
        /// </summary>
        private IOperationConfirmation m_confirmation;
        #endregion

        #region Constructor

        public ExpertModeBertConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            
            m_confirmation = operationConfirmation;
        }

        #endregion

        void IConfigurationLoader<ExpertModeBertPageModel, ProtocolInstrument>.LoadConfiguration(ExpertModeBertPageModel pageModel)
        {

        }
    }
}
