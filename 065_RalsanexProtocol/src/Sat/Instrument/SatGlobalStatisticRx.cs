/*
 * Wraps a COM ISatGlobalStatisticRx object and forwards each verdict read to it unchanged.
 * GetInstance asks the factory for the object of a given port, casts it to this wrapper, and wraps
 * it in an event proxy bound to the factory's instrument.
 */
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{
    public class SatGlobalStatisticRx : BaseObject, Interop.ISatGlobalStatisticRx
    {
        private readonly Interop.ISatGlobalStatisticRx comObject;

        internal SatGlobalStatisticRx(object comObject)
            : base(comObject)
        {
            // The cast throws InvalidCastException if the object does not implement the interface.
            // The base class receives the object uncast.
            this.comObject = (Interop.ISatGlobalStatisticRx)comObject;
        }

        internal SatGlobalStatisticRx(Interop.ISatGlobalStatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        public static SatGlobalStatisticRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Because of the "as" cast, anything the factory returns that is not this wrapper type
            // becomes null before it reaches the proxy.
            var unwrappedObject = factoryProvider.InterfaceFactory.GetSatGlobalStatisticRx(portNumber) as SatGlobalStatisticRx;
            return WrapBaseObjectInEventProxy<SatGlobalStatisticRx>(unwrappedObject, factoryProvider.InterfaceFactory.Instrument);
        }

        #region ISatGlobalStatisticRx Members

        public bool GlobalVerdict
        {
            get { return comObject.GlobalVerdict; }
        }

        public bool get_SubTest1ServiceVerdict(int streamId)
        {
            // The stream id is passed to the COM object unchecked.
            return comObject.get_SubTest1ServiceVerdict(streamId);
        }

        public Interop.ESatGlobalVerdict SatSubTest1Verdict
        {
            get { return comObject.SatSubTest1Verdict; }
        }

        public Interop.ESatGlobalVerdict SatSubTest2Verdict
        {
            get { return comObject.SatSubTest2Verdict; }
        }

        public Interop.ESatGlobalVerdict SatSubTest1DTSVerdict
        {
            get { return comObject.SatSubTest1DTSVerdict; }
        }

        public Interop.ESatGlobalVerdict SatSubTest2DTSVerdict
        {
            get { return comObject.SatSubTest2DTSVerdict; }
        }
        #endregion
    }
}
