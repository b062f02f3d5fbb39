using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Electrical.Instrument
{
    /// <summary>
    /// Exposes the Tx statistic's frequencies as Int64 Hz, converted from COM currency values.
    /// </summary>
    public class ElectricalRj45StatisticTx : BaseObject, IElectricalRj45StatisticTx
    {
        private readonly IElectricalRj45StatisticTx comObject;

        #region Constructors
        /// <summary>
        /// Casts an untyped COM object before calling the base, so a wrong type throws before any
        /// state is set.
        /// </summary>
        internal ElectricalRj45StatisticTx(object comObject)
            : base((IElectricalRj45StatisticTx)comObject)
        {
            this.comObject = (IElectricalRj45StatisticTx)comObject;
        }

        internal ElectricalRj45StatisticTx(IElectricalRj45StatisticTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        #region Factory Method

        /// <summary>
        /// Retrieve the ElectricalRj45StatisticTx (BoundObject_Base ) stored in the ElectricalRj45StatisticTx object.
        /// </summary>
        /// <param name="portNumber">Optional port number.</param>
        /// <param name="factoryProvider">The FactoryProvider instance reference.</param>
        /// <returns>The ElectricalRj45StatisticTx (BoundObject_Base) specified by the portNumber.</returns>
        [Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static ElectricalRj45StatisticTx GetInstance(UInt32 portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
        }

        /// <summary>
        /// Retrieve the IElectricalRj45StatisticTx stored in the ElectricalRj45StatisticTx object.
        /// </summary>
        /// <param name="portNumber">Optional port number.</param>
        /// <param name="factoryProvider">The FactoryProvider instance reference.</param>
        /// <returns>The ElectricalRj45StatisticTx (BoundObject_Base) specified by the portNumber.</returns>
        public static ElectricalRj45StatisticTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The "as" cast yields null when the factory result is not this wrapper type.
            ElectricalRj45StatisticTx comObject = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticTx(portNumber) as ElectricalRj45StatisticTx;
            return WrapBaseObjectInEventProxy<ElectricalRj45StatisticTx>(comObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// retrieves an ElectricalRj45StatisticTx with corresponding TestNumber
        /// </summary>
        public static ElectricalRj45StatisticTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45StatisticTx comObject = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticTx(testNumber) as ElectricalRj45StatisticTx;
            return WrapBaseObjectInEventProxy<ElectricalRj45StatisticTx>(comObject, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// retrieves an ElectricalRj45StatisticTx
        /// </summary>
        public static ElectricalRj45StatisticTx GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            ElectricalRj45StatisticTx comObject = factoryProvider.InterfaceFactory.GetElectricalRj45StatisticTx() as ElectricalRj45StatisticTx;
            return WrapBaseObjectInEventProxy<ElectricalRj45StatisticTx>(comObject, factoryProvider.InterfaceFactory.Instrument);
        }
        #endregion

        #region IElectricalRj45StatisticTx Members

        /// <summary>
        /// Specifies Electrical port nominal clock frequency , in Hz.
        /// </summary>
        object IElectricalRj45StatisticTx.NominalFrequency
        {
            // The COM interface types this property as object, so the Int64 is boxed here.
            get { return NominalFrequency; }
        }

        /// <summary>
        /// Specifies Electrical port nominal clock frequency , in Hz.
        /// </summary>
        public Int64 NominalFrequency
        {
            // Read live from the COM object on each access, not cached.
            get { return Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency); }
        }

        /// <summary>
        /// Specifies Electrical port received signal clock frequency , in Hz.
        /// </summary>
        object IElectricalRj45StatisticTx.Frequency
        {
            get { return Frequency; }
        }

        /// <summary>
        /// Specifies Electrical port received signal clock frequency , in Hz.
        /// </summary>
        public Int64 Frequency
        {
            get { return Utility.ConvertComCurrencyToInt64(comObject.Frequency); }
        }
        #endregion
    }
}
