/*
 * Controller behind a confirmation token. SendToken stores the given ID in the token's TokenID and
 * then asks the object notifier to publish an update for the token's object ID. The notifier is
 * taken from the work context once, at construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class CtrlConfirmationToken : ActivatableCtrlBase, ICtrlConfirmationToken
    {
        private readonly IDbObjectID m_confirmationTokenObjectId;
        private readonly ConfirmationToken m_confirmationToken;
        private readonly IObjectNotifier m_objectNotifier;

        public CtrlConfirmationToken(ConfirmationToken confirmationToken, IWorkContext workContext, IDbObjectID confirmationTokenObjectId)
        {
            // All three checks pass the same name, so the exception does not say which argument
            // was null.
            Guard.ThrowIfParamNull(confirmationToken, "CtrlConfirmationToken");
            Guard.ThrowIfParamNull(workContext, "CtrlConfirmationToken");
            Guard.ThrowIfParamNull(confirmationTokenObjectId, "CtrlConfirmationToken");
           
            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
            m_confirmationToken = confirmationToken;
            m_confirmationTokenObjectId = confirmationTokenObjectId;
        }

        #region ICtrlConfirmationToken Members

        public void SendToken(uint tokenID)
        {
            // The value is set before the update is sent, so anything reading the object after the
            // notification sees the new ID. Sending the same ID twice still sends a second update.
            m_confirmationToken.TokenID.Value = tokenID;
            m_objectNotifier.SendUpdate(m_confirmationTokenObjectId);
        }

        #endregion
    }
}
