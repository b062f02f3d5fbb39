/*
 * Wraps a COM fault monitoring statistic object and exposes its alarms as new managed Alarm
 * wrappers. When the base class signals an update, OnNotifyUpdate builds a
 * FaultMonitoringStatisticEventArgs that holds no values and passes it on through
 * OnBaseNotifyUpdate. The event-args class meets the same interface only in form, since its
 * GetAlarm throws NotSupportedException. FaultMonitoringStatisticNotifyUpdateEventHandlerShim sits
 * between the event and a subscriber's handler and decides on each call whether to marshal that
 * call to another thread.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// This class provides the fault monitoring statistics between the
    /// instrument fault monitor and instrument.
    /// </summary>
    [Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
    public class FaultMonitoringStatistic : BaseObject, IFaultMonitoringStatistic
    {
        readonly IFaultMonitoringStatistic comObject;

        internal FaultMonitoringStatistic(IFaultMonitoringStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        [Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new FaultMonitoringStatisticEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }

        /// <summary> 
        /// Provides access to the fault monitoring alarms.
        /// </summary>
        /// <param name="alarmType">Enumeration of fault monitoring alarm types.</param>
        /// <returns>Reference to an interface of a Alarm based object.</returns>
        [Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
        public ComAlarm GetAlarm(EFaultMonitoringAlarmType alarmType)
        {
            return (new Alarm(comObject.GetAlarm(alarmType)) as ComAlarm);
        }
    }

    [Serializable]
    public class FaultMonitoringStatisticEventArgs : BaseObjectEventArgs, IFaultMonitoringStatistic
    {
        public FaultMonitoringStatisticEventArgs()
        {
        }
        public ComAlarm GetAlarm(EFaultMonitoringAlarmType alarmType)
        {
            // Handlers that call GetAlarm on the event args get this exception, so alarms have to
            // be read from a FaultMonitoringStatistic instance instead.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Derives from MarshalByRefObject, so across application domains the shim is reached through a
    /// proxy rather than being copied.
    /// </summary>
    public sealed class FaultMonitoringStatisticNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        FaultMonitoringStatisticNotifyUpdateEventHandler notifyUpdate;

        private FaultMonitoringStatisticNotifyUpdateEventHandlerShim(FaultMonitoringStatisticNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, FaultMonitoringStatisticEventArgs e)
        {
            // When the wrapped handler is bound to an object implementing ISynchronizeInvoke, such
            // as a Windows Forms control, and InvokeRequired is true, the call is posted. A static
            // handler has a null Target and always takes the direct path.
            var control = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if ((control != null) && control.InvokeRequired)
            {
                control.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static FaultMonitoringStatisticNotifyUpdateEventHandler CreateEventHandler(FaultMonitoringStatisticNotifyUpdateEventHandler target)
        {
            var handler = new FaultMonitoringStatisticNotifyUpdateEventHandlerShim(target);
            return new FaultMonitoringStatisticNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }
}
