/*
 * Reads test-run statistics from a COM object: the test state, running time, start time and alarms
 * by type. The raw COM time values go through Utility converters on every read, into TimeSpan and
 * DateTime. The explicit ITestStatistic members return those converted values boxed as object, so
 * interface callers get the same results as typed callers.
 */
using System;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [RecordableAttribute(false)]
    public class TestStatistic : BaseObject, ITestStatistic
    {
        /// <summary>
        /// Typed reference to the COM statistics object that is also given to the base.
        /// </summary>
        private readonly ITestStatistic comObject;

        internal TestStatistic(ITestStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Listeners get a new TestStatisticEventArgs that carries none of the data in
        /// updatedObjectXml.
        /// </summary>
        [RecordableAttribute(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            TestStatisticEventArgs e = new TestStatisticEventArgs();

            OnBaseNotifyUpdate(e);
        }

        public Interop.ETestState TestState
        {
            get
            {
                return this.comObject.TestState;
            }
        }

        object ITestStatistic.RunningTimer
        {
            get
            {
                return this.RunningTimer;
            }
        }

        /// <summary>
        /// Recomputed from the COM object on each read; nothing is cached.
        /// </summary>
        public TimeSpan RunningTimer
        {
            get
            {
                return Utility.ConvertComCurrencyToTimeSpan(
                    this.comObject.RunningTimer);
            }
        }

        object ITestStatistic.StartTime
        {
            get
            {
                return this.StartTime;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return Utility.ConvertComCurrencyToDateTime(
                    this.comObject.StartTime);
            }
        }

        /// <summary>
        /// Returns the COM alarm object as it comes, without a managed wrapper.
        /// </summary>
        public Interop.ComAlarm GetAlarm(Interop.ETestAlarms alarmType)
        {
            return this.comObject.GetAlarm(alarmType);
        }
    }
}
