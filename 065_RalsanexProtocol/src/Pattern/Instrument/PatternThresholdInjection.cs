using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Instrument
{
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.ExpertMode.Instrument;

	///	<summary>
	///	Threshold object is for SDT applications.
	///
	/// IMPORTANT: please refer on BaseThresholdInjection object for more details.
	///	</summary>
	///	<remarks>
	///	Compatible with application:
	/// 	BERT<BR>
	///	</remarks>
	public class PatternThresholdInjection : BaseThresholdInjection, IPatternThresholdInjection
	{
		/// <summary>
		/// Typed reference for the pattern-specific interface; the base class keeps the general
		/// threshold-injection behaviour.
		/// </summary>
		private readonly IPatternThresholdInjection comObject;

		internal PatternThresholdInjection(object comObject)	: base(comObject)
		{
			// The cast runs after the base constructor, so a wrong type throws only once the base
			// class has already taken the object.
			this.comObject = (IPatternThresholdInjection)comObject;
		}

		internal PatternThresholdInjection(IPatternThresholdInjection comObject)	: base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	Get the instance of the object corresponding to the definition path portNumber.
		///	If this object or a part of definition path are protected and are not available at that moment, this method will block until this object is available or watchdog times out.
		///	</summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static PatternThresholdInjection GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}
		
		///	<summary>
		///	Get the instance of the object corresponding to the definition path portNumber.
		///	If this object or a part of definition path are protected and are not available at that moment, this method will block until this object is available or watchdog times out.
		///	</summary>
		public static PatternThresholdInjection GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null when the factory returns another type, and null then goes
			// on to the event proxy wrapper.
			PatternThresholdInjection	thisBaseObject = factoryProvider.InterfaceFactory.GetPatternThresholdInjection(portNumber) as PatternThresholdInjection;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}

		///	<summary>
		///	Get the instance of the object.
		///	If this object or a part of definition path are protected and are not available at that moment, this method will block until this object is available or watchdog times out.
		///	</summary>
		public static PatternThresholdInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// This overload has no path filter, so which object comes back depends entirely on the
			// factory's default lookup.
			PatternThresholdInjection	thisBaseObject = factoryProvider.InterfaceFactory.GetPatternThresholdInjection() as PatternThresholdInjection;
			return WrapBaseObjectInEventProxy(thisBaseObject, factoryProvider.InterfaceFactory.Instrument);	
		}
	}
}
