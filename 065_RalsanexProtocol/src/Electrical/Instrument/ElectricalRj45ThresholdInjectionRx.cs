namespace Ralsanex.Protocol.Electrical.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using KernosPlatform;
    using Ralsanex.Protocol.ExpertMode.Instrument;

    /// <summary>
    /// Rj45 Ethernet Analyzer,
    /// </summary>
    public class ElectricalRj45ThresholdInjectionRx : BaseThresholdInjection, IElectricalRj45ThresholdInjectionRx
    {
        /// <summary>
        /// Typed handle kept next to the base class's own reference to the same object.
        /// </summary>
        private readonly IElectricalRj45ThresholdInjectionRx comObject;

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal ElectricalRj45ThresholdInjectionRx(object comObject) : base(comObject)
        {
            // The cast throws at construction when the object is not an Rx threshold injection.
            this.comObject = (IElectricalRj45ThresholdInjectionRx)comObject;
        }

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal ElectricalRj45ThresholdInjectionRx(IElectricalRj45ThresholdInjectionRx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ThresholdInjectionRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static ElectricalRj45ThresholdInjectionRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Obsolete shim that wraps the raw port number.
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ThresholdInjectionRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ThresholdInjectionRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A result of another type becomes null through "as" before it is proxied.
            ElectricalRj45ThresholdInjectionRx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdInjectionRx(portNumber) as ElectricalRj45ThresholdInjectionRx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ThresholdInjectionRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ThresholdInjectionRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45ThresholdInjectionRx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdInjectionRx() as ElectricalRj45ThresholdInjectionRx;
            // No filter; the factory chooses which instance to return.
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ThresholdInjectionRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ThresholdInjectionRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45ThresholdInjectionRx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ThresholdInjectionRx(testNumber) as ElectricalRj45ThresholdInjectionRx;
            // Proxy tied to the factory's instrument, like the other overloads.
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }
    }
}
