/*
 * Payload sent with TestStatistic notify updates. Its members throw NotImplementedException, so a
 * handler learns that statistics changed but cannot read them from this object.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class TestStatisticEventArgs :
        BaseObjectEventArgs, ITestStatistic
    {
        /// <summary>
        /// Takes no arguments and stores no state.
        /// </summary>
        public TestStatisticEventArgs()
        { }

        public ETestState TestState
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Boxes the value of the typed RunningTimer. Because that getter throws, this explicit
        /// member throws too.
        /// </summary>
        object ITestStatistic.RunningTimer
        {
            get
            {
                return this.RunningTimer;
            }
        }
        public TimeSpan RunningTimer
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads the typed StartTime, so it throws the same NotImplementedException.
        /// </summary>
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
                throw new NotImplementedException();
            }
        }

        public Interop.ComAlarm GetAlarm(Interop.ETestAlarms alarmType)
        {
            throw new NotImplementedException();
        }
    }
}
