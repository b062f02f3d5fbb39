using System;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	using Ralsanex.Protocol.Design.Instrument;

	///	<summary>
	///	Please, refer to the description here.
	///	</summary>
	public class TrafficStreamJitterStatisticRx : BaseObject, ITrafficStreamJitterStatisticRx
	{
		/// <summary>
		/// Typed reference kept alongside the base class so the property getters can call the
		/// interface members without casting on every access.
		/// </summary>
		private	readonly ITrafficStreamJitterStatisticRx	comObject;

		/// <summary>
		/// The object is cast to the interface first, so a COM object that does not implement
		/// ITrafficStreamJitterStatisticRx fails here with an InvalidCastException before the base
		/// class ever sees it.
		/// </summary>
		internal TrafficStreamJitterStatisticRx(object comObject)	:	base((IBaseObject)(ITrafficStreamJitterStatisticRx)comObject)
		{
			this.comObject = (ITrafficStreamJitterStatisticRx)comObject;
		}

		internal TrafficStreamJitterStatisticRx(ITrafficStreamJitterStatisticRx comObject)	:	base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path portNumber/streamNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static TrafficStreamJitterStatisticRx GetInstance(uint portNumber, uint streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Forwards to the filter-typed overload, so both routes resolve the path through the
			// same factory call.
			return GetInstance(new FilterPortNumber(portNumber), new FilterStreamNumber(streamNumber), factoryProvider);
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path streamNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		[Obsolete("Should use GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static TrafficStreamJitterStatisticRx GetInstance(uint streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			return GetInstance(new FilterStreamNumber(streamNumber), factoryProvider);
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path portNumber/streamNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		public static TrafficStreamJitterStatisticRx GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null when the factory returns some other type, and that null is
			// what gets passed to the event proxy wrapper.
			TrafficStreamJitterStatisticRx thisBaseObject = factoryProvider.InterfaceFactory.GetTrafficStreamJitterStatisticRx(portNumber, streamNumber) as TrafficStreamJitterStatisticRx;
			// Every GetInstance overload ends here, so callers always receive the instance wrapped
			// for the instrument's events rather than the bare wrapper.
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path streamNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		public static TrafficStreamJitterStatisticRx GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TrafficStreamJitterStatisticRx thisBaseObject = factoryProvider.InterfaceFactory.GetTrafficStreamJitterStatisticRx(streamNumber) as TrafficStreamJitterStatisticRx;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path testNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		public static TrafficStreamJitterStatisticRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TrafficStreamJitterStatisticRx thisBaseObject = factoryProvider.InterfaceFactory.GetTrafficStreamJitterStatisticRx(testNumber) as TrafficStreamJitterStatisticRx;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path testNumber/streamNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		public static TrafficStreamJitterStatisticRx GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TrafficStreamJitterStatisticRx thisBaseObject = factoryProvider.InterfaceFactory.GetTrafficStreamJitterStatisticRx(testNumber, streamNumber) as TrafficStreamJitterStatisticRx;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		///	<summary>
		///	Get the instance of the object corresponding to the full definition path portNumber/serviceNumber.
		///	If this object or a part of the path is protected and is not available at that moment, this method will block until these object are available or the watchdog times out.
		///	</summary>
		public static TrafficStreamJitterStatisticRx GetInstance(FilterPortNumber portNumber, FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// This overload goes through the Sat factory method; a port and service pair selects a
			// different object than a port and stream pair.
			TrafficStreamJitterStatisticRx thisBaseObject = factoryProvider.InterfaceFactory.GetSatTrafficStreamJitterStatisticRx(portNumber, serviceNumber) as TrafficStreamJitterStatisticRx;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		#region Properties

		///	<summary>
		///	Minimum Delay measured in this stream (end to end)
		///	- Reset by ResetStatistics
		///	</summary>
		public Double MinimumDelay
		{
			get
			{
				return comObject.MinimumDelay;
			}
		}

		///	<summary>
		///	Maximum Delay measured in this stream (end to end)
		///	- Reset by ResetStatistics
		///	</summary>
		public Double MaximumDelay
		{
			get
			{
				return comObject.MaximumDelay;
			}
		}

		///	<summary>
		///	Last Delay measured in this stream from the last packet received (end to end)
		///	- Reset by ResetStatistics
		///	</summary>
		public Double LastDelay
		{
			get
			{
				return comObject.LastDelay;
			}
		}

		///	<summary>
		///	Average Delay measured in this stream (end to end)
		///	- Reset by ResetStatistics
		///	</summary>
		public Double AverageDelay
		{
			get
			{
				return comObject.AverageDelay;
			}
		}

		///	<summary>
		///	Current delay measured in this stream from last groupe of packets received (end to end).
		/// This value is the jitter for SAT.
		///	- Not reset by ResetStatistics
		///	</summary>
		public Double CurrentDelay
		{
			get
			{
				// Unlike the Minimum, Maximum, Last and Average delays, this value survives
				// ResetStatistics, so it can hold data from before the last reset.
				return comObject.CurrentDelay;
			}
		}
	
		///	<summary>
		///	Access a counter of the stream jitter statistic
		///	</summary>
		///	<param name="counterType">Counter Type</param>
		///	<returns>Return object ICounter</returns>
		public Ralsanex.Protocol.Instrument.Interop.ICounter	 GetCounter(Ralsanex.Protocol.Instrument.Interop.ETrafficStreamJitterCounterType counterType)
		{
			// A new Counter wrapper is built on every call, so two calls with the same counter
			// type return two distinct wrapper objects.
			return new Ralsanex.Protocol.Design.Instrument.Counter(comObject.GetCounter(counterType));
		}
	
		///	<summary>
		///	Current average of measured delays
		///	- Not reset by ResetStatistics
		///	</summary>
		public Double EstimatedJitter
		{
			get
			{
				return comObject.EstimatedJitter;
			}
		}

		///	<summary>
		///	Percentage of packet counts received below measurement threshold jitter values
		///	- Not reset by ResetStatistics
		///	</summary>
		public Double BelowMeasurementThreshold
		{
			get
			{
				return comObject.BelowMeasurementThreshold;
			}
		}
		
		///	<summary>
		///	state of jitter validity (jitter value measured may be source of error, please consider alarm associated)
		///	- Not reset by ResetStatistics
		///	</summary>
		public Boolean CurrentJitterValidity
		{
			get
			{
				return comObject.CurrentJitterValidity;
			}
		}

		#endregion
	}
}
