/*
 * Presents EtherSAM overview settings as bindable model elements that read from and write to four
 * instrument configuration objects held by the interface loader. The constructor creates the
 * elements and then lets the configuration loader attach formatters. OnInitialize pairs each
 * element with a setter and wires value, range and display-state getters. OnConnect registers the
 * loader's objects as wrappers. Getters read a clone from GetCloneForWrapper when one is returned
 * and otherwise read the live object, while every setter writes to the live object.
 * RestoreDefaultsAction calls ResetConfiguration on the SAT global configuration.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// The EtherSamOverviewPageModel provides the model for the EtherSamOverviewPage.
    /// </summary>
    public class EtherSamOverviewPageModel : InstrumentPageModel<IEtherSamOverviewStringLoader, IEtherSamOverviewInterfaceLoader>
    {
        private BoolModelElement m_networkConfigurationTestStatus;
        private BoolModelElement m_servicesTestStatus;
        private BoolModelElement m_dualTestStatus;
        private BoolModelElement m_remoteTestStatus;
        private Int32ModelElement m_testDuration;
        /// <summary>
        /// Backs SecondsperService and is bound to SingleServiceTestStepDuration of the
        /// all-services-all-ports configuration.
        /// </summary>
        private Int32ModelElement m_txtSecondsperService;
        private readonly BoolModelElement m_DirectionCoupling;
        private ActionModelElement m_restoreEtherSamDefaults;

        public EtherSamOverviewPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID,
                                         IEtherSamOverviewStringLoader stringLoader,
                                         IConfigurationLoader<EtherSamOverviewPageModel, ProtocolInstrument> configurationLoader,
                                         IEtherSamOverviewInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // All elements must exist before the configuration loader runs below, because that
            // loader reaches them through the public properties and sets formatters on them.
            m_networkConfigurationTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_dualTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_remoteTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_servicesTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_testDuration = new Int32ModelElement(true, m_cloneAccessKey);
            m_txtSecondsperService = new Int32ModelElement(true, m_cloneAccessKey);
            m_DirectionCoupling = new BoolModelElement(true, m_cloneAccessKey);
            m_restoreEtherSamDefaults = new ActionModelElement(true, m_cloneAccessKey);

            // A null configuration loader is allowed; the elements then keep whatever formatters
            // they were created with.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// The element is exposed as a string view. The configuration loader casts it to
        /// ValueModelElement&lt;int&gt; to install the time-span formatter, while the value itself
        /// comes from the int getter wired in OnInitialize.
        /// </summary>
        public IRangeValueModelElement<string> TestDuration
        {
            get { return m_testDuration; }
        }

        public IRangeValueModelElement<string> SecondsperService
        {
            get { return m_txtSecondsperService; }
        }

        /// <summary>
        /// RemoteTestStatus and RemoteTestStatusTyped return the same element, once as a string
        /// view and once as a bool view. The dual test status properties below are paired the same
        /// way.
        /// </summary>
        public IRangeValueModelElement<string> RemoteTestStatus
        {
            get { return m_remoteTestStatus; }
        }

        public IRangeValueModelElement<bool> RemoteTestStatusTyped
        {
            get { return m_remoteTestStatus; }
        }

        public IRangeValueModelElement<string> DualTestStatus
        {
            get { return m_dualTestStatus; }
        }

        public IRangeValueModelElement<bool> DualTestStatusTyped
        {
            get { return m_dualTestStatus; }
        }

        public IRangeValueModelElement<bool> NetworkConfigurationTestStatus
        {
            get { return m_networkConfigurationTestStatus; }
        }

        public IRangeValueModelElement<bool> NetworkConfigurationStatusTyped
        {
            get { return m_networkConfigurationTestStatus; }
        }

        public IRangeValueModelElement<bool> ServicesTestStatus
        {
            get { return m_servicesTestStatus; }
        }

        public IRangeValueModelElement<bool> ServicesTestStatusTyped
        {
            get { return m_servicesTestStatus; }
        }

        /// <summary>
        /// The configuration loader casts this string view to
        /// IValueModelElementConfiguration&lt;bool&gt; to set the enabled/disabled formatter.
        /// </summary>
        public IRangeValueModelElement<string> DirectionCoupling
        {
            get { return m_DirectionCoupling; }
        }

        public IActionModelElement RestoreDefaultsAction
        {
            get { return m_restoreEtherSamDefaults; }
        }

        protected override void LoadStrings()
        {
            base.LoadStrings();
            
            // The network configuration element takes the ThroughputStatus string, and the
            // services element takes BackToBackStatus.
            m_networkConfigurationTestStatus.SetLabel(StringLoader.ThroughputStatus);
            m_dualTestStatus.SetLabel(StringLoader.DualTestStatus);
            m_servicesTestStatus.SetLabel(StringLoader.BackToBackStatus);
            m_testDuration.SetLabel(StringLoader.TestDuration);
            m_txtSecondsperService.SetLabel(StringLoader.SecondsPerService);

            m_DirectionCoupling.SetLabel(StringLoader.DirectionCoupling);
            m_restoreEtherSamDefaults.SetLabel(StringLoader.RestoreEtherSamDefaults);
        }

        /// <summary>
        /// Returns the result of GetCloneForWrapper for the loader's multi-service object, or the
        /// object itself when that result is null. The three methods below repeat this pattern for
        /// the other configuration objects.
        /// </summary>
        private ISatMultiServiceConfiguration GetMultiServiceConfiguration()
        {
            ISatMultiServiceConfiguration clone = GetCloneForWrapper<ISatMultiServiceConfiguration>(InterfaceLoader.SatMultiServiceConfiguration);

            if (clone != null)
            {
                return clone;
            }
            else
            {
                return InterfaceLoader.SatMultiServiceConfiguration;
            }
        }

        private IRscViewConfiguration GetRscViewConfigurationClone()
        {
            IRscViewConfiguration clone = GetCloneForWrapper<IRscViewConfiguration>(InterfaceLoader.RscViewConfigurationInstance);

            if (clone != null)
            {
                return clone;
            }
            else
            {
                return InterfaceLoader.RscViewConfigurationInstance;
            }
        }

        private ISatGlobalConfiguration GetSatGlobalConfigurationClone()
        {
            ISatGlobalConfiguration clone = GetCloneForWrapper<ISatGlobalConfiguration>(InterfaceLoader.SatGlobalConfigurationInstance);

            if (clone != null)
            {
                return clone;
            }
            else
            {
                return InterfaceLoader.SatGlobalConfigurationInstance;
            }
        }

        private ISatAllServicesAllPortsConfiguration GetSatAllServicesAllPortsConfigurationClone()
        {
            ISatAllServicesAllPortsConfiguration clone =
                GetCloneForWrapper<ISatAllServicesAllPortsConfiguration>(InterfaceLoader.SatAllServicesAllPortsConfiguration);

            if (clone != null)
            {
                return clone;
            }
            else
            {
                return InterfaceLoader.SatAllServicesAllPortsConfiguration;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each element is registered with the setter that writes its new value into the
            // matching configuration object. The restore-defaults action is registered with the
            // method that triggers the reset.
            RegisterModelElement(m_networkConfigurationTestStatus, SetNetworkConfigurationTestStatus);
            RegisterModelElement(m_servicesTestStatus, SetServicesTestStatus);
            RegisterModelElement(m_dualTestStatus, SetDualTestStatus);
            RegisterModelElement(m_DirectionCoupling, SetDirectionCoupling);
            RegisterModelElement(m_remoteTestStatus, SetRemoteTestStatus);
            RegisterModelElement(m_testDuration, SetTestTimer);
            RegisterModelElement(m_txtSecondsperService, SetSecondsperService);
            RegisterModelElement(m_restoreEtherSamDefaults, SendActionRestoreEtherSamDefaults);

            // The duration's display state, minimum, maximum and value all come from the
            // TestDuration member of the multi-service configuration. The element's allowed range
            // therefore follows what that object reports.
            m_testDuration.DisplayStateCallback = GetDurationDisplayState;
            m_testDuration.MaxGetterCallback = GetDurationMax;
            m_testDuration.MinGetterCallback = GetDurationMin;
            m_testDuration.ValueGetterCallback = GetDuration;

            // The status elements get only display-state and value getters; no min or max
            // callbacks are set for them.
            m_dualTestStatus.DisplayStateCallback = GetDualTestStatusState;
            m_dualTestStatus.ValueGetterCallback = GetDualTestStatus;

            m_remoteTestStatus.DisplayStateCallback = GetRemoteTestStatusState;
            m_remoteTestStatus.ValueGetterCallback = GetRemoteTestStatus;

            m_networkConfigurationTestStatus.DisplayStateCallback = GetNetworkConfigurationTestStatusState;
            m_networkConfigurationTestStatus.ValueGetterCallback = GetNetworkConfigurationTestStatus;

            m_servicesTestStatus.DisplayStateCallback = GetServicesTestStatusState;
            m_servicesTestStatus.ValueGetterCallback = GetServicesTestStatus;

            // Seconds per service takes both its state and its value from
            // SingleServiceTestStepDuration of the all-services-all-ports configuration.
            m_txtSecondsperService.DisplayStateCallback = GetSatAllServicesAllPortsConfigurationState;
            m_txtSecondsperService.ValueGetterCallback = GetSatAllServicesAllPortsConfigurationStatus;

            m_DirectionCoupling.DisplayStateCallback = GetDirectionCouplingState;
            m_DirectionCoupling.ValueGetterCallback = GetDirectionCoupling;
        }

        protected override void OnConnect()
        {
            // The base connection runs first, and the loader's four objects are registered as
            // wrappers after it.
            base.OnConnect();

            // Register the wrapper instances of the interface loader with the access manager.
            RegisterWrapperInstance((IBaseObject)InterfaceLoader.RscViewConfigurationInstance);
            RegisterWrapperInstance((IBaseObject)InterfaceLoader.SatGlobalConfigurationInstance);
            RegisterWrapperInstance((IBaseObject)InterfaceLoader.SatMultiServiceConfiguration);
            RegisterWrapperInstance((IBaseObject)InterfaceLoader.SatAllServicesAllPortsConfiguration);
        }

        private int GetDurationMax()
        {
            // The member name must match the property name on the configuration object. The value
            // returned by GetMemberMaxValue is cast to int.
            return (int)GetMultiServiceConfiguration().GetMemberMaxValue("TestDuration");
        }

        private int GetDurationMin()
        {
            return (int)GetMultiServiceConfiguration().GetMemberMinValue("TestDuration");
        }

        private DisplayState GetDurationDisplayState()
        {
            // The member state is turned into DisplayState by a plain cast, not by any mapping.
            DisplayState displayState = (DisplayState)(GetMultiServiceConfiguration().GetMemberState("TestDuration"));
            return displayState;
        }

        private int GetDuration()
        {
            int duration = GetMultiServiceConfiguration().TestDuration;
            return duration;
        }

        private DisplayState GetDualTestStatusState()
        {
            // The display state is read from the member named RscDualTestSet, while the value is
            // read from DTSStatus on the same object.
            DisplayState displayState = (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RscDualTestSet"));
            return displayState;
        }

        private bool GetDualTestStatus()
        {
            bool dualTestStatus = GetRscViewConfigurationClone().DTSStatus;
            return dualTestStatus;
        }

        private DisplayState GetDirectionCouplingState()
        {
            // Both the state and the value of direction coupling come from DirectionCouplingStatus
            // on the SAT global configuration.
            DisplayState displayState = (DisplayState)(GetSatGlobalConfigurationClone().GetMemberState("DirectionCouplingStatus"));
            return displayState;
        }

        private bool GetDirectionCoupling()
        {
            bool dualTestStatus = GetSatGlobalConfigurationClone().DirectionCouplingStatus;
            return dualTestStatus;
        }

        private DisplayState GetRemoteTestStatusState()
        {
            DisplayState displayState = (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RemoteStatus"));
            return displayState;
        }

        private bool GetRemoteTestStatus()
        {
            bool value = GetRscViewConfigurationClone().RemoteStatus;
            return value;
        }

        private DisplayState GetNetworkConfigurationTestStatusState()
        {
            // The network configuration element is bound to SingleServiceTestStatus on the SAT
            // global configuration.
            DisplayState displayState = (DisplayState)(GetSatGlobalConfigurationClone().GetMemberState("SingleServiceTestStatus"));
            return displayState;
        }

        private bool GetNetworkConfigurationTestStatus()
        {
            bool value = GetSatGlobalConfigurationClone().SingleServiceTestStatus;
            return value;
        }

        private DisplayState GetServicesTestStatusState()
        {
            // The services element is bound to MultiServiceTestStatus on the SAT global
            // configuration.
            DisplayState displayState = (DisplayState)(GetSatGlobalConfigurationClone().GetMemberState("MultiServiceTestStatus"));
            return displayState;
        }

        private bool GetServicesTestStatus()
        {
            bool value = GetSatGlobalConfigurationClone().MultiServiceTestStatus;
            return value;
        }

        private DisplayState GetSatAllServicesAllPortsConfigurationState()
        {
            // The state lookup uses the same member name as the value getter below,
            // SingleServiceTestStepDuration.
            DisplayState displayState = (DisplayState)(GetSatAllServicesAllPortsConfigurationClone().GetMemberState("SingleServiceTestStepDuration"));
            return displayState;
        }

        private int GetSatAllServicesAllPortsConfigurationStatus()
        {
            int value = GetSatAllServicesAllPortsConfigurationClone().SingleServiceTestStepDuration;
            return value;
        }

        private void SetDualTestStatus(ISetterArgs setterArgs)
        {
            // setterArgs must be a SetterArgs<bool>, otherwise the cast throws
            // InvalidCastException. The write goes to the live RSC view object, not to any clone
            // the getters may read.
            SetterArgs<bool> setValue = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.RscViewConfigurationInstance.DTSStatus = setValue.Value; 
        }

        private void SetRemoteTestStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setValue = (SetterArgs<bool>)setterArgs;
            // Sets RemoteStatus on the live RSC view configuration, the same member
            // GetRemoteTestStatus reads.
            InterfaceLoader.RscViewConfigurationInstance.RemoteStatus  = setValue.Value;
        }

        private void SetNetworkConfigurationTestStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setValue = (SetterArgs<bool>) setterArgs;
            // Sets SingleServiceTestStatus on the live SAT global configuration.
            InterfaceLoader.SatGlobalConfigurationInstance.SingleServiceTestStatus = setValue.Value;
        }

        private void SetServicesTestStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setValue = (SetterArgs<bool>)setterArgs;
            // Sets MultiServiceTestStatus on the live SAT global configuration.
            InterfaceLoader.SatGlobalConfigurationInstance.MultiServiceTestStatus = setValue.Value;
        }
        private void SetTestTimer(ISetterArgs setterArgs)
        {
            // Integer elements deliver SetterArgs<int>. The value is written to TestDuration, the
            // same member whose min and max the getters report.
            SetterArgs<int> setValue = (SetterArgs<int>)setterArgs;
            InterfaceLoader.SatMultiServiceConfiguration.TestDuration = setValue.Value;
        }

        private void SetSecondsperService(ISetterArgs setterArgs)
        {
            SetterArgs<int> setValue = (SetterArgs<int>)setterArgs;
            // Writes seconds per service to SingleServiceTestStepDuration on the live
            // all-services-all-ports configuration.
            InterfaceLoader.SatAllServicesAllPortsConfiguration.SingleServiceTestStepDuration = setValue.Value;
        }

        private void SetDirectionCoupling(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setValue = (SetterArgs<bool>)setterArgs;
            // Writes the coupling flag to DirectionCouplingStatus on the live SAT global
            // configuration.
            InterfaceLoader.SatGlobalConfigurationInstance.DirectionCouplingStatus = setValue.Value;
        }

        private void SendActionRestoreEtherSamDefaults(ISetterArgs setterArgs)
        {
            // setterArgs is not read; the action calls ResetConfiguration on the SAT global
            // configuration.
            InterfaceLoader.SatGlobalConfigurationInstance.ResetConfiguration();
        }
    }
}
