using System;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary>
	/// Implementation pritalia the RFC2544LatencyStatistic object.
	/// </summary>
	public class Rfc2544LatencyStatistic
	: Ralsanex.Protocol.Design.Instrument.BaseObject
	, Interop.IRFC2544LatencyStatistic
	{
		// BaseObject interface
		private readonly Interop.IRFC2544LatencyStatistic comObject;


		/// <summary>
		/// The private default constructor that avoids that the object be instantiated by the user.
		/// </summary>
		internal Rfc2544LatencyStatistic (object comObject)
		: base((Interop.IBaseObject) (Interop.IRFC2544LatencyStatistic) comObject)
		{
			// The object overload casts to the statistic interface before passing it to the base
			// class, so a wrong COM type throws InvalidCastException here.
			this.comObject = (Interop.IRFC2544LatencyStatistic) comObject;
		}
		/// <summary>
		/// The private default constructor that avoids that the object be instantiated by the user.
		/// </summary>
		internal Rfc2544LatencyStatistic (Interop.IRFC2544LatencyStatistic comObject)
		: base((Interop.IBaseObject) comObject)
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		[Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
		public static Rfc2544LatencyStatistic GetInstance(uint flowNumber,  uint frameSizeNumber,  Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
		{
			// The obsolete overload only wraps the raw numbers in filter objects and delegates, so
			// both overloads go through the same factory call.
			return GetInstance(new Ralsanex.Protocol.Design.Instrument.FilterFlowNumber(flowNumber), new Ralsanex.Protocol.Design.Instrument.FilterFrameSize(frameSizeNumber), factoryProvider);
		}
		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		public static Rfc2544LatencyStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterFlowNumber flowNumber,  Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber,  Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null when the factory returns another type, and that null is
			// what gets passed to WrapBaseObjectInEventProxy.
			Rfc2544LatencyStatistic comObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyStatistic(flowNumber, frameSizeNumber) as Rfc2544LatencyStatistic;
			return WrapBaseObjectInEventProxy<Rfc2544LatencyStatistic>(comObject, factoryProvider.InterfaceFactory.Instrument);
		}
		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		public static Rfc2544LatencyStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber,  Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
		{
			// This overload filters only by frame size and passes no flow number to the factory.
			Rfc2544LatencyStatistic comObject = factoryProvider.InterfaceFactory.GetRfc2544LatencyStatistic(frameSizeNumber) as Rfc2544LatencyStatistic;
			return WrapBaseObjectInEventProxy<Rfc2544LatencyStatistic>(comObject, factoryProvider.InterfaceFactory.Instrument);
		}


		/// <summary>
		/// Return the value of the specified attribute minimum value.
		/// Each units were provided (example: second), IUT must provide SI units.
		/// </summary>
		public override System.Object GetMemberMinValue(System.String memberId)
		{
			// Only "Rate" is wrapped in a BandwidthRate, because the COM layer returns it as a
			// bandwidth object. Every other member id falls through to the base implementation,
			// and a null memberId throws NullReferenceException.
			if (memberId.Equals("Rate") == true)
			{
				return new Ralsanex.Protocol.Design.Instrument.BandwidthRate((Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate) this.comObject.GetMemberMinValue(memberId));
			}
			else
			{
				    return base.GetMemberMinValue(memberId);
			}
		}
		/// <summary>
		/// Return the value of the specified attribute maximum.
		/// Each units were provided (example: second), IUT must provide SI units.
		/// </summary>
		public override System.Object GetMemberMaxValue(System.String memberId)
		{
			// This mirrors GetMemberMinValue: "Rate" comes back wrapped in a BandwidthRate and
			// every other id is handled by the base class.
			if (memberId.Equals("Rate") == true)
			{
				return new Ralsanex.Protocol.Design.Instrument.BandwidthRate((Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate) this.comObject.GetMemberMaxValue(memberId));
			}
			else
			{
				    return base.GetMemberMaxValue(memberId);
			}
		}

		/// <summary>
		/// Return the value of the RFC 2544 throughput latency rate.
		/// </summary>
		public Interop.ComBandwidthRate Rate
		{
			get
			{
				// Each read builds a new BandwidthRate wrapper, so two reads return distinct
				// instances.
				return new Ralsanex.Protocol.Design.Instrument.BandwidthRate((Ralsanex.Protocol.Instrument.Interop.IBandwidthRate) this.comObject.Rate);
			}
		}
		/// <summary>
		/// Return the RFC 2544 latency maximum result.
		/// </summary>
		public Interop.ComRFC2544LatencyResult Maximum
		{
			get
			{
				// The latency results are returned as-is from the COM object with no wrapper.
				return this.comObject.Maximum;
			}
		}
		/// <summary>
		/// Return the RFC 2544 latency minimum result.
		/// </summary>
		public Interop.ComRFC2544LatencyResult Minimum
		{
			get
			{
				return this.comObject.Minimum;
			}
		}
		/// <summary>
		/// Return the RFC 2544 latency current result.
		/// </summary>
		public Interop.ComRFC2544LatencyResult Current
		{
			get
			{
				return this.comObject.Current;
			}
		}
		/// <summary>
		/// Return the total average value for the RFC 2544 latency result.
		/// </summary>
		public Interop.ComRFC2544LatencyResult Average
		{
			get
			{
				return this.comObject.Average;
			}
		}
		/// <summary>
		/// Return the RFC 2544 frame size for which the value applies. 
		/// </summary>
		public System.Int32 FrameSize
		{
			get
			{
				return comObject.FrameSize;
			}
		}
		/// <summary>
		/// Return the RFC 2544 below measurement threshold value for latency.
		/// </summary>
		public System.Double BelowMeasurementThreshold
		{
			get
			{
				return comObject.BelowMeasurementThreshold;
			}
		}
	}
}
