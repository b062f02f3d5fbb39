// *** This code is auto-generated. Do not change the file! ***

using System;
using System.ComponentModel;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Wraps one handler so that notifications raised on another thread reach it on its target's
    /// own thread; being a MarshalByRefObject, the shim is passed by reference across AppDomain
    /// boundaries, so calls on the proxy come back to this instance.
    /// </summary>
    public sealed class Ds1StatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        #region Variables
        private Ds1StatisticRxNotifyUpdateEventHandler notifyUpdate;
        #endregion


        #region Construction
        private Ds1StatisticRxNotifyUpdateEventHandlerShim(Ds1StatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }
        #endregion

        #region Delegates
        public void OnNotifyUpdate(System.Object sender, Ds1StatisticRxEventArgs e)
        {
            ISynchronizeInvoke synchInvoke = notifyUpdate.Target as ISynchronizeInvoke;
            if (synchInvoke != null)
            {
                if (synchInvoke.InvokeRequired)
                {
                    // The target's own ISynchronizeInvoke.BeginInvoke runs the handler on the
                    // target's thread and returns at once, so the raiser does not wait for it.
                    synchInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
                    return;
                }
                else
                {
                    // The target is already on its own thread, so the handler runs synchronously
                    // and any exception it throws reaches the raiser.
                    notifyUpdate.Invoke(sender, e);
                    return;
                }
            }
            // Static handlers, or targets without ISynchronizeInvoke, run directly on the raising
            // thread.
            notifyUpdate.Invoke(sender, e);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The constructor is private, so this is the only way to build a shim; subscribe the
        /// returned proxy instead of the target.
        /// </summary>
        public static Ds1StatisticRxNotifyUpdateEventHandler CreateEventHandler(Ds1StatisticRxNotifyUpdateEventHandler target)
        {
            Ds1StatisticRxNotifyUpdateEventHandlerShim shim = new Ds1StatisticRxNotifyUpdateEventHandlerShim(target);
            Ds1StatisticRxNotifyUpdateEventHandler proxy = new Ds1StatisticRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
            return proxy;
        }
        #endregion
    }
}
