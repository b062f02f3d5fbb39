/*
 * Wraps a SAT bandwidth statistic object and keeps a typed reference to it. GetInstance asks the
 * interface factory for the port's statistic object and wraps it in an event proxy tied to the
 * instrument. The two bandwidth getters turn each raw result into a QueryBandwidthRate. The stream
 * status query is passed straight through.
 */
#region Using directives


using Ralsanex.Kernos.Communication;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Instrument.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Sat.Instrument
{
    #region SatBandwidthsStatistic

    /// <summary>
    /// Represents the SatBandwidthsStatistic interface.
    /// </summary>
    public class SatBandwidthsStatistic : BaseObject, ISatBandwidthsStatistic
    {
        #region Fields

        /// <summary>
        /// The same object that was handed to the base constructor, kept typed so each method can
        /// call it directly.
        /// </summary>
        private readonly ISatBandwidthsStatistic comObject;

        #endregion

        #region Constructors

        #region internal SatBandwidthsStatistic(object comObject)

        internal SatBandwidthsStatistic(object comObject)
            : base(comObject)
        { 
            // The cast throws when a non-null object does not implement ISatBandwidthsStatistic.
            this.comObject = (ISatBandwidthsStatistic)comObject;
        }
        #endregion

        #region internal SatBandwidthsStatistic(ISatBandwidthsStatistic comObject)

        internal SatBandwidthsStatistic(ISatBandwidthsStatistic comObject)
            : base(comObject)
        { 
            this.comObject = comObject;
        }
        #endregion

        #endregion

        #region Methods

        #region GetInstance
        /// <summary>
        /// Returns a reference to the actual instance of SatBandwidthsStatistic.
        /// </summary>
        /// <returns></returns>
        public static SatBandwidthsStatistic GetInstance(FilterPortNumber portNumber,
			IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast gives null when the factory returns some other type. Null is then what
            // gets wrapped.
            SatBandwidthsStatistic instance = factoryProvider.InterfaceFactory.GetSatBandwidthsStatistic(
                portNumber) as SatBandwidthsStatistic;

            return WrapBaseObjectInEventProxy<SatBandwidthsStatistic>(instance, factoryProvider.InterfaceFactory.Instrument); 
        }

        #endregion //GetInstance

		#region GetTotalAvailableBandwidth
		public ComBandwidthRate GetTotalAvailableBandwidth()
		{
			// Each call asks the wrapped object again and creates a new QueryBandwidthRate around
			// its result.
			return new QueryBandwidthRate(comObject.GetTotalAvailableBandwidth());
		}
		#endregion

		#region GetTotalEnabledBandwidth
		public ComBandwidthRate GetTotalEnabledBandwidth()
		{
			return new QueryBandwidthRate(comObject.GetTotalEnabledBandwidth());
		}
		#endregion

		#region GetStreamEnableStatus
		public bool GetStreamEnableStatus(ETrafficStreamIdentifier streamIdentifier)
		{
			// Returns the wrapped object's answer unchanged.
			return comObject.GetStreamEnableStatus(streamIdentifier);
		}
		#endregion

        #endregion
    }
    #endregion
}
