/*
 * Wraps an instrument-side cable test pair statistic and exposes its wire map result, propagation
 * delay, length and distance to fault as read-only properties. The static GetInstance overloads
 * ask the provider's interface factory for the object by pair id, by test number, by port and
 * pair, or with no filter. Each overload casts the result to this class and passes it, with the
 * factory's Instrument, to WrapBaseObjectInEventProxy. The uint overload only wraps the port
 * number in a FilterPortNumber and delegates. Both constructors hand the same object to the base
 * class and to comObject, which every property reads through.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.CableTest.Instrument
{
    public class CableTestPairStatistic : BaseObject, ICableTestPairStatistic
    {
        private readonly ICableTestPairStatistic comObject;

        public static CableTestPairStatistic GetInstance(FilterPairId pairId, IInterfaceFactoryProvider factoryProvider)
        {
            // The 'as' cast yields null when the factory returns some other type, and that null is
            // what reaches WrapBaseObjectInEventProxy.
            CableTestPairStatistic instance
                = factoryProvider.InterfaceFactory.GetCableTestPairStatistic(pairId) as CableTestPairStatistic;
            return WrapBaseObjectInEventProxy<CableTestPairStatistic>(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        public static CableTestPairStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            CableTestPairStatistic instance
                = factoryProvider.InterfaceFactory.GetCableTestPairStatistic(testNumber) as CableTestPairStatistic;
            return WrapBaseObjectInEventProxy<CableTestPairStatistic>(instance, factoryProvider.InterfaceFactory.Instrument);
        }
        
        public static CableTestPairStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            CableTestPairStatistic instance
                = factoryProvider.InterfaceFactory.GetCableTestPairStatistic() as CableTestPairStatistic;
            return WrapBaseObjectInEventProxy<CableTestPairStatistic>(instance, factoryProvider.InterfaceFactory.Instrument);
        }

		/// <summary>
		/// Kept for callers that still pass a raw port number; it builds a FilterPortNumber and
		/// uses the overload below.
		/// </summary>
		[System.Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
		public static CableTestPairStatistic GetInstance(uint portNumber, FilterPairId pairId, IInterfaceFactoryProvider factoryProvider)
			=> GetInstance(new FilterPortNumber(portNumber), pairId, factoryProvider);

		public static CableTestPairStatistic GetInstance(FilterPortNumber portNumber, FilterPairId pairId, IInterfaceFactoryProvider factoryProvider)
        {
            CableTestPairStatistic instance
                = factoryProvider.InterfaceFactory.GetCableTestPairStatistic(portNumber, pairId) as CableTestPairStatistic;
            return WrapBaseObjectInEventProxy<CableTestPairStatistic>(instance, factoryProvider.InterfaceFactory.Instrument);
        }



        private object syncRoot = new object();

        /// <summary>
        /// The cast to ICableTestPairStatistic runs before the base constructor, so an object
        /// lacking that interface throws InvalidCastException before the base class sees it.
        /// </summary>
        internal CableTestPairStatistic(object comObject) : base((IBaseObject) (ICableTestPairStatistic) comObject)
        {
            this.comObject = (ICableTestPairStatistic)comObject;
        }

        internal CableTestPairStatistic(ICableTestPairStatistic comObject) : base(comObject)
        {
            this.comObject = comObject;
        }



        /// <summary>
        /// Each property reads comObject on every access, and nothing is cached here.
        /// </summary>
        public EWireMapResults WireMapValue => comObject.WireMapValue;

        public int PropagationDelay => comObject.PropagationDelay;

        public ComLength Length => comObject.Length;

        public ComLength DistanceToFault => comObject.DistanceToFault;
    }
}
