/*
 * Gives managed access to an optical connector threshold statistic held by a COM object. The
 * constructors keep the object typed as IOpticalConnectorThresholdStatistic and also hand it to
 * BaseThresholdStatistic. The static GetInstance overloads ask the provider's InterfaceFactory for
 * the statistic by port, by test number or with no filter. Each then passes the result, together
 * with the factory's Instrument, to BaseObject.WrapBaseObjectInEventProxy and returns what that
 * gives back.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Optical.Instrument
{
	public class OpticalConnectorThresholdStatistic : BaseThresholdStatistic, IOpticalConnectorThresholdStatistic
	{
		private readonly IOpticalConnectorThresholdStatistic comObject;

		internal OpticalConnectorThresholdStatistic(object comObject) : base(comObject)
		{
			// The cast throws InvalidCastException when the object does not implement
			// IOpticalConnectorThresholdStatistic.
			this.comObject = (IOpticalConnectorThresholdStatistic)comObject;
		}

		internal OpticalConnectorThresholdStatistic(IOpticalConnectorThresholdStatistic comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

        [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
		public static OpticalConnectorThresholdStatistic GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
            // Converts the raw port number to a FilterPortNumber and delegates to the newer
            // overload, so both paths share one lookup.
            Ralsanex.Protocol.Design.Instrument.FilterPortNumber param = new Ralsanex.Protocol.Design.Instrument.FilterPortNumber(portNumber);
            return GetInstance(param, factoryProvider);
		}

        public static OpticalConnectorThresholdStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null rather than an exception if the factory returns some other
            // type, and that null is what gets passed to the wrapper.
            OpticalConnectorThresholdStatistic el = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdStatistic(portNumber) as OpticalConnectorThresholdStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorThresholdStatistic>(el, factoryProvider.InterfaceFactory.Instrument);
        }

		public static OpticalConnectorThresholdStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			OpticalConnectorThresholdStatistic el = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdStatistic(testNumber) as OpticalConnectorThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorThresholdStatistic>(el, factoryProvider.InterfaceFactory.Instrument);
		}
		
		public static OpticalConnectorThresholdStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			OpticalConnectorThresholdStatistic el = factoryProvider.InterfaceFactory.GetOpticalConnectorThresholdStatistic() as OpticalConnectorThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<OpticalConnectorThresholdStatistic>(el, factoryProvider.InterfaceFactory.Instrument);
		}


	}
}
