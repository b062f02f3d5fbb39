/*
 * Two thin wrappers over COM SAT configuration objects: one selected per service by a
 * FilterServiceNumber, holding EIR and enable flags, and one without a filter, holding a step
 * duration and an editable list of pre-CIR step values. Every property and method forwards
 * directly to the held COM interface, so validation, index rules and persistence belong to the COM
 * side. Both get instances from factory-backed GetInstance methods whose results pass through
 * WrapBaseObjectInEventProxy.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Sat.Instrument
{
    public class SatPerServiceAllPortsConfiguration : BaseConfiguration, ISatPerServiceAllPortsConfiguration
    {
        /// <summary>
        /// The cast throws InvalidCastException if the object lacks
        /// ISatPerServiceAllPortsConfiguration; the base gets the uncast object.
        /// </summary>
        internal SatPerServiceAllPortsConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (ISatPerServiceAllPortsConfiguration)comObject;
        }

        internal SatPerServiceAllPortsConfiguration(ISatPerServiceAllPortsConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #region Interop.SatPerServiceAllPortsConfiguration members

        /// <summary>
        /// The factory picks the configuration by serviceNumber; the as cast turns a result of
        /// another type into null before wrapping.
        /// </summary>
        public static SatPerServiceAllPortsConfiguration GetInstance(FilterServiceNumber serviceNumber, IInterfaceFactoryProvider factoryProvider)
        {
            SatPerServiceAllPortsConfiguration returnValue = factoryProvider.InterfaceFactory.
                GetSatPerServiceAllPortsConfiguration(serviceNumber) as SatPerServiceAllPortsConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<SatPerServiceAllPortsConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Read and written directly on the COM object; nothing is cached, so a read after a set
        /// returns whatever the COM side holds.
        /// </summary>
        public bool EirStatus
        {
            get
            {
                return this.comObject.EirStatus;
            }
            set
            {
                this.comObject.EirStatus = value;
            }
        }

        public bool ServiceEnable
        {
            get
            {
                return this.comObject.ServiceEnable;
            }
            set
            {
                this.comObject.ServiceEnable = value;
            }
        }

        #endregion Interop.SatPerServiceAllPortsConfiguration members

        private readonly ISatPerServiceAllPortsConfiguration comObject;
    }

    public class SatAllServicesAllPortsConfiguration : BaseConfiguration, ISatAllServicesAllPortsConfiguration
    {
        internal SatAllServicesAllPortsConfiguration(object comObject)
            : base(comObject)
        {
            this.comObject = (ISatAllServicesAllPortsConfiguration)comObject;
        }

        internal SatAllServicesAllPortsConfiguration(ISatAllServicesAllPortsConfiguration comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #region Interop.SatAllServicesAllPortsConfiguration members

        /// <summary>
        /// Same factory-and-wrap pattern as the per-service class, but without a filter argument.
        /// </summary>
        public static SatAllServicesAllPortsConfiguration GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            SatAllServicesAllPortsConfiguration returnValue = factoryProvider.InterfaceFactory.
                GetSatAllServicesAllPortsConfiguration() as SatAllServicesAllPortsConfiguration;
            return BaseObject.WrapBaseObjectInEventProxy<SatAllServicesAllPortsConfiguration>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Read-only here: the step count changes only through AddPreCirStep and DeletePreCirStep,
        /// and each read asks the COM object.
        /// </summary>
        public int NumberOfPreCirSteps
        {
            get
            {
                return this.comObject.NumberOfPreCirSteps;
            }
        }

        public int SingleServiceTestStepDuration
        {
            get
            {
                return this.comObject.SingleServiceTestStepDuration;
            }
            set
            {
                this.comObject.SingleServiceTestStepDuration = value;
            }
        }

        /// <summary>
        /// Indexes are passed unchanged, so whether they start at 0 or 1 and what happens out of
        /// range are both decided by the COM object.
        /// </summary>
        public double GetPreCirStepValue(int preCirStepIndex)
        {
            return this.comObject.GetPreCirStepValue(preCirStepIndex);
        }

        /// <summary>
        /// Appending, deleting and editing each forward one call; order and limits of the step list
        /// are kept by the COM side.
        /// </summary>
        public void AddPreCirStep(double preCirStepValue)
        {
            this.comObject.AddPreCirStep(preCirStepValue);
        }

        public void DeletePreCirStep(int preCirStepIndex)
        {
            this.comObject.DeletePreCirStep(preCirStepIndex);
        }

        public void EditPreCirStep(int preCirStepIndex, double preCirStepValue)
        {
            this.comObject.EditPreCirStep(preCirStepIndex,
                                          preCirStepValue);
        }

        /// <summary>
        /// Forwards the reset; which settings it covers is decided by the COM object.
        /// </summary>
        public void RestoreDefaultValues()
        {
            this.comObject.RestoreDefaultValues();
        }

        #endregion Interop.SatAllServicesAllPortsConfiguration members

        private readonly ISatAllServicesAllPortsConfiguration comObject;
    }
}
