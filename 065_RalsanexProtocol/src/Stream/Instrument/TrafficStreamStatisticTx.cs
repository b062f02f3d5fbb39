using System;
using Interop = Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Platform;


namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This interface represents an transmitter statistic object of a stream traffic for PSK Tester.
	/// It contains the bandwidth information for a given stream
	/// </summary>
	public class TrafficStreamStatisticTx : BaseObject, Interop.ITrafficStreamStatisticTx
	{
		/// <summary>
		/// Typed reference that all statistic reads go through. It is the same object that is
		/// passed to BaseObject.
		/// </summary>
		private readonly Interop.ITrafficStreamStatisticTx comObject;
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal TrafficStreamStatisticTx( object comObject )
			: base( (Interop.IBaseObject) (Interop.ITrafficStreamStatisticTx) comObject )
		{
			// cast needed here to save prepending the parameter with the interop namespace
			this.comObject = (Interop.ITrafficStreamStatisticTx)comObject;
		}
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal TrafficStreamStatisticTx( Interop.ITrafficStreamStatisticTx comObject )
			: base( (Interop.IBaseObject)comObject )
		{
			// The parameter is already typed, so no cast is needed here.
			this.comObject = comObject;
		}



		/// <obsolete>
		/// Please use the overloaded method that accepts a FilterPortNumber and a 
		/// FilterStreamNumber as a parameter.
		/// </obsolete>
		[Obsolete( "Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead." )]
		public static TrafficStreamStatisticTx GetInstance( UInt32 portNumber, UInt32 streamNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Obsolete path. Both raw numbers are wrapped in filter types, and the call forwards
			// to the port and stream overload.
			return GetInstance( new FilterPortNumber( portNumber ), new FilterStreamNumber( streamNumber ), factoryProvider );
		}

		/// <obsolete>
		/// Please use the overloaded method that accepts a FilterStreamNumber as a parameter.
		/// </obsolete>
		[Obsolete( "Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead." )]
		public static TrafficStreamStatisticTx GetInstance( UInt32 streamNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Obsolete path. The raw number is wrapped in a FilterStreamNumber and forwarded.
			return GetInstance( new FilterStreamNumber( streamNumber ), factoryProvider );
		}


		/// <summary>
		/// This method returns the TrafficStreamStatisticTx with the specified port number and stream number from the global collection.
		/// </summary>
		/// <param name="portNumber">The port number specifing a port that owns the tier1 object on which to perform or base the operation.</param>
		/// <param name="streamNumber">The number of a traffic stream.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamStatisticTx GetInstance( FilterPortNumber portNumber,
			FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by port and stream. The "as" cast gives null when the factory object is not a
			// TrafficStreamStatisticTx.
			TrafficStreamStatisticTx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticTx(portNumber, streamNumber) as TrafficStreamStatisticTx;
			// Every overload wraps its result in an event proxy bound to the factory's instrument.
			// Callers therefore always receive the proxied object.
			return WrapBaseObjectInEventProxy<TrafficStreamStatisticTx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method returns the TrafficStreamStatisticTx of the specified test number.
		/// </summary>
		/// <param name="testNumber">The number of a test.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamStatisticTx GetInstance( FilterTestNumber testNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by test number alone. Apart from the key, the cast and proxy rules are the
			// same as in the port and stream overload.
			TrafficStreamStatisticTx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticTx(testNumber) as TrafficStreamStatisticTx;
			return WrapBaseObjectInEventProxy<TrafficStreamStatisticTx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method retrieves the TrafficStreamStatisticTx object of the specified port and stream number.
		/// </summary>
		/// <param name="streamNumber">The number of a traffic stream.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamStatisticTx GetInstance( FilterStreamNumber streamNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by stream number alone. The port is not part of the key here.
			TrafficStreamStatisticTx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticTx(streamNumber) as TrafficStreamStatisticTx;
			return WrapBaseObjectInEventProxy<TrafficStreamStatisticTx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method retrieves the TrafficStreamStatisticTx object of the specified test and stream number.
		/// </summary>
		/// <param name="testNumber">The number of a test.</param>
		/// <param name="streamNumber">The number of a traffic stream.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamStatisticTx GetInstance( FilterTestNumber testNumber,
			FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by test and stream. It uses the same factory method name as the other
			// overloads, with a different key.
			TrafficStreamStatisticTx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamStatisticTx(testNumber, streamNumber) as TrafficStreamStatisticTx;
			return WrapBaseObjectInEventProxy<TrafficStreamStatisticTx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This attribute provides the average rate of the traffic stream transmitted from this port in bits per second (bps).
		/// </summary>
		public Interop.ComBandwidthRate AverageRate
		{ 
			// A new BandwidthRate wrapper is built on every read, so two reads give two distinct
			// objects.
			get { return new BandwidthRate( (Interop.IBandwidthRate)comObject.AverageRate ); }
		}
	}
}
