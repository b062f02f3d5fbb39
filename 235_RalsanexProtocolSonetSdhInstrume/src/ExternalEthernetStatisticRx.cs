/*
 * Wraps a COM receive-side Ethernet statistic object and exposes alarm lookup by alarm type. The
 * whole class is marked Recordable(false). Update notifications flow from the base class through
 * OnNotifyUpdate, which raises empty args. The shim forwards each raised call to the subscriber,
 * either directly or through BeginInvoke when the subscriber is an ISynchronizeInvoke that is on
 * another thread.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Here the attribute sits on the class itself, not on individual query methods as in the
    /// timing configuration wrappers.
    /// </summary>
    [Recordable(false)]
    public class ExternalEthernetStatisticRx : BaseObject, Interop.IExternalEthernetStatisticRx
    {
        private readonly Interop.IExternalEthernetStatisticRx comObject;

        internal ExternalEthernetStatisticRx(Interop.IExternalEthernetStatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalEthernetStatisticRxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        /// <summary>
        /// Each call queries the COM object again and wraps the result in a new managed Alarm.
        /// Nothing is cached, so two calls with the same alarm type return two separate wrapper
        /// objects.
        /// </summary>
        public Interop.ComAlarm GetAlarm(Interop.EExternalEthernetAlarmTypeRx alarmType)
        {
            return new Alarm(comObject.GetAlarm(alarmType));
        }
    }

    #region ExternalEthernetStatisticRxEventHandlerShim

    [Serializable]
    public class ExternalEthernetStatisticRxEventArgs : BaseObjectEventArgs, Interop.IExternalEthernetStatisticRx
    {
        public ExternalEthernetStatisticRxEventArgs()
        {}

        /// <summary>
        /// Like every member of these args, this throws NotImplementedException, so alarm state
        /// must be read from the statistic object itself.
        /// </summary>
        public Interop.ComAlarm GetAlarm(Interop.EExternalEthernetAlarmTypeRx alarmType)
        {
            throw new NotImplementedException();
        }
    }

    public sealed class ExternalEthernetStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalEthernetStatisticRxNotifyUpdateEventHandler notifyUpdate;

        private ExternalEthernetStatisticRxNotifyUpdateEventHandlerShim(ExternalEthernetStatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalEthernetStatisticRxEventArgs e)
        {
            var syncTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (syncTarget != null && syncTarget.InvokeRequired)
            {
                syncTarget.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static ExternalEthernetStatisticRxNotifyUpdateEventHandler CreateEventHandler(ExternalEthernetStatisticRxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalEthernetStatisticRxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
