/*
 * Wraps an interop receive-side latency statistic for a traffic stream. It exposes maximum,
 * minimum, current and average latency, a below-measurement-threshold value, and a validity flag
 * for the current latency. Instances come from three GetInstance overloads that choose the factory
 * call by filter: port and stream, stream only, or port and service. The port-and-service overload
 * goes to GetSatTrafficStreamLatencyStatisticRx. Each result is cast with as and wrapped by
 * BaseObject.WrapBaseObjectInEventProxy with the factory's Instrument, and the properties then
 * read through the stored interop interface.
 */
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
	public   class TrafficStreamLatencyStatisticRx : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRx
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRx comObject;

		/// <summary>
		/// The cast runs before the base call, so an object that does not implement the interface
		/// fails before BaseObject receives it.
		/// </summary>
		internal TrafficStreamLatencyStatisticRx( object comObject ) : base ( ( Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRx ) comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRx ) comObject;
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		internal TrafficStreamLatencyStatisticRx( TrafficStreamLatencyStatisticRx comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		 public static TrafficStreamLatencyStatisticRx GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TrafficStreamLatencyStatisticRx iObj = factoryProvider.InterfaceFactory.GetTrafficStreamLatencyStatisticRx( portNumber, streamNumber ) as TrafficStreamLatencyStatisticRx;
			return BaseObject.WrapBaseObjectInEventProxy<TrafficStreamLatencyStatisticRx>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}


		 /// <summary>
		 /// With no port filter, the factory is asked by stream number alone.
		 /// </summary>
		 public static TrafficStreamLatencyStatisticRx GetInstance( Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TrafficStreamLatencyStatisticRx iObj = factoryProvider.InterfaceFactory.GetTrafficStreamLatencyStatisticRx( streamNumber ) as TrafficStreamLatencyStatisticRx;
			return BaseObject.WrapBaseObjectInEventProxy<TrafficStreamLatencyStatisticRx>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}


		 /// <summary>
		 /// Returns the same class, but the service filter routes to
		 /// GetSatTrafficStreamLatencyStatisticRx instead of GetTrafficStreamLatencyStatisticRx.
		 /// </summary>
		 public static TrafficStreamLatencyStatisticRx GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterServiceNumber serviceNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TrafficStreamLatencyStatisticRx iObj = factoryProvider.InterfaceFactory.GetSatTrafficStreamLatencyStatisticRx( portNumber, serviceNumber ) as TrafficStreamLatencyStatisticRx;
			return BaseObject.WrapBaseObjectInEventProxy<TrafficStreamLatencyStatisticRx>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 
		 /// <summary>
		 /// None of the latency values are cached here. Each read goes to the interop object.
		 /// </summary>
		 public   double MaximumLatency
		 {
			get
			{
				return this.comObject.MaximumLatency;
			}
		}
		 public   double MinimumLatency
		 {
			get
			{
				return this.comObject.MinimumLatency;
			}
		}
		 public   double CurrentLatency
		 {
			get
			{
				return this.comObject.CurrentLatency;
			}
		}
		 public   double AverageLatency
		 {
			get
			{
				return this.comObject.AverageLatency;
			}
		}
		 public   double BelowMeasurementThreshold
		 {
			get
			{
				return this.comObject.BelowMeasurementThreshold;
			}
		}
		 /// <summary>
		 /// Fetched by its own call, separate from the latency values.
		 /// </summary>
		 public   bool CurrentLatencyValidity
		 {
			get
			{
				return this.comObject.CurrentLatencyValidity;
			}
		}
	}
}
