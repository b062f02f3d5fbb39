using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using System;

namespace Ralsanex.Protocol.Pattern.Instrument
{
	///	<summary>
	///	The class represents the PatternStatisticRX interface.
	///	</summary>
	///	
	///	<remarks>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</remarks>
	public class PatternStatisticRx : BaseObject, IPatternStatisticRx
	{
		/// <summary>
		/// Every member forwards through this reference; no values are copied.
		/// </summary>
		private readonly IPatternStatisticRx comObject;

		///	\cond NoCOM
		internal PatternStatisticRx(object comObject) : base((IPatternStatisticRx)comObject)
		{
			// The cast throws when the object does not implement IPatternStatisticRx.
			this.comObject = (IPatternStatisticRx)comObject;
		}
		///	\endcond
		
		///	<summary>
		///	Wraps the passed COM objaect.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object or an object implementing IPatternStatisticRx to
		///	wrap.
		///	</param>
		internal PatternStatisticRx(IPatternStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.PatternStatisticRx.GetInstance(FilterPortNumber,ProtocolInstrument)"/>.
		///	</summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, ProtocolInstrument instrument) instead.")]
		public static PatternStatisticRx GetInstance(uint portNumber, ProtocolInstrument instrument)
		{
			// Kept for callers that pass a raw port number; it wraps the number in a
			// FilterPortNumber and delegates.
			return GetInstance(new FilterPortNumber(portNumber), instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.PatternStatisticRx.GetInstance(FilterPortNumber,ProtocolInstrument)"/>.
		///	</summary>
		public static PatternStatisticRx GetInstance(FilterPortNumber portNumber, ProtocolInstrument instrument)
		{
			// Null when the factory returns some other type; the proxy wrapper then receives null.
			PatternStatisticRx rc = instrument.InterfaceFactory.GetPatternStatisticRx(portNumber) as PatternStatisticRx;
			return WrapBaseObjectInEventProxy(rc, instrument);
		}

		///	<summary>
		///	Retrieves a new instance of the PatternStatisticRX interface.
		///	</summary>
		///	
		///	<param name="instrument">
		///	The ProtocolInstrument instance used to create the new interface.
		///	</param>
		///	
		///	<returns>
		///	An implementation of the interface.
		///	</returns>
		///	
		///	<remarks>
		///	This method is only intended for internal use by the
		///	"Protocol" application.
		///	</remarks>
		public static PatternStatisticRx GetInstance(ProtocolInstrument instrument)
		{
			// Unfiltered lookup; which instance is chosen is left to the interface factory.
			PatternStatisticRx rc = instrument.InterfaceFactory.GetPatternStatisticRx() as PatternStatisticRx;
			return WrapBaseObjectInEventProxy(rc, instrument);
		}
		
		#region Methods

		///	<summary>
		///	See <see cref="IPatternStatisticRx.GetError(EPatternErrorType)" />.
		///	</summary> 
		public ComError GetError(EPatternErrorType errorType)
		{
			// A fresh Error wrapper is created around each COM result.
			return new Ralsanex.Protocol.Design.Instrument.Error(comObject.GetError(errorType));
		}

		///	<summary>
		///	See <see cref="IPatternStatisticRx.GetAlarm(EPatternAlarmType)" />.
		///	</summary> 
		public ComAlarm GetAlarm(EPatternAlarmType alarmType)
		{
			return new Ralsanex.Protocol.Design.Instrument.Alarm(comObject.GetAlarm(alarmType));
		}

		#endregion
	}
}
