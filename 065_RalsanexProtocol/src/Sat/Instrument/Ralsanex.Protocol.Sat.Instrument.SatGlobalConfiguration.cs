/*
 * Wraps a COM Sat global configuration object. Three boolean status properties read and write
 * through to it, and ResetConfiguration forwards the reset call. Callers obtain it through
 * GetInstance, which fetches the object from the interface factory and passes it to the event
 * proxy wrapper.
 */
namespace Ralsanex.Protocol.Sat.Instrument
{
    using System;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class SatGlobalConfiguration : Ralsanex.Protocol.Design.Instrument.BaseConfiguration, Ralsanex.Protocol.Instrument.Interop.ISatGlobalConfiguration
    {
        private readonly Ralsanex.Protocol.Instrument.Interop.ISatGlobalConfiguration comObject;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// ISatGlobalConfiguration.
        /// </summary>
        internal SatGlobalConfiguration(Object comObject) : base(comObject)
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.ISatGlobalConfiguration) comObject;
        }

        internal SatGlobalConfiguration(Ralsanex.Protocol.Instrument.Interop.ISatGlobalConfiguration comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        public static Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider) 
        {
            // The as cast turns any other factory result type into null, and that null is passed
            // to the proxy wrapper.
            SatGlobalConfiguration returnValue = factoryProvider.InterfaceFactory.GetSatGlobalConfiguration() as SatGlobalConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<SatGlobalConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Nothing is cached. Every get or set is a COM call, so a value read after
        /// ResetConfiguration comes straight from the COM object.
        /// </summary>
        public bool SingleServiceTestStatus
        {
            get
            {
                return comObject.SingleServiceTestStatus;
            }
            set
            {
                comObject.SingleServiceTestStatus = value;
            }
        }

        public bool MultiServiceTestStatus
        {
            get
            {
                return comObject.MultiServiceTestStatus;
            }
            set
            {
                comObject.MultiServiceTestStatus = value;
            }
        }

        public bool DirectionCouplingStatus
        {
            get
            {
                return comObject.DirectionCouplingStatus;
            }
            set
            {
                comObject.DirectionCouplingStatus = value;
            }
        }

        public void ResetConfiguration()
        {
            // Only forwards the call. Any effect on the status properties comes from the COM
            // object and shows up on the next read.
            comObject.ResetConfiguration();
        }
    }
}
