// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Adapts a handler for cross-thread delivery: the raiser calls OnNotifyUpdate, which decides
    /// per notification whether to queue or directly call the wrapped handler. Deriving from
    /// MarshalByRefObject makes the proxy's target a by-reference object across AppDomain
    /// boundaries.
    /// </summary>
    public sealed class Ds3ConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        private Ds3ConfigurationTxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private Ds3ConfigurationTxNotifyUpdateEventHandlerShim(Ds3ConfigurationTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, Ds3ConfigurationTxEventArgs e)
        {
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // This call is queued on the target's thread and returns at once, without waiting
                    // for the handler.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    // The IAsyncResult from BeginInvoke is discarded, so EndInvoke is never called
                    // and handler exceptions do not come back to the raiser.
                    return;
                }
                else
                {
                    // Already on the target's thread, so the handler runs synchronously before
                    // OnNotifyUpdate returns.
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static Ds3ConfigurationTxNotifyUpdateEventHandler CreateEventHandler(Ds3ConfigurationTxNotifyUpdateEventHandler target)
        {
            // The private constructor stores the target; the returned delegate points at the shim,
            // not at the target.
            Ds3ConfigurationTxNotifyUpdateEventHandlerShim shim = new Ds3ConfigurationTxNotifyUpdateEventHandlerShim(target);
            Ds3ConfigurationTxNotifyUpdateEventHandler proxy = new Ds3ConfigurationTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
