// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Forwards each notification to one wrapped handler and picks the thread by inspecting the
    /// handler's target object; the MarshalByRefObject base keeps the shim a by-reference object
    /// when the proxy is handed across an AppDomain boundary.
    /// </summary>
    public sealed class Ds3ConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        /// <summary>
        /// A null target passed to CreateEventHandler leaves this null, and the first notification
        /// then throws NullReferenceException when Target is read.
        /// </summary>
        private Ds3ConfigurationRxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private Ds3ConfigurationRxNotifyUpdateEventHandlerShim(Ds3ConfigurationRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, Ds3ConfigurationRxEventArgs e)
        {
            // For a static handler Target is null, so the cast yields null and the direct call at
            // the end is taken.
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // This call is queued on the target's thread and does not wait for the handler to
                    // finish.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    return;
                }
                else
                {
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static Ds3ConfigurationRxNotifyUpdateEventHandler CreateEventHandler(Ds3ConfigurationRxNotifyUpdateEventHandler target)
        {
            // Each call builds a separate shim, so two proxies made for the same target are
            // independent objects.
            Ds3ConfigurationRxNotifyUpdateEventHandlerShim shim = new Ds3ConfigurationRxNotifyUpdateEventHandlerShim(target);
            Ds3ConfigurationRxNotifyUpdateEventHandler proxy = new Ds3ConfigurationRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
