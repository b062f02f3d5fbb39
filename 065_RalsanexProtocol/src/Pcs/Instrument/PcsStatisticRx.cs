namespace Ralsanex.Protocol.Pcs.Instrument
{
    using KernosPlatform;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using System;

    /// <summary>
    /// Real-time statistics about the PCS traffic received by the instrument.
    /// </summary>
    public class PcsStatisticRx : BaseObject, IPcsStatisticRx
    {
        /// <summary>
        /// COM interface that is encapsulated.
        /// </summary>
        private readonly IPcsStatisticRx comObject;

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal PcsStatisticRx(object comObject) : base((IBaseObject)comObject)
        {
            // The base call casts to IBaseObject first, so an object lacking that interface throws
            // before this second cast runs.
            this.comObject = (IPcsStatisticRx)comObject;
        }

        /// <summary>
        /// Creation of a high level encapsulation for an interface.
        /// </summary>
        internal PcsStatisticRx(IPcsStatisticRx comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// 8xxx protocol instrument factory method. Should not use directly.
        /// </summary>
        /// <param name="instrument">IProtocolInstrument encapsulated instrument.</param>
        /// <param name="path">Path.</param>
        /// <returns>COM interface to PcsStatisticRx</returns>
        public static IPcsStatisticRx GetInstanceWithPath(ProtocolInstrument instrument, string path)
        {
            // Resolution goes by path through the instrument and uses this class's creator; a
            // result of another type becomes null.
            PcsStatisticRx baseObject = (instrument.GetInterfaceInstance(path, m_baseObjectCreatable)) as PcsStatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, instrument);
        }

        /// <summary>
        /// 8xxx protocol instrument factory method. Should not use directly.
        /// </summary>
        /// <param name="instrument">IProtocolInstrument encapsulated instrument.</param>
        /// <param name="path">Path.</param>
        /// <param name="safeObjectNotification">Safe object notification</param>
        /// <returns>COM interface to PcsStatisticRx</returns>
        public static IPcsStatisticRx GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
        {
            IPcsStatisticRx pcsStatisticRx = GetInstanceWithPath(instrument, path);
            // Registers the result after it has been wrapped, so the notification target is the
            // proxy, not the bare wrapper; the "as" cast can pass null.
            safeObjectNotification.Register(pcsStatisticRx as IBaseObjectNotification);
            return pcsStatisticRx;
        }

        /// <summary>
        /// Get a <see cref="PcsStatisticRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
        public static PcsStatisticRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Obsolete shim that wraps the raw port number.
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Get a <see cref="PcsStatisticRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static PcsStatisticRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            PcsStatisticRx baseObject = factoryProvider.InterfaceFactory.GetPcsStatisticRx() as PcsStatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }


        /// <summary>
        /// Get a <see cref="PcsStatisticRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="portNumber"><see cref="FilterPortNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static PcsStatisticRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            PcsStatisticRx baseObject = factoryProvider.InterfaceFactory.GetPcsStatisticRx(portNumber) as PcsStatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Get a <see cref="PcsStatisticRx" /> interface that permits to set and retrieve configuration.
        /// </summary>
        /// <param name="testNumber"><see cref="FilterTestNumber" /> to set/retrieve filtered information.</param>
        /// <param name="factoryProvider">Provider of an <see cref="IInterfaceFactoryProvider"/>.</param>
        public static PcsStatisticRx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            PcsStatisticRx baseObject = factoryProvider.InterfaceFactory.GetPcsStatisticRx(testNumber) as PcsStatisticRx;
            return BaseObject.WrapBaseObjectInEventProxy(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// State of the link status.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [link status]; otherwise, <c>false</c>.
        /// </value>
        public bool LinkStatus
        {
            get
            {
                return this.comObject.LinkStatus;
            }
        }

        /// <summary>
        /// Get alarm.
        /// </summary>
        /// <param name="alarmType">Alarm type.</param>
        /// <returns>Alarm</returns>
        public ComAlarm GetAlarm(EPcsAlarmType alarmType)
        {
            // Each call builds a fresh Alarm from the instrument, so the alarm is never cached
            // between calls.
            return new Alarm(this.comObject.GetAlarm(alarmType));
        }

        /// <summary>
        /// Get error.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <returns>Error.</returns>
        public ComError GetError(EPcsErrorType errorType)
        {
            // A new Error wrapper is built on every call.
            return new Error(this.comObject.GetError(errorType));
        }

        /// <summary>
        /// Used by GetInstanceWithPath to build this wrapper from a path lookup.
        /// </summary>
        private static IBaseObjectCreatable m_baseObjectCreatable = new PcsStatisticRxCreator();
    }

    /// <summary>
    /// PcsStatisticRx
    /// </summary>
    public class PcsStatisticRxCreator : IBaseObjectCreatable  
    {
        /// <summary>
        /// Creatable object
        /// </summary>
        /// <param name="comObject">COM object.</param>
        /// <returns>Base COM object.</returns>
        public IBaseObject Create(object comObject)
        {
            // Relies on the object constructor, so both the IBaseObject and the IPcsStatisticRx
            // casts must succeed.
            return new PcsStatisticRx(comObject);
        }

        /// <summary>
        /// Type getter
        /// </summary>
        /// <returns>Object type.</returns>
        public Type GetWrapperType()
        {
            return typeof(PcsStatisticRx);
        }
    }
}
