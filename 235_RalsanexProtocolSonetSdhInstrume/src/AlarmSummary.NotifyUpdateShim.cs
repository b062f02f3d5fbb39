/*
 * Wraps an alarm summary update handler in a MarshalByRefObject, so callers in other application
 * domains reach it by reference. Each call is delivered on the handler's own thread when its
 * target requires that.
 */
using System;
using System.ComponentModel;

#region AlarmSummary
namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {

    #region AlarmSummaryNotifyUpdateShim
    public sealed class AlarmSummaryNotifyUpdateEventHandlerShim : MarshalByRefObject {
        AlarmSummaryNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// The constructor is private, so shims come only from CreateEventHandler.
        /// </summary>
        AlarmSummaryNotifyUpdateEventHandlerShim(AlarmSummaryNotifyUpdateEventHandler target) {
            notifyUpdate += target;
        }

        #region Event Methods
        /// <summary>
        /// BeginInvoke queues the call on the target's thread and does not wait for it. A static
        /// handler has a null Target, so it is called directly on the current thread.
        /// </summary>
        public void OnNotifyUpdate(object sender, AlarmSummaryEventArgs e) {
            ISynchronizeInvoke invokedObject = notifyUpdate.Target as ISynchronizeInvoke;
            if ((invokedObject != null) && invokedObject.InvokeRequired) {
                invokedObject.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else {
                notifyUpdate(sender, e);
            }
        }
        #endregion

        #region Methods
        static public AlarmSummaryNotifyUpdateEventHandler CreateEventHandler(AlarmSummaryNotifyUpdateEventHandler target) {
            AlarmSummaryNotifyUpdateEventHandlerShim targetShim = new AlarmSummaryNotifyUpdateEventHandlerShim(target);
            return new AlarmSummaryNotifyUpdateEventHandler(targetShim.OnNotifyUpdate);
        }
        #endregion
    }
    #endregion

}
#endregion
