using System;
using Ralsanex;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Electrical.Instrument 
{
    /// <summary>
    /// The (marshalable) class that is used to manage all of the ElectricalRj45 received statistic
    /// thresholds.  This object is a wrapper for the COM object of the same name
    /// (ElectricalRj45ThresholdStatisticRxClass). 
    /// 
    /// Note: In general, COM wrapper objects should not be returned from the interop interface factory. 
    /// The object factories should be used instead in order to create the wrapper objects.
    /// </summary>
	public class ElectricalRj45ThresholdStatisticRx : BaseThresholdStatistic, IElectricalRj45ThresholdStatisticRx
    {
		/// <summary>
		/// The base constructor casts to IBaseThresholdStatistic, then this cast needs the Rx
		/// interface; either failing cast throws.
		/// </summary>
		internal ElectricalRj45ThresholdStatisticRx(Object comObject) : base(comObject)
		{
            this.comObject = (IElectricalRj45ThresholdStatisticRx) comObject;
        }

        internal ElectricalRj45ThresholdStatisticRx(IElectricalRj45ThresholdStatisticRx comObject)
            :base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="portNumber">The port (corresponds to a ProtocolInstrument object model instance)</param>
        /// <param name="factoryProvider">InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this object if we find it</returns>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public new static ElectricalRj45ThresholdStatisticRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Wraps the raw port number in FilterPortNumber and defers to the overload below, so
            // both calls give the same result.
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }
    
        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="portNumber">The port (corresponds to a ProtocolInstrument object model instance)</param>
        /// <param name="factoryProvider">InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this object if we find it</returns>
        public new static ElectricalRj45ThresholdStatisticRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // "as" yields null when the factory returns anything other than this wrapper type, and
            // that null is still passed on for wrapping.
            ElectricalRj45ThresholdStatisticRx electricalRj45ThresholdStatisticRx = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdStatisticRx(portNumber) as ElectricalRj45ThresholdStatisticRx;
    
            // Returns the event-proxy wrapper bound to the factory's instrument. This hides the
            // base GetInstance rather than overriding it.
            return WrapBaseObjectInEventProxy<ElectricalRj45ThresholdStatisticRx>(electricalRj45ThresholdStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }
    
        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="testNumber">The test (corresponds to a Test object model instance)</param>
        /// <param name="factoryProvider">InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this object if we find it</returns>
        public new static ElectricalRj45ThresholdStatisticRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Lookup by test instead of port, with the same null and wrapping rules.
            ElectricalRj45ThresholdStatisticRx electricalRj45ThresholdStatisticRx = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdStatisticRx(testNumber) as ElectricalRj45ThresholdStatisticRx;
    
            return WrapBaseObjectInEventProxy<ElectricalRj45ThresholdStatisticRx>(electricalRj45ThresholdStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }
    
        /// <summary>
        /// Returns an instance of this object that matches the provided parameters
        /// </summary>
        /// <param name="factoryProvider">InterfaceFactoryProvider that has the object model</param>
        /// <returns>We'll return this object if we find it</returns>
        public new static ElectricalRj45ThresholdStatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // Lookup with no filter at all. Which instance the factory picks is decided by the
            // factory.
            ElectricalRj45ThresholdStatisticRx electricalRj45ThresholdStatisticRx = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdStatisticRx() as ElectricalRj45ThresholdStatisticRx;
    
            return WrapBaseObjectInEventProxy<ElectricalRj45ThresholdStatisticRx>(electricalRj45ThresholdStatisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// A separate field from the base class's field; both refer to the same COM object.
        /// </summary>
        private readonly IElectricalRj45ThresholdStatisticRx comObject;
    }
}
