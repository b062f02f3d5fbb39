/*
 * Wraps a COM SAT multi-service configuration. The constructors give the object to
 * BaseConfiguration and keep a typed reference. GetInstance gets the instance from the interface
 * factory and wraps it in an event proxy for the factory's instrument. TestDuration reads and
 * writes straight through to the COM object.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ISatMultiServiceConfiguration"/>
    /// <seealso cref="Ralsanex.Protocol.Instrument.Interop.ComSatMultiServiceConfiguration"/>
    public class SatMultiServiceConfiguration : BaseConfiguration, ISatMultiServiceConfiguration
    {
        private readonly ISatMultiServiceConfiguration comObject;

        internal SatMultiServiceConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (ISatMultiServiceConfiguration)comObject;
        }

        internal SatMultiServiceConfiguration(ISatMultiServiceConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>Gets SatMultiServiceConfiguration from server</summary>
        public static SatMultiServiceConfiguration GetInstance(Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // If the factory returns some other type, the as cast gives null instead of throwing,
            // and that null is passed on to WrapBaseObjectInEventProxy.
            SatMultiServiceConfiguration result = factoryProvider.InterfaceFactory.GetSatMultiServiceConfiguration() as SatMultiServiceConfiguration;
            return Design.Instrument.BaseObject.WrapBaseObjectInEventProxy<SatMultiServiceConfiguration>(result, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>Gets and sets test duration</summary>
        public int TestDuration
        {
            get { return comObject.TestDuration; }
            // No range check is made here, so any int value reaches the COM object unchanged.
            set { comObject.TestDuration = value; }
        }
    }
}
