using Interop = Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Platform;


namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This interface contains data of analysis result for a given receiver of a traffic stream.
	/// </summary>
	public class TrafficStreamSequenceStatisticRx : BaseObject, Interop.ITrafficStreamSequenceStatisticRx
	{
		/// <summary>
		/// Typed reference used by GetError and the percentage properties.
		/// </summary>
		private readonly Interop.ITrafficStreamSequenceStatisticRx comObject;

		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal TrafficStreamSequenceStatisticRx( object comObject )
			: base( (Interop.IBaseObject) (Interop.ITrafficStreamSequenceStatisticRx) comObject )
		{
			// cast needed here to save prepending the parameter with the interop namespace
			this.comObject = (Interop.ITrafficStreamSequenceStatisticRx)comObject;
		}
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal TrafficStreamSequenceStatisticRx( TrafficStreamSequenceStatisticRx comObject )
			: base( (Interop.IBaseObject)comObject )
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// This method returns the TrafficStreamSequenceStatisticRx with the specified port number and stream number from the global collection.
		/// </summary>
		/// <param name="portNumber">The port number specifing a port that owns the tier1 object on which to perform or base the operation.</param>
		/// <param name="streamNumber">The number of a traffic stream.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamSequenceStatisticRx GetInstance( FilterPortNumber portNumber, FilterStreamNumber streamNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by port and stream. The "as" cast yields null when the factory object is not
			// this type.
			TrafficStreamSequenceStatisticRx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamSequenceStatisticRx(portNumber, streamNumber) as TrafficStreamSequenceStatisticRx;
			// The result is wrapped in an event proxy bound to the factory's instrument.
			return WrapBaseObjectInEventProxy<TrafficStreamSequenceStatisticRx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method retrieves the TrafficStreamSequenceStatisticRx object of the specified port and stream number.
		/// </summary>
		/// <param name="streamNumber">The number of a traffic stream.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamSequenceStatisticRx GetInstance( FilterStreamNumber streamNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by stream only, with no port in the key.
			TrafficStreamSequenceStatisticRx returnValue = factoryProvider.InterfaceFactory.GetTrafficStreamSequenceStatisticRx(streamNumber) as TrafficStreamSequenceStatisticRx;
			return WrapBaseObjectInEventProxy<TrafficStreamSequenceStatisticRx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}
		
		
		/// <summary>
		/// This method returns the SatTrafficStreamSequenceStatisticRx with the specified port number and ServiceNumber from the global collection.
		/// </summary>
		/// <param name="portNumber">The port number specifing a port that owns the tier1 object on which to perform or base the operation.</param>
		/// <param name="serviceNumber">The service number associated with the test</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static TrafficStreamSequenceStatisticRx GetInstance( FilterPortNumber portNumber, FilterServiceNumber serviceNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// This overload uses the Sat factory method keyed by port and service number. It still
			// returns the same wrapper type.
			TrafficStreamSequenceStatisticRx returnValue = factoryProvider.InterfaceFactory.GetSatTrafficStreamSequenceStatisticRx( portNumber, serviceNumber ) as TrafficStreamSequenceStatisticRx;
			return WrapBaseObjectInEventProxy<TrafficStreamSequenceStatisticRx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}
		
		/// <summary>
		/// This method retrieves the ComError object which contains information about the specified error in the current traffic.
		/// </summary>
		public Interop.ComError GetError( Ralsanex.Protocol.Instrument.Interop.ETrafficStreamSequenceErrorType errorType )
		{
			// A new Error wrapper is built around the COM result on every call.
			return new Ralsanex.Protocol.Design.Instrument.Error( comObject.GetError( errorType ) );
		}


		/// <summary>
		/// This attribute provides the percentage of lost frames of the specified half-envelope.
		/// </summary>
		public double FrameLossPercentage
		{
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.FrameLossPercentage ; }
		}


		/// <summary>
		/// This attribute provides the percentage of out of sequence frames of the specified half-envelope.
		/// </summary>
		public double OutOfSequencePercentage
		{
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.OutOfSequencePercentage ; }
		}
	}
}
