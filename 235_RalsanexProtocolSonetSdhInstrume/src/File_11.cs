/*
 * Wraps a COM transmit-side external timing statistic object so managed callers can read its
 * alarms, each returned as a new managed Alarm. When the base class reports an update, an
 * event-args object with no data is built and passed to OnBaseNotifyUpdate. That event-args type
 * implements the same interface but throws NotSupportedException from GetAlarm. CreateEventHandler
 * wraps a subscriber's handler in a shim that moves the call to the subscriber's thread when the
 * handler's target requires it.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
    public class ExternalTimingStatisticTx : BaseObject, IExternalTimingStatisticTx
    {
        /// <summary>
        /// Held here as well as given to the base, so GetAlarm can call the typed interface.
        /// </summary>
        readonly IExternalTimingStatisticTx comObject;

        internal ExternalTimingStatisticTx(IExternalTimingStatisticTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new ExternalTimingStatisticTxEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }

        /// <param name="alarmType">Enumeration of alarm types for external timing interface alarms.</param>
        /// <returns>Reference to an interface of a Alarm based object.</returns>
        public ComAlarm GetAlarm(EExternalTimingAlarmTypeTx alarmType)
        {
            // A new Alarm wrapper is made on each call, so repeated calls for one alarmType give
            // distinct objects.
            return (new Alarm(comObject.GetAlarm(alarmType)) as ComAlarm);
        }
    }

    [Serializable]
    public class ExternalTimingStatisticTxEventArgs : BaseObjectEventArgs, IExternalTimingStatisticTx
    {
        public ExternalTimingStatisticTxEventArgs()
        {
        }
        public ComAlarm GetAlarm(EExternalTimingAlarmTypeTx alarmType)
        {
            throw new NotSupportedException();
        }
    }

    public sealed class ExternalTimingStatisticTxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        ExternalTimingStatisticTxNotifyUpdateEventHandler notifyUpdate;

        private ExternalTimingStatisticTxNotifyUpdateEventHandlerShim(ExternalTimingStatisticTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalTimingStatisticTxEventArgs e)
        {
            var control = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if ((control != null) && control.InvokeRequired)
            {
                // BeginInvoke queues the handler on the owner's thread and returns at once, so the
                // handler may run after this method has returned.
                control.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static ExternalTimingStatisticTxNotifyUpdateEventHandler CreateEventHandler(ExternalTimingStatisticTxNotifyUpdateEventHandler target)
        {
            var handler = new ExternalTimingStatisticTxNotifyUpdateEventHandlerShim(target);
            return new ExternalTimingStatisticTxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }
}
