// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Delivers Ds3StatisticRxEventArgs notifications to one handler on the thread its target
    /// requires; the MarshalByRefObject base means the shim travels by reference across AppDomain
    /// boundaries.
    /// </summary>
    public sealed class Ds3StatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        private Ds3StatisticRxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private Ds3StatisticRxNotifyUpdateEventHandlerShim(Ds3StatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, Ds3StatisticRxEventArgs e)
        {
            // Target is the object the handler method belongs to, for example a Windows Forms
            // control; a null Target from a static method skips the marshaling check.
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
                    // No thread switch is needed, so the handler runs synchronously and its
                    // exceptions reach the raiser.
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        public static Ds3StatisticRxNotifyUpdateEventHandler CreateEventHandler(Ds3StatisticRxNotifyUpdateEventHandler target)
        {
            // The constructor is private; callers subscribe the returned proxy so that
            // notifications pass through OnNotifyUpdate.
            Ds3StatisticRxNotifyUpdateEventHandlerShim shim = new Ds3StatisticRxNotifyUpdateEventHandlerShim(target);
            Ds3StatisticRxNotifyUpdateEventHandler proxy = new Ds3StatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
