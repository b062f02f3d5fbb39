using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Interop=Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pattern.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects, should not be used directly.</summary>
	public class PatternThresholdStatistic : BaseThresholdStatistic, Interop.IPatternThresholdStatistic
	{
		private readonly Interop.IPatternThresholdStatistic comObject = null;

		internal PatternThresholdStatistic(object comObject)
			: base(comObject)
		{
			this.comObject = (Interop.IPatternThresholdStatistic)comObject;
		}
		
		internal PatternThresholdStatistic(Interop.IPatternThresholdStatistic comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}
		
		/// <summary>Gets an instance of the PatternThresholdStatistic class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternThresholdStatistic instance wrapping a COM object.</returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static PatternThresholdStatistic GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Forwards a raw uint port number by wrapping it in a FilterPortNumber.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}	
	
		/// <summary>Gets an instance of the PatternThresholdStatistic class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternThresholdStatistic instance wrapping a COM object.</returns>
		public static PatternThresholdStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// A non-PatternThresholdStatistic result from the factory becomes null through the
			// "as" cast before wrapping.
			var toWrap = factoryProvider.InterfaceFactory.GetPatternThresholdStatistic(portNumber) as PatternThresholdStatistic;
			// Callers receive the event proxy around the wrapper, bound to the factory's
			// instrument.
			return BaseObject.WrapBaseObjectInEventProxy<PatternThresholdStatistic>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
		
		/// <summary>Gets an instance of the PatternThresholdStatistic class.</summary>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A PatternThresholdStatistic instance wrapping a COM object.</returns>
		public static PatternThresholdStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			var toWrap = factoryProvider.InterfaceFactory.GetPatternThresholdStatistic() as PatternThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<PatternThresholdStatistic>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
	}
}
