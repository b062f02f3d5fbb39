using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// Controls a Traffic Stream Injection on an Instrument.
    /// </summary>
    public class TrafficStreamInjection : BaseInjection, ITrafficStreamInjection
    {
        private readonly ITrafficStreamInjection comObject;

        /// <summary>
        /// The untyped object goes to BaseInjection as is, then is cast to ITrafficStreamInjection.
        /// A mismatched object throws InvalidCastException.
        /// </summary>
        internal TrafficStreamInjection( object comObject )
            : base( comObject )
        {
            this.comObject = (ITrafficStreamInjection)comObject;
        }

        /// <summary>
        /// The base receives the object cast to IBaseInjection; this wrapper keeps the full
        /// interface for its own members.
        /// </summary>
        internal TrafficStreamInjection( ITrafficStreamInjection comObject )
            : base( (IBaseInjection)comObject )
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the specified port and stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        [Obsolete( "Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.", false )]
        public static TrafficStreamInjection GetInstance( uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Kept only for older callers; it wraps the raw numbers in filter types and forwards
            // them.
            return GetInstance( new FilterPortNumber( portNumber ), new FilterStreamNumber( streamNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the specified port and stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        public static TrafficStreamInjection GetInstance( FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // The 'as' cast yields null if the factory returns another type, and that null is
            // passed on to the proxy wrap.
            TrafficStreamInjection trafficStreamInjection = factoryProvider.InterfaceFactory.GetTrafficStreamInjection( portNumber, streamNumber ) as TrafficStreamInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamInjection>( trafficStreamInjection, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the service loop with specified stream.
        /// </summary>
        /// <param name="portNumber">The port number to get the object from.</param>
        /// <param name="serviceNumber">The service number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        public static TrafficStreamInjection GetInstance( FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // A port and service pair is resolved through GetSatTrafficStreamInjection, not
            // through GetTrafficStreamInjection like the other overloads.
            TrafficStreamInjection trafficStreamInjection = factoryProvider.InterfaceFactory.GetSatTrafficStreamInjection( portNumber, serviceNumber ) as TrafficStreamInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamInjection>( trafficStreamInjection, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the receive port with specified stream.
        /// </summary>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        [Obsolete( "Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.", false )]
        public static TrafficStreamInjection GetInstance( uint streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Forwards the raw stream number as a FilterStreamNumber.
            return GetInstance( new FilterStreamNumber( streamNumber ), factoryProvider );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the receive port with specified stream.
        /// </summary>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        public static TrafficStreamInjection GetInstance( FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Only the stream is given; the factory chooses the port.
            TrafficStreamInjection trafficStreamInjection = factoryProvider.InterfaceFactory.GetTrafficStreamInjection( streamNumber ) as TrafficStreamInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamInjection>( trafficStreamInjection, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the test of form with specified test type and stream.
        /// </summary>
        /// <param name="testNumber">The test number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        public static TrafficStreamInjection GetInstance( FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Only the test is given; the factory chooses the stream.
            TrafficStreamInjection trafficStreamInjection = factoryProvider.InterfaceFactory.GetTrafficStreamInjection( testNumber ) as TrafficStreamInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamInjection>( trafficStreamInjection, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the instance of TrafficStreamInjection object on the test of form with specified test type and stream.
        /// </summary>
        /// <param name="testNumber">The test number to get the object from.</param>
        /// <param name="streamNumber">The stream number to get the object from.</param>
        /// <param name="factoryProvider">The instrument interface factory provider.</param>
        /// <returns>The instance of TrafficStreamInjection.</returns>
        public static TrafficStreamInjection GetInstance( FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
        {
            // Callers receive the event-proxy wrapper tied to the factory's Instrument.
            TrafficStreamInjection trafficStreamInjection = factoryProvider.InterfaceFactory.GetTrafficStreamInjection( testNumber, streamNumber ) as TrafficStreamInjection;

            return WrapBaseObjectInEventProxy<TrafficStreamInjection>( trafficStreamInjection, factoryProvider.InterfaceFactory.Instrument );
        }

        /// <summary>
        /// Gets the minimum value for the specified member.
        /// </summary>
        /// <param name="memberId">The member id.</param>
        /// <returns>The minimum value</returns>
        public override object GetMemberMinValue( string memberId )
        {
            object value;

            // The == comparison on strings means a null memberId falls through to the base call
            // instead of throwing here.
            if( memberId == "MaximumRate" )
            {
                // The base returns a raw IBandwidthRate; it is rewrapped as a managed
                // BandwidthRate, with the flag set to true.
                value = new BandwidthRate( (IBandwidthRate)base.GetMemberMinValue( memberId ), true );
            }
            else if( memberId == "FrameCount" )
            {
                // The frame count limit arrives as a COM currency value and is read from the COM
                // object directly, bypassing the base. It is returned as UInt64.
                value = Utility.ConvertComCurrencyToUInt64( comObject.GetMemberMinValue( memberId ) );
            }
            else
            {
                // Every other member id keeps the base behaviour.
                value = base.GetMemberMinValue( memberId );
            }

            return value;
        }

        /// <summary>
        /// Gets the maximum value for the specified member.
        /// </summary>
        /// <param name="memberId">The member id.</param>
        /// <returns>The maximum value</returns>
        public override object GetMemberMaxValue( string memberId )
        {
            object value;

            // Mirrors GetMemberMinValue, so both limits for a member come back as the same type.
            if( memberId == "MaximumRate" )
            {
                value = new BandwidthRate( (IBandwidthRate)base.GetMemberMaxValue( memberId ), true );
            }
            else if( memberId == "FrameCount" )
            {
                // The upper limit is converted from COM currency to UInt64, the same as the lower
                // limit.
                value = Utility.ConvertComCurrencyToUInt64( comObject.GetMemberMaxValue( memberId ) );
            }
            else
            {
                value = base.GetMemberMaxValue( memberId );
            }

            return value;
        }

        #region ITrafficStreamInjection Members

        /// <summary>
        /// Gets or sets the name of the Stream in the Traffic Streams Browser.
        /// </summary>
        /// <value>The name of the Stream in the Traffic Streams Browser.</value>
        public string Name
        {
            get
            {
                return comObject.Name;
            }
            set
            {
                comObject.Name = value;
            }
        }
        /// <summary>
        /// Gets or sets whether traffic should be generated on this traffic stream.
        /// </summary>
        /// <value>Whether traffic should be generated on this traffic stream.</value>
        public bool GenerationStatus
        {
            get
            {
                return comObject.GenerationStatus;
            }
            set
            {
                comObject.GenerationStatus = value;
            }
        }
        /// <summary>
        /// Gets or sets the shaping mode of the injection.
        /// </summary>
        /// <value>The shaping mode of the injection.</value>
        public ETrafficStreamShapingMode ShapingMode
        {
            get
            {
                return comObject.ShapingMode;
            }
            set
            {
                comObject.ShapingMode = value;
            }
        }
        /// <summary>
        /// Gets or sets the Traffic Stream Identifier.
        /// </summary>
        /// <value>The Traffic Stream Identifier.</value>
        public ETrafficStreamIdentifier StreamIdentifier
        {
            get
            {
                return comObject.StreamIdentifier;
            }
            set
            {
                comObject.StreamIdentifier = value;
            }
        }

        /// <summary>
        /// Gets the maximum rate.
        /// </summary>
        /// <returns>The maximum rate.</returns>
        public ComBandwidthRate GetMaximumRate()
        {
            // Each call returns a new BandwidthRate wrapper built from the current COM value.
            return new BandwidthRate( (IBandwidthRate)comObject.GetMaximumRate() );
        }

        /// <summary>
        /// Sets the maximum rate.
        /// </summary>
        /// <param name="rate">The bandwidth rate type.</param>
        /// <param name="maximumRate">The maximum rate.</param>
        public void SetMaximumRate( EBandwidthRate rate, double maximumRate )
        {
            comObject.SetMaximumRate( rate, maximumRate );
        }


        /// <summary>
        /// Gets or sets the burst duration.
        /// </summary>
        /// <value>The burst duration.</value>
        public double BurstDuration
        {
            get
            {
                return comObject.BurstDuration;
            }
            set
            {
                comObject.BurstDuration = value;
            }
        }
        /// <summary>
        /// Gets or sets the burst duty cycle.
        /// </summary>
        /// <value>The burst duty cycle.</value>
        public double BurstDutyCycle
        {
            get
            {
                return comObject.BurstDutyCycle;
            }
            set
            {
                comObject.BurstDutyCycle = value;
            }
        }
        /// <summary>
        /// Gets or sets the ramp step count.
        /// </summary>
        /// <value>The ramp step count.</value>
        public int RampStepCount
        {
            get
            {
                return comObject.RampStepCount;
            }
            set
            {
                comObject.RampStepCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ramp step duration.
        /// </summary>
        /// <value>The ramp step duration.</value>
        public double RampStepDuration
        {
            get
            {
                return comObject.RampStepDuration;
            }
            set
            {
                comObject.RampStepDuration = value;
            }
        }
        /// <summary>
        /// Gets or sets the DLL type of the injection.
        /// </summary>
        /// <value>The DLL type of the injection.</value>
        public ETrafficStreamDataLinkLayer DataLinkLayerType
        {
            get
            {
                return comObject.DataLinkLayerType;
            }
            set
            {
                comObject.DataLinkLayerType = value;
            }
        }

        /// <summary>
        /// Gets or sets the NL type of the injection.
        /// </summary>
        /// <value>The NL type of the injection.</value>
        public ETrafficStreamNetworkLayer NetworkLayerType
        {
            get
            {
                return comObject.NetworkLayerType;
            }
            set
            {
                comObject.NetworkLayerType = value;
            }
        }

        /// <summary>
        /// Gets or sets the TL type of the injection.
        /// </summary>
        /// <value>The TL type of the injection.</value>
        public ETrafficStreamTransportLayer TransportLayerType
        {
            get
            {
                return comObject.TransportLayerType;
            }
            set
            {
                comObject.TransportLayerType = value;
            }
        }
        /// <summary>
        /// Gets or sets the DLL size.
        /// </summary>
        /// <value>The DLL size.</value>
        public int DataLinkLayerSize
        {
            get
            {
                return comObject.DataLinkLayerSize;
            }
            set
            {
                comObject.DataLinkLayerSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the NL size.
        /// </summary>
        /// <value>The NL size.</value>
        public int NetworkLayerSize
        {
            get
            {
                return comObject.NetworkLayerSize;
            }
            set
            {
                comObject.NetworkLayerSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the TL size.
        /// </summary>
        /// <value>The TL size.</value>
        public int TransportLayerSize
        {
            get
            {
                return comObject.TransportLayerSize;
            }
            set
            {
                comObject.TransportLayerSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the jitter enable status.
        /// </summary>
        /// <value>The jitter enable status.</value>
        public bool JitterStatus
        {
            get
            {
                return comObject.JitterStatus;
            }
            set
            {
                comObject.JitterStatus = value;
            }
        }
        /// <summary>
        /// Gets or sets the random DLL size enable status.
        /// </summary>
        /// <value>The random DLL size enable status.</value>
        public bool RandomFrameSizeStatus
        {
            get
            {
                return comObject.RandomFrameSizeStatus;
            }
            set
            {
                comObject.RandomFrameSizeStatus = value;
            }
        }
        /// <summary>
        /// Gets or sets the jitter packet type.
        /// </summary>
        /// <value>The jitter packet type.</value>
        public ETrafficStreamJitterPacket JitterPacketType
        {
            get
            {
                return comObject.JitterPacketType;
            }
            set
            {
                comObject.JitterPacketType = value;
            }
        }

        /// <summary>
        /// Explicit interface form that exposes FrameCount as object, presumably to match the COM
        /// interface's currency type. It forwards to the typed long property.
        /// </summary>
        object ITrafficStreamInjection.FrameCount
        {
            get
            {
                return FrameCount;
            }
            set
            {
                // Unboxing requires a boxed long exactly. A boxed int or decimal throws
                // InvalidCastException.
                FrameCount = (long)value;
            }
        }

        /// <summary>
        /// Gets or sets the frame count.
        /// </summary>
        /// <value>The frame count.</value>
        public long FrameCount
        {
            get
            {
                // The COM side stores the count as currency, so it is converted to Int64 on every
                // read.
                return Utility.ConvertComCurrencyToInt64( comObject.FrameCount );
            }
            set
            {
                // Converted to decimal because COM currency is marshalled as decimal.
                comObject.FrameCount = Utility.ConvertInt64ToDecimal( value );
            }
        }
        /// <summary>
        /// Gets or sets the burst count.
        /// </summary>
        /// <value>The burst count.</value>
        public int BurstCount
        {
            get
            {
                return comObject.BurstCount;
            }
            set
            {
                comObject.BurstCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ramp cycle count.
        /// </summary>
        /// <value>The ramp cycle count.</value>
        public int RampCycleCount
        {
            get
            {
                return comObject.RampCycleCount;
            }
            set
            {
                comObject.RampCycleCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the latency status.
        /// </summary>
        /// <value>The latency status.</value>
        public bool LatencyStatus
        {
            get
            {
                return comObject.LatencyStatus;
            }
            set
            {
                comObject.LatencyStatus = value;
            }
        }

        /// <summary>
        /// Gets the available shaping modes.
        /// </summary>
        /// <returns>The available shaping modes.</returns>
        public ComTrafficStreamShapingModeList GetAvailableShapingModes()
        {
            // Each of these getters copies the COM list into a new managed list on every call.
            return new TrafficStreamShapingModeList( comObject.GetAvailableShapingModes() );
        }
        /// <summary>
        /// Gets the available DLL types.
        /// </summary>
        /// <returns>The available DLL types.</returns>
        public ComTrafficStreamDataLinkLayerTypeList GetAvailableDataLinkLayerTypes()
        {
            return new TrafficStreamDataLinkLayerTypeList( comObject.GetAvailableDataLinkLayerTypes() );
        }
        /// <summary>
        /// Gets the available NL types.
        /// </summary>
        /// <returns>The available NL types.</returns>
        public ComTrafficStreamNetworkLayerTypeList GetAvailableNetworkLayerTypes()
        {
            return new TrafficStreamNetworkLayerTypeList( comObject.GetAvailableNetworkLayerTypes() );
        }
        /// <summary>
        /// Gets the available TL types.
        /// </summary>
        /// <returns>The available TL types.</returns>
        public ComTrafficStreamTransportLayerTypeList GetAvailableTransportLayerTypes()
        {
            return new TrafficStreamTransportLayerTypeList( comObject.GetAvailableTransportLayerTypes() );
        }
        /// <summary>
        /// Gets the available jitter packet types.
        /// </summary>
        /// <returns>The available jitter packet types.</returns>
        public ComTrafficStreamJitterPacketList GetAvailableJitterPacketTypes()
        {
            return new TrafficStreamJitterPacketList( comObject.GetAvailableJitterPacketTypes() );
        }
        /// <summary>
        /// Performs a restore default for the traffic stream.
        /// </summary>
        public void RestoreDefaults()
        {
            comObject.RestoreDefaults();
        }

        /// <summary>
        /// Copies main streams to background streams.
        /// </summary>
        public void CopyMaintoBackgroundStreams()
        {
            // Runs on the instrument; this wrapper only forwards the call.
            comObject.CopyMaintoBackgroundStreams();
        }

        /// <summary>
        /// Gets the list of traffic stream identifiers available.
        /// </summary>
        /// <returns>The list of traffic stream identifiers available.</returns>
        public ComStreamIdentifiers GetStreamIdentifierList()
        {
            // Returns a managed copy of the identifier list, so later changes on the instrument do
            // not show in it.
            return new StreamIdentifiers( comObject.GetStreamIdentifierList() );
        }

        #endregion
    }
}
