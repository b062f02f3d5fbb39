// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Holds one handler and relays notifications to it, marshaling onto the handler target's
    /// thread when that target implements ISynchronizeInvoke and reports InvokeRequired.
    /// </summary>
    public sealed class Ds3InjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        private Ds3InjectionNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private Ds3InjectionNotifyUpdateEventHandlerShim(Ds3InjectionNotifyUpdateEventHandler target)
        {
            // Adding to the null field makes the field equal to target; a null target therefore
            // leaves it null, and OnNotifyUpdate then throws NullReferenceException when it reads
            // Target.
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, Ds3InjectionEventArgs e)
        {
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // This call is queued on the target's thread and does not wait for the handler.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    return;
                }
                else
                {
                    // Both synchronous paths let handler exceptions propagate to whoever raised
                    // the notification.
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static Ds3InjectionNotifyUpdateEventHandler CreateEventHandler(Ds3InjectionNotifyUpdateEventHandler target)
        {
            // The shim is reachable only through the returned proxy, which keeps it alive for as
            // long as the proxy is referenced.
            Ds3InjectionNotifyUpdateEventHandlerShim shim = new Ds3InjectionNotifyUpdateEventHandlerShim(target);
            Ds3InjectionNotifyUpdateEventHandler proxy = new Ds3InjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
