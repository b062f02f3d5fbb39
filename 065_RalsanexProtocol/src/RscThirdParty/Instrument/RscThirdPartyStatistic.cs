/*
 * Exposes one read-only flag, ThirdPartyConnectionStatus, from an interop object that implements
 * IRscThirdPartyStatistic. Callers get an instance through a GetInstance overload. Each overload
 * asks the provider's InterfaceFactory for the object, with or without a port filter. It then
 * passes the object, with the factory's Instrument, to BaseObject.WrapBaseObjectInEventProxy. The
 * property reads the held interop reference on every get and caches nothing.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.RscThirdParty.Instrument
{
    /// <summary>
    ///  Instrument WrapperAssembly for IRscThirdPartyStatistic.
    /// </summary>
    /// <remarks>
    ///   This class is automatically generated. <br/>
    ///   Do not modify this file. Any changes to this file will be lost on next code generation.
    /// </remarks>
    public class RscThirdPartyStatistic : BaseObject, IRscThirdPartyStatistic
    {
        private readonly IRscThirdPartyStatistic comObject;

        /// <summary>
        /// The same reference goes to the base as IBaseObject and is kept here as
        /// IRscThirdPartyStatistic, so it must implement both interfaces.
        /// </summary>
        internal RscThirdPartyStatistic (IRscThirdPartyStatistic comObject) : base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}

        internal RscThirdPartyStatistic (object comObject) : base((IBaseObject)comObject)
		{
			// The explicit cast throws InvalidCastException when the object does not implement
			// IRscThirdPartyStatistic.
			this.comObject = (IRscThirdPartyStatistic)comObject;
		}

        public static RscThirdPartyStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // Because of the as cast, d is null rather than an exception when the factory returns
            // some other type.
            RscThirdPartyStatistic d = factoryProvider.InterfaceFactory.GetRscThirdPartyStatistic() as RscThirdPartyStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<RscThirdPartyStatistic>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        [Obsolete("Should use GetInstance(FilterPortNumber rscPortNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static RscThirdPartyStatistic GetInstance(uint rscPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(rscPortNumber), factoryProvider);
        }

        public static RscThirdPartyStatistic GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            RscThirdPartyStatistic d = factoryProvider.InterfaceFactory.GetRscThirdPartyStatistic(portNumber) as RscThirdPartyStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<RscThirdPartyStatistic>(d, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        ///  Get the property ThirdPartyConnectionStatus.
        /// </summary>
        public bool ThirdPartyConnectionStatus
        {
            get { return comObject.ThirdPartyConnectionStatus; }
        }
    }
}
