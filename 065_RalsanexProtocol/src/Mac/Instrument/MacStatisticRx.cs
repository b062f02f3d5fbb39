/*
 * Exposes receive-side MAC statistics held by an instrument COM object. The GetInstance overloads
 * ask the provider's interface factory for the object by port, by test, by test and stream, or
 * unfiltered. Each casts the result to MacStatisticRx and passes it, with the factory's
 * Instrument, to WrapBaseObjectInEventProxy. Members then read through the held COM interface;
 * those returning pause times, errors, counters or history wrap each COM result in a new managed
 * object per call.
 */
namespace Ralsanex.Protocol.Mac.Instrument
{
	using Ralsanex.Protocol.Instrument.Interop;

	public class MacStatisticRx : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx
	{
		private readonly Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx comObject;

        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static MacStatisticRx GetInstance(uint portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
		{
            // Converts the raw port into a FilterPortNumber and takes the typed overload's factory
            // and wrap path.
            return GetInstance(new Ralsanex.Protocol.Design.Instrument.FilterPortNumber(portNumber), factoryProvider);
		}

        public static MacStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            // If the factory returns something other than a MacStatisticRx, the as cast gives null
            // and null is what gets wrapped.
            MacStatisticRx statisticRx = factoryProvider.InterfaceFactory.GetMacStatisticRx(portNumber) as MacStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy(statisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        public static MacStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            MacStatisticRx statisticRx = factoryProvider.InterfaceFactory.GetMacStatisticRx(testNumber) as MacStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy(statisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        public static MacStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            MacStatisticRx statisticRx = factoryProvider.InterfaceFactory.GetMacStatisticRx(testNumber, streamNumber) as MacStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy(statisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        public static MacStatisticRx GetInstance(Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            MacStatisticRx statisticRx = factoryProvider.InterfaceFactory.GetMacStatisticRx() as MacStatisticRx;

            return Ralsanex.Protocol.Design.Instrument.BaseObject.WrapBaseObjectInEventProxy(statisticRx, factoryProvider.InterfaceFactory.Instrument);
        }

        #region Event handler private members
        private object syncRoot = new object();
        #endregion	// Event handler private members


        /// <summary>
        /// Takes an untyped COM reference; casting through IMacStatisticRx before IBaseObject makes
        /// an object lacking that interface throw InvalidCastException before the base constructor
        /// gets it.
        /// </summary>
        internal MacStatisticRx(object comObject)
			: base((Ralsanex.Protocol.Instrument.Interop.IBaseObject)(Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx)comObject)
		{
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx)comObject;
		}

        /// <summary>
        /// Typed variant; only the IBaseObject cast is needed for the base.
        /// </summary>
        internal MacStatisticRx(Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx comObject)
            : base((Ralsanex.Protocol.Instrument.Interop.IBaseObject)comObject)
        {
            this.comObject = comObject;
        }

        public Ralsanex.Protocol.Instrument.Interop.ComError GetError(Ralsanex.Protocol.Instrument.Interop.EMacErrorType errorType)
        {
            // Fetches the error for the given type from COM and wraps it in a new Error.
            return new Ralsanex.Protocol.Design.Instrument.Error(comObject.GetError(errorType));
        }

        public Ralsanex.Protocol.Instrument.Interop.ComPauseTime MinPauseTime
        {
            // Each read builds a new PauseTime around the current COM value; the same holds for
            // the other pause-time properties.
            get { return new PauseTime(comObject.MinPauseTime); }
        }

        public Ralsanex.Protocol.Instrument.Interop.ComPauseTime MaxPauseTime
        {
            get { return new PauseTime(comObject.MaxPauseTime); }
        }

        public Ralsanex.Protocol.Instrument.Interop.ICounter GetCounter(Ralsanex.Protocol.Instrument.Interop.EMacCounter counterType)
        {
            // Wraps the COM counter for the requested type in a new Counter on each call.
            return new Ralsanex.Protocol.Design.Instrument.Counter(comObject.GetCounter(counterType));
        }

        public double Bandwidth
        {
            // Numeric readings like this one are returned as COM gives them, with no conversion or
            // wrapping.
            get { return comObject.Bandwidth; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ComPauseTime LastPauseTime
        {
            get { return new PauseTime(comObject.LastPauseTime); }
        }

        public Ralsanex.Protocol.Instrument.Interop.ComPauseTime TotalPauseTime
        {
            get { return new PauseTime(comObject.TotalPauseTime); }
        }

        public double Utilization
        {
            get { return comObject.Utilization; }
        }

        public double UtilizationInBps
        {
            get { return comObject.UtilizationInBps; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ComDataHistory GetUtilizationHistoryData(Ralsanex.Protocol.Instrument.Interop.EThresholdUnit thresholdUnit)
        {
            // The threshold unit is passed to COM unchanged; the returned data is wrapped in a new
            // HistoryData.
            return new Ralsanex.Protocol.Design.Instrument.HistoryData(comObject.GetUtilizationHistoryData(thresholdUnit));
        }
	}
}
