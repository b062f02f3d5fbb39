using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	/// <summary>
	/// This interface provides control over the SatDTS.
	/// </summary>
	public class SatDTSConfiguration : BaseConfiguration, Interop.ISatDTSConfig
	{
		/// <summary>
		/// Typed view of the COM object that the SatDTS members forward to. Every call goes
		/// straight through, with no caching on the managed side.
		/// </summary>
		private readonly Interop.ISatDTSConfig comObject;

		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal SatDTSConfiguration( Interop.ISatDTSConfig comObject )
			: base( (Interop.IBaseConfiguration)comObject )
		{
			// The cast in the base call and the stored reference point at the same COM object.
			this.comObject = comObject;
		}
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal SatDTSConfiguration( Object comObject )
			: base( comObject )
		{
			// cast needed here to save prepending the parameter with the interop namespace
			this.comObject = (Interop.ISatDTSConfig)comObject;
		}

		/// <summary>
		/// This method returns the ComSatDTSConfiguration instance.
		/// </summary>
		/// <param name="instrument">Reference to hardware instrument the called implementation is to connect to.</param>
		/// <returns></returns>
		public static SatDTSConfiguration GetInstance( ProtocolInstrument instrument )
		{
			// The "as" cast yields null when the factory returns an object that is not a
			// SatDTSConfiguration. That null is then handed to the event proxy wrapper unchanged.
			SatDTSConfiguration returnValue = instrument.InterfaceFactory.GetSatDTSConfiguration() as SatDTSConfiguration;
			return WrapBaseObjectInEventProxy<SatDTSConfiguration>( returnValue, instrument );
		}


		/// <obsolete>
		/// Please use the overloaded method that accepts a FilterPortNumber as a parameter.
		/// </obsolete>
		[Obsolete( "Should use GetInstance(FilterPortNumber rfcPortNumber,IInterfaceFactoryProvider factoryProvider) instead." )]
		public static SatDTSConfiguration GetInstance( UInt32 rfcPortNumber,
			IInterfaceFactoryProvider factoryProvider )
		{
			// Kept for callers that still pass a raw UInt32. It only wraps the number in a
			// FilterPortNumber and forwards to the typed overload.
			return GetInstance( new FilterPortNumber( rfcPortNumber ), factoryProvider );
		}


		/// <summary>
		/// This method retrieves the SatDTS object of the specified port number.
		/// </summary>
		/// <param name="portNumber">The port number specifing a port that owns the tier1 object on which to perform or base the operation.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static SatDTSConfiguration GetInstance( FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider )
		{
			// The "as" cast yields null when the returned object is not a SatDTSConfiguration.
			SatDTSConfiguration returnValue = factoryProvider.InterfaceFactory.GetSatDTSConfiguration( portNumber ) as SatDTSConfiguration;
			// The proxy is bound to the instrument that owns this factory, so events come from
			// that same instrument.
			return WrapBaseObjectInEventProxy<SatDTSConfiguration>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method starts sending SatDTS messages if the Remote IP address is provided.
		/// </summary>
		/// <param name="remoteIpAddress">The SatDTS Remote IP address.</param>
		public void Connect( String remoteIpAddress )
		{
			// The address string is passed to the COM object as given, with no check for null or
			// format here.
			comObject.Connect( remoteIpAddress );
		}


		/// <summary>
		/// This method stops sending SatDTS messages.
		/// </summary>
		/// <param name="remoteIpAddress">The SatDTS Remote IP address.</param>
		public void Disconnect( String remoteIpAddress )
		{
			// The address is forwarded unchanged, so it should be the same one that was given to
			// Connect.
			comObject.Disconnect( remoteIpAddress );
		}


		/// <summary>
		/// This attribute provides the SatDTS communication status.
		/// </summary>
		public bool Satdtsstatus
		{ 
			// Each read goes to the COM object, so two reads can return different values.
			get { return comObject.Satdtsstatus ; }
		}
	}
}
