/*
 * Wraps a COM ISdtInjectionRx object, with MeasurementStatus read and written straight through to
 * it. The GetInstance overloads ask the factory for the object, either for a given port or with no
 * port, and wrap it in an event proxy bound to the factory's instrument. The uint overload only
 * converts its argument to FilterPortNumber.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Instrument
{
    public class SdtInjectionRx : BaseObject, Interop.ISdtInjectionRx
    {
        private readonly Interop.ISdtInjectionRx comObject;

        internal SdtInjectionRx(object comObject)
            : base((Interop.ISdtInjectionRx)comObject)
        {
            // A wrong type throws InvalidCastException here, and already at the base call.
            this.comObject = (Interop.ISdtInjectionRx)comObject;
        }

        internal SdtInjectionRx(Interop.ISdtInjectionRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static SdtInjectionRx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        public static SdtInjectionRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // A factory result of another type becomes null through "as".
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSdtInjectionRx(portNumber) as SdtInjectionRx;
            return WrapBaseObjectInEventProxy<SdtInjectionRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        public static SdtInjectionRx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // Asks the factory for the object with no port filter.
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSdtInjectionRx() as SdtInjectionRx;
            return WrapBaseObjectInEventProxy<SdtInjectionRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region ISdtInjectionRx Members

        public bool MeasurementStatus
        {
            get { return comObject.MeasurementStatus; }
            // Assignments go straight to the COM object and are not kept in the wrapper.
            set { comObject.MeasurementStatus = value; }
        }

        #endregion
    }
}
