namespace Ralsanex.Protocol.Electrical.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using KernosPlatform;

    /// <summary>
    /// Rj45 Ethernet transmitter.
    /// </summary>
    public class ElectricalRj45ConfigurationTx : BaseConfiguration, IElectricalRj45ConfigurationTx
    {
        /// <summary>
        /// COM interface.
        /// </summary>
        private readonly IElectricalRj45ConfigurationTx comObject;

        /// <summary>
        /// Internal constructor of <see cref="ElectricalRj45ConfigurationTx" />
        /// </summary>
        /// <param name="comObject">COM interface.</param>
        internal ElectricalRj45ConfigurationTx(object comObject) : base(comObject)
        {
            // The cast fails at construction when the object is not an Rj45 Tx configuration.
            this.comObject = (IElectricalRj45ConfigurationTx)comObject;
        }

        /// <summary>
        /// Internal constructor of <see cref="ElectricalRj45ConfigurationTx" />
        /// </summary>
        /// <param name="comObject">COM interface.</param>
        internal ElectricalRj45ConfigurationTx(IElectricalRj45ConfigurationTx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ConfigurationTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static ElectricalRj45ConfigurationTx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Obsolete shim forwarding to the FilterPortNumber overload.
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ConfigurationTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ConfigurationTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A null reaches the proxy when the factory returns some other type.
            ElectricalRj45ConfigurationTx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ConfigurationTx(portNumber) as ElectricalRj45ConfigurationTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ConfigurationTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ConfigurationTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45ConfigurationTx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ConfigurationTx(testNumber) as ElectricalRj45ConfigurationTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="ElectricalRj45ConfigurationTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static ElectricalRj45ConfigurationTx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45ConfigurationTx baseObject = factoryProvider.InterfaceFactory.GetElectricalRj45ConfigurationTx() as ElectricalRj45ConfigurationTx;
            // Unfiltered lookup, wrapped in the event proxy.
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Gets and sets crossover status.
        /// </summary>
        public bool CrossoverStatus
        {
            get
            {
                return this.comObject.CrossoverStatus;
            }
            set
            {
                // Written straight through to the instrument; the setter does no local check.
                this.comObject.CrossoverStatus = value;
            }
        }

        /// <summary>
        /// Get or set crossover mode: Not swapped(False), Swapped (True).
        /// </summary>
        public bool CrossoverMode
        {
            get
            {
                // false means not swapped and true means swapped, per the property summary.
                return this.comObject.CrossoverMode;
            }

            set
            {
                // Set independently of CrossoverStatus; this setter does not touch or read that
                // property.
                this.comObject.CrossoverMode = value;
            }
        }

    }
}
