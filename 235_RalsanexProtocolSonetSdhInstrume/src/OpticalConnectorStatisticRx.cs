/*
 * Reports receive-side optical connector readings, namely alarms, input status, power level and
 * several frequency values, by querying the wrapped COM object on every access. The COM interface
 * returns the frequency values as object. This class converts each one to long through
 * Utility.ConvertComCurrencyToInt64 and exposes the result as a public property, while the
 * explicit interface members box that same long back into an object. The event-args type has the
 * same shape, but its members throw. The shim routes the update event to the subscriber's thread.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region OpticalConnectorStatisticRx

    [Recordable(false)]
    public class OpticalConnectorStatisticRx : BaseObject, IOpticalConnectorStatisticRx
    {
        private readonly IOpticalConnectorStatisticRx comObject;      // The underlying COM object

        #region Constructors

        internal OpticalConnectorStatisticRx(IOpticalConnectorStatisticRx comObject)
            : base(comObject)
        {
            // The same reference is also held by BaseObject; this field keeps it typed for the
            // statistics members.
            this.comObject = comObject;
        }

        #endregion

        //
        // Notification
        //
        #region Notification

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            OpticalConnectorStatisticRxEventArgs e = new OpticalConnectorStatisticRxEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IOpticalConnectorStatisticRx Methods

        [Recordable(false)]
        public ComAlarm GetAlarm(EOpticalConnAlarmTypeRx alarmType)
        {
            // Each call fetches the alarm state for alarmType from the COM object and wraps it in
            // a new Alarm.
            return new Alarm(comObject.GetAlarm(alarmType));
        }

        #endregion

        #region IOpticalConnectorStatisticRx Members

        /// <summary>
        /// Interface callers get the converted long boxed as object, not the raw COM value, so both
        /// ways of reading agree.
        /// </summary>
        object IOpticalConnectorStatisticRx.Frequency
        {
            get { return Frequency; }
        }
        
        public long Frequency
        {
            // The value is read and converted on each access and nothing is cached, so two reads
            // can differ.
            get { return Utility.ConvertComCurrencyToInt64(comObject.Frequency); }
        }

        object IOpticalConnectorStatisticRx.FrequencyNegativeOffset
        {
            get { return FrequencyNegativeOffset; }
        }

        public long FrequencyNegativeOffset
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyNegativeOffset); }
        }
        
        object IOpticalConnectorStatisticRx.FrequencyPositiveOffset
        {
            get { return FrequencyPositiveOffset; }
        }
        
        public long FrequencyPositiveOffset
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyPositiveOffset); }
        }
        
        /// <summary>
        /// Passed through without conversion, as PowerLevel is, unlike the frequency values.
        /// </summary>
        public bool InputStatus
        {
            get { return comObject.InputStatus; }
        }
        
        object IOpticalConnectorStatisticRx.NominalFrequency
        {
            get { return NominalFrequency; }
        }
        
        public long NominalFrequency
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency); }
        }
        
        object IOpticalConnectorStatisticRx.FrequencyOffset
        {
            get { return FrequencyOffset; }
        }
        
        public long FrequencyOffset
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.FrequencyOffset); }
        }
        
        public double PowerLevel
        {
            get { return comObject.PowerLevel; }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Mirrors the wrapper's two-level shape so it satisfies the same interface; the explicit
    /// members forward to the public ones, so they throw NotSupportedException as well.
    /// </summary>
    [Serializable]
    public class OpticalConnectorStatisticRxEventArgs : BaseObjectEventArgs, IOpticalConnectorStatisticRx
    {
        #region Constructors

        public OpticalConnectorStatisticRxEventArgs() { }

        #endregion

        #region IOpticalConnectorStatisticRx Members

        public ComAlarm GetAlarm(EOpticalConnAlarmTypeRx alarmType)
        {
            throw new NotSupportedException();
        }

        object IOpticalConnectorStatisticRx.Frequency
        {
            get { return Frequency; }
        }
        public long Frequency
        {
            get { throw new NotSupportedException(); }
        }

        object IOpticalConnectorStatisticRx.FrequencyNegativeOffset
        {
            get { return FrequencyNegativeOffset; }
        }

        public long FrequencyNegativeOffset
        {
            get { throw new NotSupportedException(); }
        }

        object IOpticalConnectorStatisticRx.FrequencyPositiveOffset
        {
            get { return FrequencyPositiveOffset; }
        }
        public long FrequencyPositiveOffset
        {
            get { throw new NotSupportedException(); }
        }

        public bool InputStatus
        {
            get { throw new NotSupportedException(); }
        }

        object IOpticalConnectorStatisticRx.NominalFrequency
        {
            get { return NominalFrequency; }
        }
        public long NominalFrequency
        {
            get { throw new NotSupportedException(); }
        }

        object IOpticalConnectorStatisticRx.FrequencyOffset
        {
            get { return FrequencyOffset; }
        }
        public long FrequencyOffset
        {
            get { throw new NotSupportedException(); }
        }

        public double PowerLevel
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }

    #region OpticalConnectorStatisticRxNotifyUpdateEventHandlerShim

    /// <summary>
    /// Deriving from MarshalByRefObject makes callers in another remoting context reach this shim
    /// by proxy.
    /// </summary>
    public sealed class OpticalConnectorStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private OpticalConnectorStatisticRxNotifyUpdateEventHandler notifyUpdate;

        private OpticalConnectorStatisticRxNotifyUpdateEventHandlerShim(OpticalConnectorStatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, OpticalConnectorStatisticRxEventArgs e)
        {
            // When the handler's owner reports InvokeRequired, BeginInvoke queues the call to that
            // owner's thread and returns without waiting for it; otherwise, including static
            // handlers with a null Target, the call runs inline.
            System.ComponentModel.ISynchronizeInvoke syncInvoker = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;

            if (syncInvoker != null && syncInvoker.InvokeRequired)
            {
                syncInvoker.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// The private constructor makes this the only way to build a shim; the returned delegate
        /// targets the shim's OnNotifyUpdate, and that reference keeps the shim alive.
        /// </summary>
        public static OpticalConnectorStatisticRxNotifyUpdateEventHandler
            CreateEventHandler(OpticalConnectorStatisticRxNotifyUpdateEventHandler target)
        {
            OpticalConnectorStatisticRxNotifyUpdateEventHandlerShim source
                = new OpticalConnectorStatisticRxNotifyUpdateEventHandlerShim(target);

            return new OpticalConnectorStatisticRxNotifyUpdateEventHandler(source.OnNotifyUpdate);
        }
    }
    #endregion
}
