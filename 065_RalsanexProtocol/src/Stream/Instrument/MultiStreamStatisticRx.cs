using Interop = Ralsanex.Protocol.Instrument.Interop;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This interface contains data of analysis result for a given receiver managing traffic within a single Port or a Global Port.
	/// </summary>
	public class MultiStreamStatisticRx : BaseObject, Interop.IMultiStreamStatisticRx
	{
		/// <summary>
		/// Typed reference that the statistics and list calls forward to.
		/// </summary>
		private readonly Interop.IMultiStreamStatisticRx comObject;

		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal MultiStreamStatisticRx( object comObject )
			: base( (Interop.IBaseObject) (Interop.IMultiStreamStatisticRx) comObject )
		{
			// cast needed here to save prepending the parameter with the interop namespace
			this.comObject = (Interop.IMultiStreamStatisticRx)comObject;
		}
		
		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="comObject"></param>
		internal MultiStreamStatisticRx( Interop.IMultiStreamStatisticRx comObject )
			: base( (Interop.IBaseObject)comObject )
		{
			this.comObject = comObject;
		}

		
		/// <summary>
		/// This method returns the MultiStreamStatisticRx with the specified port number from the global collection.
		/// </summary>
		/// <param name="portNumber">The port number specifing a port that owns the tier1 object on which to perform or base the operation.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static MultiStreamStatisticRx GetInstance( FilterPortNumber portNumber, 
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by port. The "as" cast yields null when the factory object is not a
			// MultiStreamStatisticRx.
			MultiStreamStatisticRx returnValue = factoryProvider.InterfaceFactory.GetMultiStreamStatisticRx(portNumber) as MultiStreamStatisticRx;
			// The result is wrapped in an event proxy bound to the factory's instrument.
			return WrapBaseObjectInEventProxy<MultiStreamStatisticRx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method returns the MultiStreamStatisticRx of the specified test number.
		/// </summary>
		/// <param name="testNumber">The number of a test.</param>
		/// <param name="factoryProvider">Reference to the interface factory provider this implementation is to use.</param>
		/// <returns></returns>
		public static MultiStreamStatisticRx GetInstance( FilterTestNumber testNumber, 
			IInterfaceFactoryProvider factoryProvider )
		{
			// Lookup by test number. Apart from the key, the cast and proxy rules are the same as
			// in the port overload.
			MultiStreamStatisticRx returnValue = factoryProvider.InterfaceFactory.GetMultiStreamStatisticRx(testNumber) as MultiStreamStatisticRx;
			return WrapBaseObjectInEventProxy<MultiStreamStatisticRx>( returnValue, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// This method returns the percentage of bandwidth in the transmitted traffic for all active Traffic Streams in the Port.
		/// </summary>
		/// <returns></returns>
		public Interop.ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInPercent()
		{
			// Each call returns a fresh snapshot list. The list constructor releases the COM list,
			// so the COM object does not outlive the call.
			return new ThroughputMultiStreamDataList( (Interop.IThroughputMultiStreamDataList)comObject.GetAllTrafficStreamStatsInPercent() );
		}


		/// <summary>
		/// This method returns the number of bit per seconds in the transmitted traffic for all active Traffic Streams in the Port.
		/// </summary>
		/// <returns></returns>
		public Interop.ComThroughputMultiStreamDataList GetAllTrafficStreamStatsInBps()
		{
			// Same as the percent variant but in bps, and likewise a fresh snapshot on every call.
			return new ThroughputMultiStreamDataList( (Interop.IThroughputMultiStreamDataList)comObject.GetAllTrafficStreamStatsInBps() );
		}


		/// <summary>
		/// This attribute provides the total percentage of bandwidth of all active Traffic Streams in this Port.
		/// </summary>
		public double TotalEnabledBandwidthValue
		{ 
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.TotalEnabledBandwidthValue ; }
		}


		/// <summary>
		/// This attribute provides the total bps of bandwidth of all active Traffic Streams in this Port.
		/// </summary>
		public double TotalEnabledBandwidthValueInBps
		{ 
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.TotalEnabledBandwidthValueInBps ; }
		}


		/// <summary>
		/// This attribute provides the current Port utilization in percent.
		/// </summary>
		public double Utilization
		{ 
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.Utilization ; }
		}	
	
	
		/// <summary>
		/// This attribute provides the current Port utilization in Bps.
		/// </summary>
		public double UtilizationInBps
		{ 
			// Forwarded on each read, with no caching on the managed side.
			get { return comObject.UtilizationInBps ; }
		}
	}
}
