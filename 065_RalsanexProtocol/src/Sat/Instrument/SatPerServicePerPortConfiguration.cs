/*
 * Wraps a SAT configuration object for one service, optionally on one port, and keeps a typed
 * reference to it. The two GetInstance overloads ask the interface factory for the object, one
 * with port and service and one with service only. Each then wraps the object in an event proxy
 * tied to the factory's instrument. The EIR and overshoot getters wrap raw results in
 * QueryBandwidthRate. The setters pass the value and its EBandwidthRate unit straight to the
 * wrapped object.
 */
#region Using directives


using Ralsanex.Kernos.Communication;
using Ralsanex.Protocol.Design.Instrument.Ethernet;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Sat.Instrument
{
    #region SatPerServicePerPortConfiguration

    /// <summary>
    /// Represents the SatPerServicePerPortConfiguration interface
    /// </summary>
    public class SatPerServicePerPortConfiguration : BaseConfiguration, ISatPerServicePerPortConfiguration
    {
        #region Methods

        #region Fields

        /// <summary>
        /// The object also given to the base constructor, kept typed so the getters and setters can
        /// reach it.
        /// </summary>
        private readonly ISatPerServicePerPortConfiguration comObject;

        #endregion //Fields

        #region Constructors

        #region internal SatPerServicePerPortConfiguration(object comObject)

        internal SatPerServicePerPortConfiguration(object comObject)
            : base(comObject)
        {
            // The cast throws InvalidCastException if a non-null argument does not implement the
            // configuration interface.
            this.comObject = (ISatPerServicePerPortConfiguration)comObject;
        }

        #endregion //internal SatPerServicePerPortConfiguration(object comObject)

        #region internal SatPerServicePerPortConfiguration(ISatPerServicePerPortConfiguration comObject)

        internal SatPerServicePerPortConfiguration(ISatPerServicePerPortConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion //internal SatPerServicePerPortConfiguration(ISatPerServicePerPortConfiguration comObject)

        #endregion //Constructors

        #region GetInstance

        /// <summary>
        /// Returns a reference to the actual instance of SatPerPortPerServiceConfiguration.
        /// </summary>
        /// <returns></returns>
        public static SatPerServicePerPortConfiguration GetInstance(FilterPortNumber portNumber,
            FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Uses the factory's port-and-service lookup. The as cast turns a result of any other
            // type into null before wrapping.
            SatPerServicePerPortConfiguration instance = factoryProvider.InterfaceFactory.GetSatPerServicePerPortConfiguration(
                portNumber, serviceNumber) as SatPerServicePerPortConfiguration;

            return WrapBaseObjectInEventProxy<SatPerServicePerPortConfiguration>(instance, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Returns a reference to the actual instance of SatPerPortPerServiceConfiguration.
        /// </summary>
        /// <returns></returns>
        public static SatPerServicePerPortConfiguration GetInstance(FilterServiceNumber serviceNumber,
            IInterfaceFactoryProvider factoryProvider)
        {
            // Uses the service-only lookup and returns null before wrapping in the same way.
            SatPerServicePerPortConfiguration instance = factoryProvider.InterfaceFactory.GetSatPerServicePerPortConfiguration(
                serviceNumber) as SatPerServicePerPortConfiguration;

            return WrapBaseObjectInEventProxy<SatPerServicePerPortConfiguration>(instance, factoryProvider.InterfaceFactory.Instrument); 
        }

        #endregion //GetInstance

		#region GetEirValue
		public ComBandwidthRate GetEirValue()
		{
			// A new QueryBandwidthRate is created on every call, so repeated calls do not share
			// one instance.
			return new QueryBandwidthRate(comObject.GetEirValue());
		}
		#endregion

		#region SetEirValue
		public void SetEirValue(double eirValue,
			EBandwidthRate Rate)
		{
			// The value and its unit are sent together. Nothing is checked or converted here.
			comObject.SetEirValue(eirValue, Rate);
		}
		#endregion

		#region GetSingleServiceTestOvershoot
		public ComBandwidthRate GetSingleServiceTestOvershoot()
		{
			// Built the same way as GetEirValue, from the overshoot value the wrapped object
			// reports.
			return new QueryBandwidthRate(comObject.GetSingleServiceTestOvershoot());
		}
		#endregion

		#region SetSingleServiceTestOvershoot
		public void SetSingleServiceTestOvershoot(double singleServiceTestOvershoot,
			EBandwidthRate Rate)
		{
			// Passed through unchanged, like SetEirValue.
			comObject.SetSingleServiceTestOvershoot(singleServiceTestOvershoot, Rate);
		}
		#endregion

        #endregion //Methods
    }

    #endregion //SatPerServicePerPortConfiguration
}
