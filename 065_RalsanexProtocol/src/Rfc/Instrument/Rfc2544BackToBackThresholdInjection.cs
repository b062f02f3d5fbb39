using System;
using Ralsanex;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument 
{
    /// <summary>
    /// The (marshalable) class that is used to manage all of the Rfc2544BackToBack test thresholds.
    /// This object is a wrapper for the COM object of the same name (Rfc2544BackToBackThresholdInjectionClass). 
    /// 
    /// Note: In general, COM wrapper objects should not be returned from the interop interface factory. 
    /// The object factories should be used instead in order to create the wrapper objects.
    /// </summary>
	public class Rfc2544BackToBackThresholdInjection : BaseThresholdInjection, IRFC2544BackToBackThresholdInjection
    {
		/// <summary>
		/// The base constructor casts to IBaseThresholdInjection, then this cast needs the narrower
		/// interface; either failing cast throws.
		/// </summary>
		internal Rfc2544BackToBackThresholdInjection(Object comObject) : base(comObject)
		{
            this.comObject = (IRFC2544BackToBackThresholdInjection) comObject;
		}

        internal Rfc2544BackToBackThresholdInjection(IRFC2544BackToBackThresholdInjection comObject)
            : base (comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="flowNumber">Which flow number do you care about</param>
        /// <param name="frameSizeNumber">Which frame size number do you care about</param>
        /// <param name="factoryProvider">The InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this if we find it</returns>
        [Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
        public new static Rfc2544BackToBackThresholdInjection GetInstance(uint flowNumber, uint frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps the raw numbers in filter types and defers to the overload below, so both
            // calls give the same result.
            return GetInstance(new FilterFlowNumber(flowNumber), new FilterFrameSize(frameSizeNumber), factoryProvider);
        }

        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="flowNumber">Which flow number do you care about</param>
        /// <param name="frameSizeNumber">Which frame size number do you care about</param>
        /// <param name="factoryProvider">The InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this if we find it</returns>
        public new static Rfc2544BackToBackThresholdInjection GetInstance(FilterFlowNumber flowNumber, FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // "as" yields null when the factory returns anything other than this wrapper type, and
            // that null is still passed on for wrapping.
            Rfc2544BackToBackThresholdInjection rfc2544BackToBackThresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544BackToBackThresholdInjection(flowNumber, frameSizeNumber) as Rfc2544BackToBackThresholdInjection;
    
            // Returns the event-proxy wrapper from the base helper, bound to the factory's
            // instrument. This hides the base GetInstance rather than overriding it.
            return WrapBaseObjectInEventProxy<Rfc2544BackToBackThresholdInjection>(rfc2544BackToBackThresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }
    
        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="frameSizeNumber">Which frame size number do you care about</param>
        /// <param name="factoryProvider">The InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this if we find it</returns>
        public new static Rfc2544BackToBackThresholdInjection GetInstance(FilterFrameSize frameSizeNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Frame-size-only lookup, with the same null and wrapping rules as the flow overload.
            Rfc2544BackToBackThresholdInjection rfc2544BackToBackThresholdInjection = factoryProvider.InterfaceFactory.GetRfc2544BackToBackThresholdInjection(frameSizeNumber) as Rfc2544BackToBackThresholdInjection;
    
            return WrapBaseObjectInEventProxy<Rfc2544BackToBackThresholdInjection>(rfc2544BackToBackThresholdInjection, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// A separate field from the base class's field; both refer to the same COM object.
        /// </summary>
        private readonly IRFC2544BackToBackThresholdInjection comObject;
   }
}
