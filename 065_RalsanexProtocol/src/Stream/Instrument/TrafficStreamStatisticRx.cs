using System;


using Ralsanex.Protocol;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// Base class that provides communication with the protocol instrument
    /// for TrafficStreamStatisticRx.
    /// </summary>
    public class TrafficStreamStatisticRx : BaseObject, ITrafficStreamStatisticRx
    {
        private readonly ITrafficStreamStatisticRx comObject;

        /// <summary>
        /// The double cast throws InvalidCastException for a COM object that does not implement
        /// ITrafficStreamStatisticRx.
        /// </summary>
        internal TrafficStreamStatisticRx (Object comObject)
            : base((IBaseObject)(ITrafficStreamStatisticRx)comObject)
        {
            this.comObject = (ITrafficStreamStatisticRx)comObject;
        }
        internal TrafficStreamStatisticRx (ITrafficStreamStatisticRx comObject)
            : base ((IBaseObject)comObject)
        {
            this.comObject = comObject;
        }
        public static TrafficStreamStatisticRx GetInstance (FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The `as` cast yields null if the factory returns any other type, and that null is
            // passed on to the proxy wrapper.
            TrafficStreamStatisticRx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticRx (portNumber, streamNumber) as TrafficStreamStatisticRx;
            // Wraps the object in an event proxy bound to the factory's instrument.
            return WrapBaseObjectInEventProxy<TrafficStreamStatisticRx> (baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
        public static TrafficStreamStatisticRx GetInstance (FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamStatisticRx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticRx (streamNumber) as TrafficStreamStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamStatisticRx> (baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
        public static TrafficStreamStatisticRx GetInstance (FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamStatisticRx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticRx (testNumber) as TrafficStreamStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamStatisticRx> (baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// This method calls a method on the protocol instrument to create a TrafficStreamStatisticRx object.
        /// </summary>
        /// <exception cref="T:System.Runtime.InteropServices.COMException">Thrown when a problem occurs in the COM library.</exception>
        public static TrafficStreamStatisticRx GetInstance (FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamStatisticRx baseObject = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticRx (testNumber, streamNumber) as TrafficStreamStatisticRx;
            return WrapBaseObjectInEventProxy<TrafficStreamStatisticRx> (baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
        #region ITrafficStreamStatisticRx

        /// <summary>
        /// The latency history data.
        /// </summary>
        /// <returns>The history data.</returns>
        /// <exception cref="T:System.Runtime.InteropServices.COMException" /> Thrown when a problem occurs in the COM library.
        /// <exception cref="T:System.Runtime.InteropServices.InvalidComObjectException" /> Thrown when the Protocol does not return a value.
        public ComDataHistory LatencyHistoryData
        {
            // Each read makes a new COM call and a new wrapper, so cache the result when reading
            // it repeatedly.
            get { return new HistoryData (comObject.LatencyHistoryData); }
        }

        public ComDataHistory GetThroughputHistoryData(EThresholdUnit thresholdUnit)
        {
            // The unit is passed through unchanged to the COM object and selects how throughput
            // values are expressed.
            return new HistoryData(this.comObject.GetThroughputHistoryData(thresholdUnit));
        }

        public ComBandwidthRate TxRate
        {
            // The cast to IBandwidthRate throws InvalidCastException if the COM object returns
            // another type.
            get { return new BandwidthRate((IBandwidthRate)comObject.TxRate); }
        }
        #endregion ITrafficStreamStatisticRx

        /// <summary>
        /// This value is the number of seconds that the Current Latency for this stream is valid.
        /// </summary>
        /// <returns>The number of seconds.</returns>
        /// <exception cref="T:System.Runtime.InteropServices.COMException" />Thrown when a problem occurs in the COM library.
        public double CurrentLatencyValidity
        {
            // Read live from the COM object on every access.
            get { return comObject.CurrentLatencyValidity; }
        }

        
    }
}
