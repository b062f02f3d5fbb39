/*
 * Wraps an interop IStreamControllerStatisticTx object and exposes its total available and total
 * enabled bandwidth, each returned as a new BandwidthRate wrapper on every read. Instances are
 * obtained through the GetInstance overloads, which ask the provider's interface factory for an
 * object selected by port, by test, by test and stream, or without a selector, cast it with as,
 * and pass it with the factory's Instrument to BaseObject.WrapBaseObjectInEventProxy. The obsolete
 * uint overload only wraps the number in a FilterPortNumber.
 */
#region Using Directives

using System;
using Ralsanex.Protocol.Design.Instrument;

using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This class provides an interface for using Advanced Protocol features related
	/// to controlling the statistics configuration.
	/// </summary>
    public class StreamControllerStatisticTx : BaseObject, IStreamControllerStatisticTx, IBaseObject
	{
		/// <summary>
		/// Kept alongside the base class reference so the statistic-specific members can be read
		/// through the typed interface.
		/// </summary>
		private readonly IStreamControllerStatisticTx comObject;

		#region Public methods

		/// <summary>
		/// Represents the total available bandwidth rate.
		/// </summary>
		public ComBandwidthRate TotalAvailableBandwidth { get { return new BandwidthRate(comObject.TotalAvailableBandwidth); } }

		/// <summary>
		/// Represents the total enabled bandwidth rate.
		/// </summary>
		public ComBandwidthRate TotalEnabledBandwidth { get { return new BandwidthRate(comObject.TotalEnabledBandwidth); } }

		#endregion

		#region Private constructors

		/// <summary>
		/// Private constructor.
		/// </summary>
		/// <param name="comObject">The interface object to wrap.</param>
		internal StreamControllerStatisticTx(object comObject)
			: base((IBaseObject)(IStreamControllerStatisticTx)comObject)
		{
			// The constructor chain casts to IStreamControllerStatisticTx first, so an object not
			// implementing it fails with InvalidCastException before the base constructor runs.
			this.comObject = (IStreamControllerStatisticTx)comObject;
		}

		/// <summary>
		/// Private constructor.
		/// </summary>
		/// <param name="comObject">The interface object to wrap.</param>
		internal StreamControllerStatisticTx(IStreamControllerStatisticTx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

        #endregion


        /// <summary>
        /// Obsolete with false produces a compiler warning, not an error, so existing callers still
        /// build.
        /// </summary>
        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.", false)]
        public static StreamControllerStatisticTx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return StreamControllerStatisticTx.GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

		public static StreamControllerStatisticTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// as yields null instead of throwing when the factory returns something other than a
			// StreamControllerStatisticTx, and that null is what gets passed on to be wrapped.
			StreamControllerStatisticTx obj = factoryProvider.InterfaceFactory.GetStreamControllerStatisticTx(portNumber) as StreamControllerStatisticTx;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerStatisticTx>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerStatisticTx GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// Uses the factory overload that takes no port, test or stream selector.
			StreamControllerStatisticTx obj = factoryProvider.InterfaceFactory.GetStreamControllerStatisticTx() as StreamControllerStatisticTx;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerStatisticTx>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerStatisticTx GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Selects the object by both test and stream number.
			StreamControllerStatisticTx obj = factoryProvider.InterfaceFactory.GetStreamControllerStatisticTx(testNumber, streamNumber) as StreamControllerStatisticTx;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerStatisticTx>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

		public static StreamControllerStatisticTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Selects the object by test number alone.
			StreamControllerStatisticTx obj = factoryProvider.InterfaceFactory.GetStreamControllerStatisticTx(testNumber) as StreamControllerStatisticTx;
			return BaseObject.WrapBaseObjectInEventProxy<StreamControllerStatisticTx>(obj, factoryProvider.InterfaceFactory.Instrument);
		}

	}
}
