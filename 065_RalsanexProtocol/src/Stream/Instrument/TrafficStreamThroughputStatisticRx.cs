/*
 * Wraps a COM traffic stream throughput statistic and forwards the utilization and bandwidth reads
 * to it. The three GetInstance overloads choose the factory call by their arguments: port and
 * stream, stream only, or port and service. The last one goes through the SAT variant of the
 * factory method. Each result is wrapped in an event proxy bound to the factory's instrument.
 * FrameCount is the one member that is converted, from the COM currency value to a long.
 */
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class TrafficStreamThroughputStatisticRx : BaseObject
               , Interop.ITrafficStreamThroughputStatisticRx
    {
        private readonly Interop.ITrafficStreamThroughputStatisticRx comObject;

        internal TrafficStreamThroughputStatisticRx(object comObject)
            : base((Interop.ITrafficStreamThroughputStatisticRx)comObject)
        {
            // Casting once here keeps the forwarding calls typed; the cast throws
            // InvalidCastException for an object that lacks the interface.
            this.comObject = (Interop.ITrafficStreamThroughputStatisticRx)comObject;
        }

        internal TrafficStreamThroughputStatisticRx(TrafficStreamThroughputStatisticRx comObject)
            : base(comObject)
        {
            // This overload takes another wrapper. Since that wrapper implements the interface
            // itself, every call goes through it rather than directly to a COM object.
            this.comObject = comObject;
        }

        public static TrafficStreamThroughputStatisticRx GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A result that is not this wrapper type becomes null through "as".
            var unwrappedObject = factoryProvider.InterfaceFactory.GetTrafficStreamThroughputStatisticRx(portNumber, streamNumber) as TrafficStreamThroughputStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamThroughputStatisticRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThroughputStatisticRx GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Stream-only lookup, with no port filter.
            var unwrappedObject = factoryProvider.InterfaceFactory.GetTrafficStreamThroughputStatisticRx(streamNumber) as TrafficStreamThroughputStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamThroughputStatisticRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThroughputStatisticRx GetInstance(FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The service number selects a SAT stream, so this overload calls
            // GetSatTrafficStreamThroughputStatisticRx.
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSatTrafficStreamThroughputStatisticRx(portNumber, serviceNumber) as TrafficStreamThroughputStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamThroughputStatisticRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region ITrafficStreamThroughputStatisticRx Members

        public double MaximumUtilization
        {
            get { return comObject.MaximumUtilization; }
        }

        public double MinimumUtilization
        {
            get { return comObject.MinimumUtilization; }
        }

        public double CurrentUtilization
        {
            get { return comObject.CurrentUtilization; }
        }

        public double AverageUtilization
        {
            get { return comObject.AverageUtilization; }
        }

        public double MaximumBandwidth
        {
            get { return comObject.MaximumBandwidth; }
        }

        public double MinimumBandwidth
        {
            get { return comObject.MinimumBandwidth; }
        }

        public double CurrentBandwidth
        {
            get { return comObject.CurrentBandwidth; }
        }

        public double AverageBandwidth
        {
            get { return comObject.AverageBandwidth; }
        }

        public double AverageTimeDeltaBandwidth
        {
            get { return comObject.AverageTimeDeltaBandwidth; }
        }

        #endregion

        #region ITrafficStreamThroughputStatisticRx Members

        /// <summary>
        /// The interface exposes FrameCount as object. This explicit implementation returns the
        /// converted long, boxed, rather than the raw COM value.
        /// </summary>
        object Interop.ITrafficStreamThroughputStatisticRx.FrameCount
        {
            get { return FrameCount; }
        }

        public long FrameCount
        {
            // The COM value arrives as currency, and Utility.ConvertComCurrencyToInt64 turns it
            // into the long exposed to callers.
            get { return Utility.ConvertComCurrencyToInt64(comObject.FrameCount); }
        }

        #endregion
    }
}
