/*
 * Exposes received SDT statistics from an ISdtStatisticRx object while implementing the same
 * interface, so it can stand in wherever that interface is expected. The GetInstance overloads ask
 * the interface factory for the object, by port or without one, and pass it with the instrument to
 * WrapBaseObjectInEventProxy. Each time property converts the currency value read from comObject
 * to Int64 on every access. The explicit interface versions return that Int64 boxed as object.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Instrument
{
    public class SdtStatisticRx : BaseObject,
     ISdtStatisticRx
    {
        private readonly ISdtStatisticRx comObject;

      
      /// <summary>
      /// Casting to ISdtStatisticRx first makes an object without that interface fail with
      /// InvalidCastException before the base constructor runs.
      /// </summary>
      internal SdtStatisticRx(object comObject)
            : base((IBaseObject)(ISdtStatisticRx)comObject)
        {
            this.comObject = (ISdtStatisticRx)comObject;
        }


        internal SdtStatisticRx(ISdtStatisticRx comObject)
           : base(comObject)
        {
            this.comObject = comObject;
        }

	    public static SdtStatisticRx GetInstance(FilterPortNumber testNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			// Null when the factory result is not an SdtStatisticRx.
			SdtStatisticRx newInstance =
			   factoryProvider.InterfaceFactory.GetSdtStatisticRx(testNumber) as SdtStatisticRx;
			return WrapBaseObjectInEventProxy<SdtStatisticRx>(newInstance,
			   factoryProvider.InterfaceFactory.Instrument);
		}


		[Obsolete("Should use getInstance(FilterPortNumber, ProtocolInstrument) instead.")]
		public static SdtStatisticRx GetInstance(uint portNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}


		public static SdtStatisticRx GetInstance(
			IInterfaceFactoryProvider factoryProvider)
		{
			SdtStatisticRx newInstance =
			   factoryProvider.InterfaceFactory.GetSdtStatisticRx() as SdtStatisticRx;
			return WrapBaseObjectInEventProxy<SdtStatisticRx>(newInstance,
			   factoryProvider.InterfaceFactory.Instrument);
		}

        /// <summary>
        /// Builds a new Alarm around the interface's result on each call.
        /// </summary>
        public ComAlarm GetAlarm(ESdtAlarmType sdtAlarm)
        {
            return new Alarm(comObject.GetAlarm(sdtAlarm));
        }

        /// <summary>
        /// Interface members typed as object return the converted Int64 boxed, not the raw currency
        /// value from comObject.
        /// </summary>
        object ISdtStatisticRx.AverageTime
        {
            get { return AverageTime; }
        }

        public Int64 AverageTime
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.AverageTime); }
        }

        object ISdtStatisticRx.LastTime
        {
            get { return LastTime; }
        }

        public Int64 LastTime
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.LastTime); }
        }

        object ISdtStatisticRx.LongestTime
        {
            get { return LongestTime; }
        }

        public Int64 LongestTime
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.LongestTime); }
        }

        object ISdtStatisticRx.ShortestTime
        {
            get { return ShortestTime; }
        }

        public Int64 ShortestTime
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.ShortestTime); }
        }

        object ISdtStatisticRx.TotalCount
        {
            get { return TotalCount; }
        }

        /// <summary>
        /// TotalCount goes through the same currency conversion as the time values.
        /// </summary>
        public Int64 TotalCount
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.TotalCount); }
        }

        object ISdtStatisticRx.TotalTime
        {
            get { return TotalTime; }
        }

        public Int64 TotalTime
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.TotalTime); }
        }
    }
}
