/*
 * Holds a confirmation token's database object ID together with the controller that acts on it,
 * and exposes both through IInternalConfirmationTokenBrowser. Both values are set once by the
 * internal constructor and are not checked against null, so either property returns whatever the
 * creator passed in.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class InternalConfirmationTokenBrowser : IInternalConfirmationTokenBrowser
    {
        private readonly IDbObjectID m_confirmationTokenObjectId;
        private readonly ICtrlInternalConfirmationToken m_confirmationTokenController;

        internal InternalConfirmationTokenBrowser(IDbObjectID objectId, ICtrlInternalConfirmationToken confirmationTokenController)
        {
            m_confirmationTokenObjectId = objectId;
            m_confirmationTokenController = confirmationTokenController;
        }

        #region IInternalConfirmationTokenBrowser Members

        public ICtrlInternalConfirmationToken Controller
        {
            get { return m_confirmationTokenController; }
        }

        public IDbObjectID ObjectId
        {
            get { return m_confirmationTokenObjectId; }
        }

        #endregion
    }
}
