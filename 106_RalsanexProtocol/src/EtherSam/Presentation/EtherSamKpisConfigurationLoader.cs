/*
 * Implements the configuration-loader contract for EtherSamKpisPageModel without changing the
 * model. LoadConfiguration has an empty body, so the page model keeps the elements and defaults
 * built in its own constructor.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// An object responsible for providing formatting information to
    /// a <see cref="EtherSamKpisPageModel"/>.
    /// </summary>
    public class EtherSamKpisConfigurationLoader : IConfigurationLoader<EtherSamKpisPageModel, ProtocolInstrument>
    {
        #region Private Declarations
        private IOperationConfirmation m_confirmation;
        #endregion
        #region Construction
        /// <summary>
        /// The confirmation object is kept in m_confirmation exactly as passed, with no null check.
        /// </summary>
        public EtherSamKpisConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }
        #endregion

        #region IConfigurationLoader<EtherSamKpisPageModel> Members
        void IConfigurationLoader<EtherSamKpisPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamKpisPageModel pageModel)
        {

        }
        #endregion

    }
}
