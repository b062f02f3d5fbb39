/*
 * Wraps an interop trace-route injection so that managed code can read and set its activation,
 * destination IP, timeout and maximum hop count. Instances come from the static GetInstance
 * overloads, which ask the factory provider's InterfaceFactory for the object by port number, by
 * test number or with no filter. Each overload casts the result with as and passes it through
 * BaseObject.WrapBaseObjectInEventProxy together with the factory's Instrument. Every property
 * forwards directly to the interop object held in the private field, with no caching.
 */
using System;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ping.Instrument;

namespace Ralsanex.Protocol.Ping.Instrument
{
	public   class TraceRouteInjection : Ralsanex.Protocol.Design.Instrument.BaseInjection, Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjection
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjection comObject;

		/// <summary>
		/// The raw object goes to BaseInjection before the cast in the body. A mismatched type
		/// therefore throws only after the base constructor has already run.
		/// </summary>
		internal TraceRouteInjection( object comObject ) : base ( comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjection ) comObject;
		}

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public TraceRouteInjection( Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjection comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		  /// <summary>
		  /// Wraps the uint in FilterPortNumber and defers to the typed overload, so old and new
		  /// callers reach the same factory method.
		  /// </summary>
		  [System.Obsolete("Should use GetInstance(FilterPortNumber traceRoutePortNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
		public static TraceRouteInjection GetInstance( uint traceRoutePortNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			return GetInstance( new FilterPortNumber( traceRoutePortNumber ), factoryProvider );
		}
		 public static TraceRouteInjection GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPortNumber traceRoutePortNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TraceRouteInjection iObj = factoryProvider.InterfaceFactory.GetTraceRouteInjection( traceRoutePortNumber ) as TraceRouteInjection;
			return BaseObject.WrapBaseObjectInEventProxy<TraceRouteInjection>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}



		 public static TraceRouteInjection GetInstance( Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TraceRouteInjection iObj = factoryProvider.InterfaceFactory.GetTraceRouteInjection( testNumber ) as TraceRouteInjection;
			return BaseObject.WrapBaseObjectInEventProxy<TraceRouteInjection>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 public static TraceRouteInjection GetInstance( Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TraceRouteInjection iObj = factoryProvider.InterfaceFactory.GetTraceRouteInjection() as TraceRouteInjection;
			return BaseObject.WrapBaseObjectInEventProxy<TraceRouteInjection>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 
		 /// <summary>
		 /// Both the getter and the setter pass straight through to the interop object. No check is
		 /// made here.
		 /// </summary>
		 public   bool ActivationStatus
		 {
			get
			{
				return this.comObject.ActivationStatus;
			}

			set
			{
				this.comObject.ActivationStatus = value;
			}
		}
		 public   string DestinationIp
		 {
			get
			{
				return this.comObject.DestinationIp;
			}

			set
			{
				this.comObject.DestinationIp = value;
			}
		}
		 /// <summary>
		 /// Timeout and MaxHopCount are plain ints passed through unchanged. Zero or negative
		 /// values reach the interop object as given.
		 /// </summary>
		 public   int Timeout
		 {
			get
			{
				return this.comObject.Timeout;
			}

			set
			{
				this.comObject.Timeout = value;
			}
		}
		 public   int MaxHopCount
		 {
			 get
			 {
				return this.comObject.MaxHopCount;
			}

			 set
			 {
				this.comObject.MaxHopCount = value;
			}
		}	}
}
