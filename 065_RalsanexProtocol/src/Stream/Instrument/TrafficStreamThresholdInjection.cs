/*
 * Exposes traffic-stream threshold settings held in a COM object. Static GetInstance overloads
 * select the object by stream, port and stream, port and service, test, or test and stream; each
 * asks the factory provider's InterfaceFactory, casts the result with as, and wraps it with
 * BaseObject.WrapBaseObjectInEventProxy together with the factory's Instrument. The two obsolete
 * uint overloads wrap their numbers in filter objects and forward. After construction every member
 * reads or writes the COM object directly: frame loss, jitter and latency are a bool status plus a
 * double, while the two throughput thresholds use Get and Set methods that carry an
 * EBandwidthRate.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class TrafficStreamThresholdInjection : Design.Instrument.BaseInjection, InstrumentInterop.ITrafficStreamThresholdInjection
    {
        /// <summary>
        /// The only state this class keeps; set by either internal constructor and also handed to
        /// BaseInjection.
        /// </summary>
        private readonly ITrafficStreamThresholdInjection comObject;

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamThresholdInjection GetInstance(uint portNumber, uint streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps the raw numbers as FilterPortNumber and FilterStreamNumber and calls the typed
            // port-and-stream overload, so both paths give the same result.
            return GetInstance(new Design.Instrument.FilterPortNumber(portNumber), new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
        }

        [Obsolete("Should use GetInstance(FilterStreamNumber streamNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TrafficStreamThresholdInjection GetInstance(uint streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Forwards to the stream-only overload after wrapping the number.
            return GetInstance(new Design.Instrument.FilterStreamNumber(streamNumber), factoryProvider);
        }

        public static TrafficStreamThresholdInjection GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Overload resolution on the factory picks the port-and-stream lookup; a result of
            // another type becomes null through the as cast before wrapping.
            TrafficStreamThresholdInjection retVal = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdInjection(portNumber, streamNumber) as TrafficStreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThresholdInjection GetInstance(Design.Instrument.FilterPortNumber portNumber, Design.Instrument.FilterServiceNumber serviceNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // Same shape as above, but the second argument is a FilterServiceNumber, which routes
            // to the factory's port-and-service lookup.
            TrafficStreamThresholdInjection retVal = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdInjection(portNumber, serviceNumber) as TrafficStreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThresholdInjection GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamThresholdInjection retVal = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdInjection(testNumber) as TrafficStreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThresholdInjection GetInstance(Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // The stream-only lookup; the obsolete uint overload also ends here.
            TrafficStreamThresholdInjection retVal = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdInjection(streamNumber) as TrafficStreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        public static TrafficStreamThresholdInjection GetInstance(Design.Instrument.FilterTestNumber testNumber, Design.Instrument.FilterStreamNumber streamNumber, Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            TrafficStreamThresholdInjection retVal = factoryProvider.InterfaceFactory.GetTrafficStreamThresholdInjection(testNumber, streamNumber) as TrafficStreamThresholdInjection;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<TrafficStreamThresholdInjection>(retVal, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Casts an untyped object; anything not implementing ITrafficStreamThresholdInjection
        /// throws InvalidCastException here.
        /// </summary>
        internal TrafficStreamThresholdInjection(object comObject) : base((ITrafficStreamThresholdInjection)comObject) { this.comObject = (ITrafficStreamThresholdInjection)comObject; }
        internal TrafficStreamThresholdInjection(ITrafficStreamThresholdInjection comObject) : base(comObject) { this.comObject = comObject; }

	    #region ITrafficStreamThresholdInjection Members

	    /// <summary>
	    /// Each status flag is a separate COM member from its value; this wrapper writes only the
	    /// member named.
	    /// </summary>
	    public bool AverageFrameLossPercentageStatus
	    {
		    get
		    {
			    return comObject.AverageFrameLossPercentageStatus;
		    }
		    set
		    {
			    comObject.AverageFrameLossPercentageStatus = value;
		    }
	    }

	    public double AverageFrameLossPercentage
	    {
		    get
		    {
			    return comObject.AverageFrameLossPercentage;
		    }
		    set
		    {
			    comObject.AverageFrameLossPercentage = value;
		    }
	    }

	    public bool AverageThroughputStatus
	    {
		    get
		    {
			    return comObject.AverageThroughputStatus;
		    }
		    set
		    {
			    comObject.AverageThroughputStatus = value;
		    }
	    }

	    /// <summary>
	    /// Returns a new QueryBandwidthRate around the COM result on each call rather than the COM
	    /// object itself.
	    /// </summary>
	    public ComBandwidthRate GetAverageThroughput()
	    {
		    return new Design.Instrument.Ethernet.QueryBandwidthRate(comObject.GetAverageThroughput());
	    }

	    /// <summary>
	    /// Value and unit travel together to the COM object unchanged; the Get form returns them as
	    /// a ComBandwidthRate.
	    /// </summary>
	    public void SetAverageThroughput(double averageThroughput, EBandwidthRate Rate)
	    {
		    comObject.SetAverageThroughput(averageThroughput, Rate);
	    }

	    public bool MaximumJitterStatus
	    {
		    get
		    {
			    return comObject.MaximumJitterStatus;
		    }
		    set
		    {
			    comObject.MaximumJitterStatus = value;
		    }
	    }

	    /// <summary>
	    /// Plain double pass-through; no range check happens in this class.
	    /// </summary>
	    public double MaximumJitter
	    {
		    get
		    {
			    return comObject.MaximumJitter;
		    }
		    set
		    {
			    comObject.MaximumJitter = value;
		    }
	    }

	    public bool MaximumLatencyStatus
	    {
		    get
		    {
			    return comObject.MaximumLatencyStatus;
		    }
		    set
		    {
			    comObject.MaximumLatencyStatus = value;
		    }
	    }

	    public double MaximumLatency
	    {
		    get
		    {
			    return comObject.MaximumLatency;
		    }
		    set
		    {
			    comObject.MaximumLatency = value;
		    }
	    }

	    public bool MaximumThroughputStatus
	    {
		    get
		    {
			    return comObject.MaximumThroughputStatus;
		    }
		    set
		    {
			    comObject.MaximumThroughputStatus = value;
		    }
	    }

	    /// <summary>
	    /// Built the same way as GetAverageThroughput: a fresh QueryBandwidthRate per call.
	    /// </summary>
	    public ComBandwidthRate GetMaximumThroughput()
	    {
		    return new Design.Instrument.Ethernet.QueryBandwidthRate(comObject.GetMaximumThroughput());
	    }

	    public void SetMaximumThroughput(double maximumThroughput, EBandwidthRate Rate)
	    {
		    comObject.SetMaximumThroughput(maximumThroughput, Rate);
	    }

	    #endregion
    }
}
