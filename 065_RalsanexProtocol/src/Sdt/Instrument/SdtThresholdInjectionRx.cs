using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Interop=Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects, should not be used directly.</summary>
	public class SdtThresholdInjectionRx :
		BaseThresholdInjection, Interop.ISdtThresholdInjectionRx
	{
		private readonly Interop.ISdtThresholdInjectionRx comObject = null;

		internal SdtThresholdInjectionRx(object comObject)
			: base(comObject)
		{
			this.comObject = (Interop.ISdtThresholdInjectionRx)comObject;
		}
		
		/// <summary>Constructs a SdtThresholdInjectionRx by wrapping an ISdtThresholdInjectionRx instance.</summary>
		/// <param name="comObject">The ISdtThresholdInjectionRx to wrap.</param>
		public SdtThresholdInjectionRx(Interop.ISdtThresholdInjectionRx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>Gets an instance of the SdtThresholdInjectionRx class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A SdtThresholdInjectionRx instance wrapping a COM object.</returns>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static SdtThresholdInjectionRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Kept for callers passing a raw port number; it only wraps the value and forwards to
			// the FilterPortNumber overload.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}	
	
		/// <summary>Gets an instance of the SdtThresholdInjectionRx class.</summary>
		/// <param name="portNumber">The filter port.</param>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A SdtThresholdInjectionRx instance wrapping a COM object.</returns>
		public static SdtThresholdInjectionRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null if the factory returns something other than this wrapper
			// type, and that null is passed on to the event proxy.
			var toWrap = factoryProvider.InterfaceFactory.GetSdtThresholdInjectionRx(portNumber) as SdtThresholdInjectionRx;
			// The returned object is the event proxy wrapping toWrap, tied to the factory's
			// instrument, not toWrap itself.
			return BaseObject.WrapBaseObjectInEventProxy<SdtThresholdInjectionRx>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
		
		/// <summary>Gets an instance of the SdtThresholdInjectionRx class.</summary>
		/// <param name="factoryProvider">A COM object providing access to the Interface Factory.</param>
		/// <returns>A SdtThresholdInjectionRx instance wrapping a COM object.</returns>
		public static SdtThresholdInjectionRx GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			var toWrap = factoryProvider.InterfaceFactory.GetSdtThresholdInjectionRx() as SdtThresholdInjectionRx;
			return BaseObject.WrapBaseObjectInEventProxy<SdtThresholdInjectionRx>(toWrap, factoryProvider.InterfaceFactory.Instrument);
		}
	}
}
