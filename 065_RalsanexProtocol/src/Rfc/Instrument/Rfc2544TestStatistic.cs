/*
 * Managed wrappers expose RFC 2544 test statistics read from an instrument COM object. Each
 * wrapper keeps the COM interface it was built from and forwards every property read to it, while
 * the base BaseObject receives the same object through its own interface type. The raw COM-typed
 * StartTime and ElapsedTime are reachable only through explicit interface implementations, and the
 * public versions convert them to DateTime and TimeSpan. The latency subclass gets its instance
 * from the interface factory and hands it to WrapBaseObjectInEventProxy together with the
 * factory's instrument.
 */
using System;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    using Instrument = Ralsanex.Protocol.Instrument;

    public class Rfc2544TestStatistic : Design.Instrument.BaseObject, Instrument.Interop.IRFC2544TestStatistic
    {
        private readonly Instrument.Interop.IRFC2544TestStatistic comObject;

        /// <summary>
        /// Casts the untyped object twice, once to IBaseObject for the base and once to the
        /// statistic interface for this field; if the object lacks either interface, the cast
        /// throws InvalidCastException.
        /// </summary>
        internal Rfc2544TestStatistic(object comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = (Instrument.Interop.IRFC2544TestStatistic)comObject;
        }

        internal Rfc2544TestStatistic(Instrument.Interop.IRFC2544TestStatistic comObject) : base((Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        public Instrument.Interop.ERFC2544TestState TestState
        {
            get { return comObject.TestState; }
        }

        public Double MinimumTestTime
        {
            get { return comObject.MinimumTestTime; }
        }

        public Instrument.Interop.ERFC2544StatusMessage StatusMessage
        {
            get { return comObject.StatusMessage; }
        }

        public Int32 CurrentTrial
        {
            get { return comObject.CurrentTrial; }
        }

        public Int32 CurrentFrameIdx
        {
            get { return comObject.CurrentFrameIdx; }
        }

        object Instrument.Interop.IRFC2544TestStatistic.StartTime
        {
            get { return comObject.StartTime; }
        }

        /// <summary>
        /// Converts the raw value of the interop StartTime with the shared utility, so callers get
        /// a DateTime instead of an object.
        /// </summary>
        public DateTime StartTime
        {
            get { return Design.Instrument.Utility.ConvertComCurrencyToDateTime(comObject.StartTime); }
        }

        Int32 Instrument.Interop.IRFC2544TestStatistic.ElapsedTime
        {
            get { return comObject.ElapsedTime; }
        }

        /// <summary>
        /// The COM value is a whole number of seconds; 90, for example, becomes a TimeSpan of 1
        /// minute 30 seconds.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return TimeSpan.FromSeconds(comObject.ElapsedTime); }
        }
    }

    public class Rfc2544LatencyTestStatistic : Rfc2544TestStatistic, Instrument.Interop.IRFC2544LatencyTestStatistic
    {
        private readonly Instrument.Interop.IRFC2544LatencyTestStatistic comObject;

        internal Rfc2544LatencyTestStatistic(object comObject) : base(comObject)
        {
            this.comObject = (Instrument.Interop.IRFC2544LatencyTestStatistic)comObject;
        }

        internal Rfc2544LatencyTestStatistic(Instrument.Interop.IRFC2544LatencyTestStatistic comObject) : base((Instrument.Interop.IRFC2544TestStatistic)comObject)
        {
            this.comObject = comObject;
        }

        public static Rfc2544LatencyTestStatistic GetInstance(Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns something other than this class,
            // and that null is what gets passed to the proxy wrapper.
            var rfc2544LatencyTestStatistic = factoryProvider.InterfaceFactory.GetRfc2544LatencyTestStatistic() as Rfc2544LatencyTestStatistic;

            return WrapBaseObjectInEventProxy<Rfc2544LatencyTestStatistic>(rfc2544LatencyTestStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Implements the latency interface's members against the latency-typed field; the public
        /// DateTime and TimeSpan versions are inherited from the base class.
        /// </summary>
        object Instrument.Interop.IRFC2544LatencyTestStatistic.StartTime
        {
            get { return comObject.StartTime; }
        }

        Int32 Instrument.Interop.IRFC2544LatencyTestStatistic.ElapsedTime
        {
            get { return comObject.ElapsedTime; }
        }
    }
}
