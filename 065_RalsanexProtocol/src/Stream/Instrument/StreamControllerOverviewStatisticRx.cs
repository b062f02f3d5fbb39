/*
 * Wraps a receive-side stream controller overview statistic object and returns its data as a byte
 * array. GetInstance uses the satFeature flag to pick one of two factory lookups for the port. It
 * then wraps the result in an event proxy tied to the factory's instrument.
 */
#region Using directives


using Ralsanex.Kernos.Communication;
using Ralsanex.Kernos.Threading;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class StreamControllerOverviewStatisticRx : BaseObject, IStreamControllerOverviewStatisticRx
    {
        #region Fields

        /// <summary>
        /// Typed reference to the object passed to the base constructor. GetByteArray calls it.
        /// </summary>
        private readonly IStreamControllerOverviewStatisticRx comObject;

        #endregion

        #region Constructors

        #region internal StreamControllerOverviewStatistic(IStreamControllerOverviewStatisticRx comObject)

        internal StreamControllerOverviewStatisticRx(IStreamControllerOverviewStatisticRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }
        #endregion

        #region internal StreamControllerOverviewStatistic(object comObject)

        internal StreamControllerOverviewStatisticRx(object comObject)
            : base((IStreamControllerOverviewStatisticRx)comObject)
        {
            // The same cast is also done in the base call, so a wrong type fails there before the
            // base constructor runs.
            this.comObject = (IStreamControllerOverviewStatisticRx)comObject;
        }
        #endregion

        #endregion

        #region Methods

        #region GetInstance

        public static StreamControllerOverviewStatisticRx GetInstance(FilterPortNumber portNumber, bool satFeature,
			IInterfaceFactoryProvider factoryProvider)
        {
            StreamControllerOverviewStatisticRx instance = null;
            // False uses the plain stream controller lookup. True uses the SAT lookup. Both
            // results must be this class, or the as cast leaves instance null.
            if (!satFeature)
            {
                instance = factoryProvider.InterfaceFactory.GetStreamControllerOverviewStatisticRx(portNumber)
                     as StreamControllerOverviewStatisticRx;
            }
            else
            {
                instance = factoryProvider.InterfaceFactory.GetSatStreamControllerOverviewStatisticRx(portNumber)
                     as StreamControllerOverviewStatisticRx;    
            }
            
            // Both branches end here, so the instance is wrapped the same way whichever lookup
            // produced it.
            return WrapBaseObjectInEventProxy<StreamControllerOverviewStatisticRx>(instance, factoryProvider.InterfaceFactory.Instrument);
        }
		#endregion

        #region GetByteArray
		public byte[] GetByteArray()
		{
			// Returns whatever array the wrapped object gives, with no copy made here.
			return comObject.GetByteArray();
		}
		#endregion

		#endregion
    }
}
