/*
 * Pairs a confirmation token's database object ID with the controller that callers use to act on
 * it. ConfirmationTokenProvider.Register hands out this pair, and Unregister later looks the token
 * up by the object name of that ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class ConfirmationTokenBrowser : IConfirmationTokenBrowser
    {
        private readonly IDbObjectID m_confirmationTokenObjectId;
        private readonly ICtrlConfirmationToken m_confirmationTokenController;

        /// <summary>
        /// There are no null checks here; both values are stored exactly as given.
        /// </summary>
        internal ConfirmationTokenBrowser(IDbObjectID objectId, ICtrlConfirmationToken confirmationTokenController)
        {
            m_confirmationTokenObjectId = objectId;
            m_confirmationTokenController = confirmationTokenController;
        }

       #region IConfirmationTokenBrowser Members

        public ICtrlConfirmationToken Controller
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
