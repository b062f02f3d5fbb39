namespace Ralsanex.Protocol.Mac.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using System;

    /// <summary>
    /// Real-time statistic about the MAC traffic transmitted by the instrument.
    /// </summary>
    public class MacStatisticTx : BaseObject, IMacStatisticTx
    {
        /// <summary>
        /// Assigned only in the constructors; every member dereferences it.
        /// </summary>
        private readonly IMacStatisticTx comObject;

        /// <summary>
        /// Get a <see cref="MacStatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static MacStatisticTx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Obsolete shim forwarding to the FilterPortNumber overload.
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="MacStatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static MacStatisticTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result that is not a MacStatisticTx becomes null, and that null is handed
            // to the proxy.
            MacStatisticTx baseObject = factoryProvider.InterfaceFactory.GetMacStatisticTx( portNumber) as MacStatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="MacStatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static MacStatisticTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            MacStatisticTx baseObject = factoryProvider.InterfaceFactory.GetMacStatisticTx(testNumber) as MacStatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="MacStatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="streamNumber"><see cref="FilterStreamNumber" /> to set/retrieve filtered information.</param> 
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static MacStatisticTx GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
        {
            MacStatisticTx baseObject = factoryProvider.InterfaceFactory.GetMacStatisticTx(testNumber, streamNumber) as MacStatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="MacStatisticTx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static MacStatisticTx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // Lookup with no filter; the factory picks the default selection.
            MacStatisticTx baseObject = factoryProvider.InterfaceFactory.GetMacStatisticTx() as MacStatisticTx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal MacStatisticTx(object comObject) : base((IBaseObject)(IMacStatisticTx)comObject)
        {
            // Casting through IMacStatisticTx first makes a wrong object fail on that interface
            // before the IBaseObject cast is tried.
            this.comObject = (IMacStatisticTx)comObject;
        }

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal MacStatisticTx(IMacStatisticTx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Get error.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <returns>Error.</returns>
        public ComError GetError(EMacErrorType errorType)
        {
            return new Error(this.comObject.GetError(errorType));
        }


        /// <summary>
        /// Get counter.
        /// </summary>
        /// <param name="counterType">Counter type.</param>
        /// <returns>Counter.</returns>
        public ICounter GetCounter(EMacCounter counterType)
        {
            // Every call makes a new Counter wrapper with a fresh read from the instrument.
            return new Counter(this.comObject.GetCounter(counterType));
        }

        /// <summary>
        /// Pause time.
        /// </summary>
        public ComPauseTime PauseTime
        {
            get
            {
                // The COM property is cast to IPauseTime explicitly, so a different object type
                // throws InvalidCastException here.
                return new PauseTime((IPauseTime)this.comObject.PauseTime);
            }
        }

        /// <summary>
        /// Tx traffic utilization.
        /// </summary>
        public double UtilizationTx
        {
            get
            {
                // Read live on each access, never cached.
                return this.comObject.UtilizationTx;
            }
        }


        /// <summary>
        /// Tx traffic bandwidth.
        /// </summary>
        public double BandwidthTx
        {
            get
            {
                return this.comObject.BandwidthTx;
            }
        }
    }
}
