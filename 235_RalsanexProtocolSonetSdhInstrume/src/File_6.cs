/*
 * Wraps a COM receive-side external timing statistic object, exposing Frequency, NominalFrequency
 * and FrequencyOffset as long values passed through Utility.ConvertComCurrencyToInt64, and alarms
 * as new managed Alarm wrappers. Each value also has an explicit IExternalTimingStatisticRx member
 * typed object that returns the public long property, so callers going through the interface get a
 * boxed long. An update notification from the base class produces an empty event-args object for
 * OnBaseNotifyUpdate, and that args type throws NotSupportedException from each member. The shim
 * class posts a handler's call through BeginInvoke when the handler's target needs it.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// This class retreives external timing signals form the test instrument.
    /// </summary>
    [Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
    public class ExternalTimingStatisticRx : BaseObject, IExternalTimingStatisticRx
    {
        readonly IExternalTimingStatisticRx comObject;

        internal ExternalTimingStatisticRx(IExternalTimingStatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new ExternalTimingStatisticRxEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }


        /// <summary>
        /// Interface callers get the long from FrequencyOffset boxed as object, and the conversion
        /// runs on each read.
        /// </summary>
        object IExternalTimingStatisticRx.FrequencyOffset
        {
            get { return (FrequencyOffset); }
        }

        public long FrequencyOffset
        {
            get
            {
                // Reads the COM value anew on each access and passes it through
                // Utility.ConvertComCurrencyToInt64, so nothing is cached.
                return (Utility.ConvertComCurrencyToInt64(comObject.FrequencyOffset));
            }
        }

        /// <param name="alarmType">Enumeration of alarm types for external timing interface alarms.</param>
        /// <returns>Reference to an interface of a Alarm based object.</returns>
        public ComAlarm GetAlarm(EExternalTimingAlarmTypeRx alarmType)
        {
            // The alarm type enum here is the Rx variant, distinct from the one used by
            // ExternalTimingStatisticTx.
            return (new Alarm(comObject.GetAlarm(alarmType)) as ComAlarm);
        }

        object IExternalTimingStatisticRx.NominalFrequency
        {
            get { return (NominalFrequency); }
        }

        public long NominalFrequency
        {
            get
            {
                return (Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency));
            }
        }

        object IExternalTimingStatisticRx.Frequency
        {
            get { return (Frequency); }
        }

        public long Frequency
        {
            get
            {
                return (Utility.ConvertComCurrencyToInt64(comObject.Frequency));
            }
        }
    }

    [Serializable]
    public class ExternalTimingStatisticRxEventArgs : BaseObjectEventArgs, IExternalTimingStatisticRx
    {
        public ExternalTimingStatisticRxEventArgs()
        {
        }

        object IExternalTimingStatisticRx.FrequencyOffset
        {
            // This explicit getter calls the throwing FrequencyOffset below, so reading it through
            // the interface also throws NotSupportedException.
            get { return (FrequencyOffset); }
        }

        public long FrequencyOffset
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        public ComAlarm GetAlarm(EExternalTimingAlarmTypeRx alarmType)
        {
            throw new NotSupportedException();
        }

        object IExternalTimingStatisticRx.NominalFrequency
        {
            get { return (NominalFrequency); }
        }

        public long NominalFrequency
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        object IExternalTimingStatisticRx.Frequency
        {
            get { return (Frequency); }
        }

        public long Frequency
        {
            get
            {
                throw new NotSupportedException();
            }
        }
    }

    public sealed class ExternalTimingStatisticRxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        ExternalTimingStatisticRxNotifyUpdateEventHandler notifyUpdate;

        private ExternalTimingStatisticRxNotifyUpdateEventHandlerShim(ExternalTimingStatisticRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalTimingStatisticRxEventArgs e)
        {
            // Decides on each call whether the handler must be marshaled to the thread that owns
            // its target.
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

        /// <summary>
        /// Each call builds a new shim. To unsubscribe, keep the returned delegate, because a
        /// second call gives a delegate with a different target that does not compare equal.
        /// </summary>
        public static ExternalTimingStatisticRxNotifyUpdateEventHandler CreateEventHandler(ExternalTimingStatisticRxNotifyUpdateEventHandler target)
        {
            var handler = new ExternalTimingStatisticRxNotifyUpdateEventHandlerShim(target);
            return new ExternalTimingStatisticRxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }


}
