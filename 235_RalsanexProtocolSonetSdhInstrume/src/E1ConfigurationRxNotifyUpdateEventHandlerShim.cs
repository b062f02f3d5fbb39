// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Relays E1ConfigurationRxEventArgs notifications to a single wrapped handler, queuing them on
    /// the target's thread when the target implements ISynchronizeInvoke and is called from another
    /// thread.
    /// </summary>
    public sealed class E1ConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        /// <summary>
        /// Set only by the constructor; OnNotifyUpdate reads its Target on every notification, so a
        /// null handler there throws NullReferenceException.
        /// </summary>
        private E1ConfigurationRxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private E1ConfigurationRxNotifyUpdateEventHandlerShim(E1ConfigurationRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, E1ConfigurationRxEventArgs e)
        {
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // This call is queued on the target's thread and does not wait for the handler.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    // The BeginInvoke result is discarded, so EndInvoke is never called.
                    return;
                }
                else
                {
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            // Static handlers and targets without ISynchronizeInvoke are called directly on the
            // raising thread.
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static E1ConfigurationRxNotifyUpdateEventHandler CreateEventHandler(E1ConfigurationRxNotifyUpdateEventHandler target)
        {
            // A new shim per call; the returned proxy, not the target, is what should be
            // subscribed.
            E1ConfigurationRxNotifyUpdateEventHandlerShim shim = new E1ConfigurationRxNotifyUpdateEventHandlerShim(target);
            E1ConfigurationRxNotifyUpdateEventHandler proxy = new E1ConfigurationRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
