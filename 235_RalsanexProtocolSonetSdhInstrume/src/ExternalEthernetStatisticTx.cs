/*
 * Wraps a COM transmit-side Ethernet statistic object and exposes alarm lookup by transmit alarm
 * type. The whole class is marked Recordable(false). The base class calls OnNotifyUpdate, which
 * raises empty serializable args. The shim then delivers that call to a subscriber's handler,
 * marshaling it to the subscriber's thread when required.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Recordable(false)]
    public class ExternalEthernetStatisticTx : BaseObject, Interop.IExternalEthernetStatisticTx
    {
        private readonly Interop.IExternalEthernetStatisticTx comObject;

        internal ExternalEthernetStatisticTx(Interop.IExternalEthernetStatisticTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalEthernetStatisticTxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        public Interop.ComAlarm GetAlarm(Interop.EExternalEthernetAlarmTypeTx alarmType)
        {
            // Alarm types are the transmit-side enum, so receive-side alarm values cannot be
            // passed here. The COM result is wrapped in a new managed Alarm on every call.
            return new Alarm(comObject.GetAlarm(alarmType));
        }
    }

    #region ExternalEthernetStatisticTxEventHandlerShim

    [Serializable]
    public class ExternalEthernetStatisticTxEventArgs : BaseObjectEventArgs, Interop.IExternalEthernetStatisticTx
    {
        public ExternalEthernetStatisticTxEventArgs()
        {}

        public Interop.ComAlarm GetAlarm(Interop.EExternalEthernetAlarmTypeTx alarmType)
        {
            throw new NotImplementedException();
        }
    }

    public sealed class ExternalEthernetStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalEthernetStatisticTxNotifyUpdateEventHandler notifyUpdate;

        private ExternalEthernetStatisticTxNotifyUpdateEventHandlerShim(ExternalEthernetStatisticTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalEthernetStatisticTxEventArgs e)
        {
            // Target belongs to the delegate's method. For a static handler it is null, so the
            // cast yields null and the handler runs synchronously on the calling thread.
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

        /// <summary>
        /// Callers subscribe the delegate returned here instead of their own handler, which routes
        /// every notification through OnNotifyUpdate's thread check.
        /// </summary>
        public static ExternalEthernetStatisticTxNotifyUpdateEventHandler CreateEventHandler(ExternalEthernetStatisticTxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalEthernetStatisticTxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
