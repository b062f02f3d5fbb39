// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Sits between a notification source and one handler, choosing per notification between a
    /// queued call on the target's thread and a direct call; MarshalByRefObject keeps the shim
    /// by-reference across AppDomain boundaries.
    /// </summary>
    public sealed class E1ConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        private E1ConfigurationTxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private E1ConfigurationTxNotifyUpdateEventHandlerShim(E1ConfigurationTxNotifyUpdateEventHandler target)
        {
            // Combining into the still-null field simply stores target.
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, E1ConfigurationTxEventArgs e)
        {
            // Target is null for a static handler, so such handlers always take the direct call at
            // the end.
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // This call is marshaled to the target's thread and does not wait for the handler.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    return;
                }
                else
                {
                    // The caller is already on the target's thread, so the handler runs
                    // synchronously.
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static E1ConfigurationTxNotifyUpdateEventHandler CreateEventHandler(E1ConfigurationTxNotifyUpdateEventHandler target)
        {
            // Only this factory can create a shim, because the constructor is private.
            E1ConfigurationTxNotifyUpdateEventHandlerShim shim = new E1ConfigurationTxNotifyUpdateEventHandlerShim(target);
            E1ConfigurationTxNotifyUpdateEventHandler proxy = new E1ConfigurationTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
