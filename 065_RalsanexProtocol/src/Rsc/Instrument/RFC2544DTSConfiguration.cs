/*
 * Wraps an IRFC2544DTSConfig COM object, exposing Connect and Disconnect by remote IP address and
 * a read-only status flag, each forwarded straight to the COM object. Instances come either from a
 * ProtocolInstrument's own interface factory or, by port number, from a factory provider. Each
 * result is wrapped in an event proxy tied to the instrument.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
    public class RFC2544DTSConfiguration : BaseConfiguration, IRFC2544DTSConfig
    {
        private readonly IRFC2544DTSConfig comObject;

      
        #region Constructors

        /// <summary>
        /// Typed constructor; the base constructor still runs before the field is set.
        /// </summary>
        internal RFC2544DTSConfiguration(IRFC2544DTSConfig comObject)
            : base(comObject)
        {

            this.comObject = comObject;

        }

        /// <summary>
        /// The cast throws InvalidCastException if the object is not an IRFC2544DTSConfig.
        /// </summary>
        internal RFC2544DTSConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (IRFC2544DTSConfig)comObject;
        }

        #endregion

        public static RFC2544DTSConfiguration GetInstance(ProtocolInstrument instrument)
        {
            // Uses the given instrument directly, both for the factory lookup and as the proxy's
            // instrument, with no port filter.
            var baseObject = instrument.InterfaceFactory.GetRFC2544DTSConfiguration() as RFC2544DTSConfiguration;

            return (RFC2544DTSConfiguration)BaseObject.WrapBaseObjectInEventProxy<RFC2544DTSConfiguration>(baseObject, instrument);
        }

        [Obsolete("Should use GetInstance(FilterPortNumber rfcPortNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static RFC2544DTSConfiguration GetInstance(uint rfcPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Raw port wrapped in FilterPortNumber, then passed to the typed overload.
            return GetInstance(new FilterPortNumber(rfcPortNumber), factoryProvider);
        }

        public static RFC2544DTSConfiguration GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Gets the port's object from GetRFC2544DTSConfiguration. If that result is not an
            // RFC2544DTSConfiguration, the "as" cast yields null.
            var baseObject = factoryProvider.InterfaceFactory.GetRFC2544DTSConfiguration(portNumber) as RFC2544DTSConfiguration;

            return (RFC2544DTSConfiguration)BaseObject.WrapBaseObjectInEventProxy<RFC2544DTSConfiguration>(baseObject, factoryProvider.InterfaceFactory.Instrument);
        }


        public void Connect(String remoteIpAddress)
        {
            // The address string is passed through without checks here.
            this.comObject.Connect(remoteIpAddress);
        }

        public void Disconnect(String remoteIpAddress)
        {
            // Takes the same address argument as Connect.
            this.comObject.Disconnect(remoteIpAddress);
        }


        #region Properties

        public bool rfc2544dtsstatus
        {
            // Read-only; each read queries the COM object again.
            get { return this.comObject.rfc2544dtsstatus; }
        }
     

        #endregion

    }

}
