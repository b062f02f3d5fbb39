/*
 * Exposes a test timer injection COM object through a BaseObject wrapper. Two factories fetch it
 * from a factory provider, either the default instance or one for a test number. Each result then
 * goes through WrapBaseObjectInEventProxy, so a remote instance comes back as an event proxy.
 * Members forward to a typed reference to the same COM object the base class holds. Start and stop
 * times are converted between DateTime and the COM currency representation by Utility.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestTimer.Instrument
{
    public class TestTimerInjection : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.ITestTimerInjection
    {
        /// <summary>
        /// The same COM object the base class holds, typed for the timer members.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.Interop.ITestTimerInjection comObject;

        internal TestTimerInjection(Ralsanex.Protocol.Instrument.Interop.ITestTimerInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// The cast happens before the base constructor runs, so an object of the wrong type throws
        /// InvalidCastException there.
        /// </summary>
        internal TestTimerInjection(object comObject)
            : base(((Ralsanex.Protocol.Instrument.Interop.ITestTimerInjection)comObject))
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.ITestTimerInjection)comObject;
        }

        /// <summary>
        /// If the factory returns null or another type, the as-cast gives null and null is
        /// returned.
        /// </summary>
        public static TestTimerInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
        {    
            TestTimerInjection testTimerInjectionDotNet = factoryProvider.InterfaceFactory.GetTestTimerInjection() as TestTimerInjection;
            return WrapBaseObjectInEventProxy<TestTimerInjection>(
                testTimerInjectionDotNet, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Selects the timer for a given test number; a null factory Instrument makes the wrapping
        /// step throw.
        /// </summary>
        public static TestTimerInjection GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            TestTimerInjection testTimerInjectionDotNet = factoryProvider.InterfaceFactory.GetTestTimerInjection(testNumber) as TestTimerInjection;
            return WrapBaseObjectInEventProxy<TestTimerInjection>(
                testTimerInjectionDotNet, factoryProvider.InterfaceFactory.Instrument);
        }

        public bool StartTimeStatus
        {
            get
            {
                return comObject.StartTimeStatus;
            }
            set
            {
                comObject.StartTimeStatus = value;
            }
        }

        public bool StopTimeStatus
        {
            get
            {
                return comObject.StopTimeStatus;
            }
            set
            {
                comObject.StopTimeStatus = value;
            }
        }

        public bool DurationStatus
        {
            get
            {
                return comObject.DurationStatus;
            }
            set
            {
                comObject.DurationStatus = value;
            }
        }

        /// <summary>
        /// The getter converts the COM value to a DateTime. The setter unboxes value as DateTime,
        /// so any other type throws InvalidCastException and null throws NullReferenceException.
        /// </summary>
        public object StartTime
        {
            get
            {
                return Utility.ConvertComCurrencyToDateTime(comObject.StartTime);
            }
            set
            {
                comObject.StartTime = Utility.ConvertDateTimeToComCurrency((DateTime)value);
            }
        }

        /// <summary>
        /// Same conversions as StartTime, applied to the stop time.
        /// </summary>
        public object StopTime
        {
            get
            {
                return Utility.ConvertComCurrencyToDateTime(comObject.StopTime);
            }
            set
            {
                comObject.StopTime = Utility.ConvertDateTimeToComCurrency((DateTime)value);
            }
        }

        public int Duration
        {
            get
            {
                return comObject.Duration;
            }
            set
            {
                comObject.Duration = value;
            }
        }

        public ETestTimerDurationType DurationType
        {
            get
            {
                return comObject.DurationType;
            }
            set
            {
                comObject.DurationType = value;
            }
        }

        /// <summary>
        /// The start, enable and disable calls go straight to the COM object with no checks on this
        /// side.
        /// </summary>
        public void TimerStart()
        {
            comObject.TimerStart();
        }

        public void EnableTimer()
        {
            comObject.EnableTimer();
        }

        public void DisableTimer()
        {
            comObject.DisableTimer();
        }

    }

}
