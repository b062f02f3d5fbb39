/*
 * Exposes received power level, frequency, LOS alarm and frequency alarm for two optical ports as
 * model elements. Each element pulls its value and display state through callbacks wired in
 * OnInitialize. On connect the page reads the simplified test configuration for the selected port
 * and interface type and subscribes to its change event. Unless the interface is electrical, it
 * loads the optical receive-statistic interfaces and registers them as wrappers. Callbacks read
 * from a clone of each wrapper when one is returned, otherwise from the live interface, and
 * configuration changes reload interfaces only when the port or interface type differs from the
 * stored values.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using InstrumentProtocol = Ralsanex.Protocol.Design.Instrument.ProtocolInstrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    /// <summary>
    /// The page model for Through Mode w/ Optics page
    /// </summary>
    public class ThroughModeOpticalPageModel : InstrumentPageModel<IThroughModeOpticalStringLoader, IThroughModeOpticalInterfaceLoader>
    {
        /// <summary>
        /// The eight elements are created once in the constructor and are readonly, so the
        /// callbacks assigned in OnInitialize stay bound to the same instances the public
        /// properties return.
        /// </summary>
        private readonly AlarmModelElement m_port1AlarmFrequency;
        private readonly AlarmModelElement m_port1AlarmLos;
        private readonly ValueModelElement<long> m_port1Frequency;
        private readonly DoubleModelElement m_port1PowerLevel;
        private readonly AlarmModelElement m_port2AlarmFrequency;
        private readonly AlarmModelElement m_port2AlarmLos;
        private readonly ValueModelElement<long> m_port2Frequency;
        private readonly DoubleModelElement m_port2PowerLevel;
        /// <summary>
        /// m_InterfaceType and m_portId hold the port and interface type the interfaces were last
        /// loaded for. LoadInterfacesAccordingPortSelection compares them with the configuration to
        /// decide whether to reload.
        /// </summary>
        private EInterfaceType m_InterfaceType;
        private Ralsanex.Protocol.Instrument.Interop.EPortId m_portId;
        /// <summary>
        /// Null until OnConnect assigns it; OnDisconnect and the change handler dereference it, so
        /// they depend on a prior connect.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        /// <summary>
        /// Constructs a <see cref="ThroughModeOpticalPageModel"/>.
        /// </summary>
        /// <param name="exceptionObserver"> The <see cref="IExceptionObserver"/> to observe for exceptions </param>
        /// <param name="pageModelID"> The <see cref="PageModelID"/> of this page. </param>
        /// <param name="stringLoader"> The <see cref="IThroughModeOpticalStringLoader"/> </param>
        /// <param name="configurationLoader"> An <see cref="IConfigurationLoader"/> to load the configuration from </param>
        /// <param name="interfaceLoader"> The <see cref="IThroughModeOpticalInterfaceLoader"/> </param>
        public ThroughModeOpticalPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IThroughModeOpticalStringLoader stringLoader, IConfigurationLoader<ThroughModeOpticalPageModel, InstrumentProtocol> configurationLoader, IThroughModeOpticalInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is built with the base class's clone access key and no callbacks;
            // getters and display-state callbacks are attached later in OnInitialize.
            m_port1PowerLevel = new DoubleModelElement(true, m_cloneAccessKey);
            m_port2PowerLevel = new DoubleModelElement(true, m_cloneAccessKey);
            m_port1Frequency = new ValueModelElement<long>(true, m_cloneAccessKey);
            m_port2Frequency = new ValueModelElement<long>(true, m_cloneAccessKey);
            m_port1AlarmLos = new AlarmModelElement(true, m_cloneAccessKey);
            m_port2AlarmLos = new AlarmModelElement(true, m_cloneAccessKey);
            m_port1AlarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);
            m_port2AlarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);

            // The loader is optional. It runs last so that it receives this page with every
            // element already constructed.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Gets the Received power level model element
        /// </summary>
        public IValueModelElement<string> Port1PowerLevel
        {
            // The double-valued element is handed out through its string view, which is what the
            // page binds to.
            get { return m_port1PowerLevel; }
        }

        /// <summary>
        /// Gets the Received power level model element
        /// </summary>
        public IValueModelElement<string> Port2PowerLevel
        {
            get { return m_port2PowerLevel; }
        }

        /// <summary>
        /// Gets the Frequency model element
        /// </summary>
        public IValueModelElement<long> Port1Frequency { get { return m_port1Frequency; } }

        /// <summary>
        /// Gets the Frequency model element
        /// </summary>
        public IValueModelElement<long> Port2Frequency { get { return m_port2Frequency; } }

        /// <summary>
        /// Gets the LOS alarm model element.
        /// </summary>
        public IAlarmModelElement Port1LOS
        {
            get { return m_port1AlarmLos; }
        }

        /// <summary>
        /// Gets the LOS alarm model element.
        /// </summary>
        public IAlarmModelElement Port2LOS
        {
            get { return m_port2AlarmLos; }
        }

        /// <summary>
        /// Gets the Frequency alarm model element.
        /// </summary>
        public IAlarmModelElement Port1FrequencyAlarm { get { return m_port1AlarmFrequency; } }

        /// <summary>
        /// Gets the Frequency alarm model element.
        /// </summary>
        public IAlarmModelElement Port2FrequencyAlarm { get { return m_port2AlarmFrequency; } }


        #region Base class overridden methods

        /// <summary>
        /// Loads strings
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            // Labels are applied after the base strings are loaded, using the page's own string
            // loader.
            m_port1PowerLevel.SetLabel(StringLoader.PowerLevel);
            m_port1AlarmLos.SetLabel(StringLoader.LOS);
        }

        /// <summary>
        /// Asks the base for a clone of the registered port 1 wrapper and returns it when non-null;
        /// otherwise falls back to the live interface instance. That instance is itself null if no
        /// interfaces were loaded, as happens for an electrical interface.
        /// </summary>
        private IOpticalConnectorStatisticRx GetOpticalConnectorStatisticRxPort1Clone()
        {
            var cloneObj = GetCloneForWrapper<IOpticalConnectorStatisticRx>(InterfaceLoader.OpticalConnectorStatisticRxPort1Instance);
            if (cloneObj != null)
            {
                return cloneObj;
            }

            return InterfaceLoader.OpticalConnectorStatisticRxPort1Instance;
        }

        /// <summary>
        /// Same clone-or-live lookup as the port 1 helper, for the port 2 instance.
        /// </summary>
        private IOpticalConnectorStatisticRx GetOpticalConnectorStatisticRxPort2Clone()
        {
            var cloneObj = GetCloneForWrapper<IOpticalConnectorStatisticRx>(InterfaceLoader.OpticalConnectorStatisticRxPort2Instance);
            if (cloneObj != null)
            {
                return cloneObj;
            }

            return InterfaceLoader.OpticalConnectorStatisticRxPort2Instance;
        }

        /// <summary>
        /// Performs any tasks necessary at module construction time.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first, before the callbacks are attached.
            base.OnInitialize();

            // Hook up the event handlers.
            m_port1PowerLevel.DisplayStateCallback = GetPort1PowerLevelDisplayState;
            // Each value element gets a pair of callbacks: one for its display state and one for
            // its current value.
            m_port1PowerLevel.ValueGetterCallback = GetPort1PowerLevel;
            m_port2PowerLevel.DisplayStateCallback = GetPort2PowerLevelDisplayState;
            m_port2PowerLevel.ValueGetterCallback = GetPort2PowerLevel;

            m_port1Frequency.DisplayStateCallback = GetPort1FrequencyDisplayState;
            m_port1Frequency.ValueGetterCallback = GetPort1Frequency;
            m_port2Frequency.DisplayStateCallback = GetPort2FrequencyDisplayState;
            m_port2Frequency.ValueGetterCallback = GetPort2Frequency;

            // Alarm elements take an AlarmGetterCallback returning an IAlarm instead of a value
            // getter.
            m_port1AlarmLos.DisplayStateCallback = GetPort1AlarmLosDisplayState;
            m_port1AlarmLos.AlarmGetterCallback = GetPort1AlarmLos;
            m_port2AlarmLos.DisplayStateCallback = GetPort2AlarmLosDisplayState;
            m_port2AlarmLos.AlarmGetterCallback = GetPort2AlarmLos;

            m_port1AlarmFrequency.DisplayStateCallback = GetPort1AlarmFrequencyDisplayState;
            m_port1AlarmFrequency.AlarmGetterCallback = GetPort1AlarmFrequency;
            m_port2AlarmFrequency.DisplayStateCallback = GetPort2AlarmFrequencyDisplayState;
            m_port2AlarmFrequency.AlarmGetterCallback = GetPort2AlarmFrequency;
        }

        /// <summary>
        /// The call to connect to the instrument.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // The 'as' cast means InterfaceLoader must actually be a
            // ThroughModeOpticalInterfaceLoader; any other type yields null here.
            m_simplifiedTestConfig = (InterfaceLoader as ThroughModeOpticalInterfaceLoader).SimplifiedTestConfigurationInstance;
            m_portId = m_simplifiedTestConfig.PortId;
            m_InterfaceType = m_simplifiedTestConfig.GetInterfaceType(m_portId);

            // Subscribing lets later port or interface-type changes trigger a reload; OnDisconnect
            // removes this handler.
            m_simplifiedTestConfig.BaseObjectChanged += m_testConfig_BaseObjectChanged;

            // For an electrical interface no optical interfaces are fetched. Every display-state
            // callback then reports Unapplicable without touching an interface.
            if (m_InterfaceType != EInterfaceType.TestInterfaceTypeElectrical)
            {
                // The fields were just set from this same configuration, so the comparison inside
                // this call sees matching values. GetInterfaceandRegisterWrapper on the next line
                // fetches and registers the interfaces.
                LoadInterfacesAccordingPortSelection();
                GetInterfaceandRegisterWrapper();
            }
        }

        /// <summary>
        /// The call to disconnect from the instrument.
        /// </summary>
        protected override void OnDisconnect()
        {
            base.OnDisconnect();

            // Detaches from the configuration instance stored at connect or at the last change
            // event.
            m_simplifiedTestConfig.BaseObjectChanged -= m_testConfig_BaseObjectChanged;
        }

        /// <summary>
        /// This method gets called when the configuration object changes.
        /// So we can use this to hook onto the ports and load the corresponding interface
        /// </summary>
        private void m_testConfig_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // don't load anything if the page isn't connected.
            if (State == PageModelState.Disconnected)
                return;

            // The configuration is re-read from the loader on each event rather than reusing the
            // stored reference.
            m_simplifiedTestConfig = (InterfaceLoader as ThroughModeOpticalInterfaceLoader).SimplifiedTestConfigurationInstance;
            // Changes are ignored unless the application is Ethernet through mode; the stored port
            // and type then stay as they were.
            if (m_simplifiedTestConfig.ApplicationType != EApplicationType.ApplicationTypeEthernetThroughmode)
                return;

            // The reload is checked before the fields are updated, so the comparison sees the
            // previously loaded port and type against the new configuration. If the new interface
            // is electrical, nothing is reloaded and only the fields change.
            if (m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId) != EInterfaceType.TestInterfaceTypeElectrical)
                LoadInterfacesAccordingPortSelection();

            // After this update, the display-state callbacks use the new interface type; for
            // example, switching to electrical makes them return Unapplicable.
            m_InterfaceType = m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId);
            m_portId = m_simplifiedTestConfig.PortId;
        }

        /// <summary>
        /// This method loads the interfaces according to port selection.
        /// </summary>
        private void LoadInterfacesAccordingPortSelection()
        {
            // Reloads when either the port or its interface type changed. For example, if port 1
            // optical was stored and the configuration now selects port 2 optical, the port IDs
            // differ and the interfaces are swapped.
            if (m_portId != m_simplifiedTestConfig.PortId || m_InterfaceType != m_simplifiedTestConfig.GetInterfaceType(m_simplifiedTestConfig.PortId))
            {
                // Wrappers are unregistered before the interfaces are released, and only for port
                // instances that exist.
                if (InterfaceLoader.OpticalConnectorStatisticRxPort1Instance != null)
                    UnRegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxPort1Instance);
                if (InterfaceLoader.OpticalConnectorStatisticRxPort2Instance != null)
                    UnRegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxPort2Instance);

                // After releasing, the interfaces are fetched again from the instrument and
                // re-registered.
                InterfaceLoader.ReleaseInterfaces();
                GetInterfaceandRegisterWrapper();
            }
        }

        /// <summary>
        /// This method gets the interface and registers
        /// </summary>
        private void GetInterfaceandRegisterWrapper()
        {
            // GetInterfaces fills the per-port instance properties from the connected Instrument;
            // any port left null is skipped when registering.
            InterfaceLoader.GetInterfaces(Instrument);
            if (InterfaceLoader.OpticalConnectorStatisticRxPort1Instance != null)
                RegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxPort1Instance);
            if (InterfaceLoader.OpticalConnectorStatisticRxPort2Instance != null)
                RegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxPort2Instance);
        }

        #endregion

        #region callback methods

        /// <summary>
        /// Reads power level from the port 1 clone, or from the live interface when no clone is
        /// returned.
        /// </summary>
        private double GetPort1PowerLevel()
        {
            return GetOpticalConnectorStatisticRxPort1Clone().PowerLevel;
        }

        private double GetPort2PowerLevel()
        {
            return GetOpticalConnectorStatisticRxPort2Clone().PowerLevel;
        }

        private long GetPort1Frequency()
        {
            // The cast converts the interface's Frequency to the long the element holds.
            return (long)GetOpticalConnectorStatisticRxPort1Clone().Frequency;
        }

        private long GetPort2Frequency()
        {
            return (long)GetOpticalConnectorStatisticRxPort2Clone().Frequency;
        }

        private DisplayState GetPort1PowerLevelDisplayState()
        {
            // The electrical check comes before any interface access, since no optical interfaces
            // are loaded in that case.
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            // The member state is looked up by name and cast to DisplayState, so the string must
            // match the interface's member name.
            return (DisplayState)(GetOpticalConnectorStatisticRxPort1Clone().GetMemberState("PowerLevel"));
        }

        private DisplayState GetPort2PowerLevelDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort2Clone().GetMemberState("PowerLevel"));
        }

        private DisplayState GetPort1FrequencyDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort1Clone().GetMemberState("Frequency"));
        }

        private DisplayState GetPort2FrequencyDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort2Clone().GetMemberState("Frequency"));
        }

        /// <summary>
        /// Returns the receive LOS alarm from the port 1 clone-or-live interface.
        /// </summary>
        private IAlarm GetPort1AlarmLos()
        {
            return GetOpticalConnectorStatisticRxPort1Clone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxLos);
        }

        private DisplayState GetPort1AlarmLosDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort1Clone().GetMemberState("AlarmLos"));
        }

        private IAlarm GetPort2AlarmLos()
        {
            return GetOpticalConnectorStatisticRxPort2Clone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxLos);
        }

        private DisplayState GetPort2AlarmLosDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort2Clone().GetMemberState("AlarmLos"));
        }

        /// <summary>
        /// Returns the receive frequency alarm from the port 1 interface; the port 2 getter below
        /// does the same for port 2.
        /// </summary>
        private IAlarm GetPort1AlarmFrequency()
        {
            return GetOpticalConnectorStatisticRxPort1Clone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxFrequency);
        }

        private DisplayState GetPort1AlarmFrequencyDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort1Clone().GetMemberState("AlarmFrequency"));
        }

        private IAlarm GetPort2AlarmFrequency()
        {
            return GetOpticalConnectorStatisticRxPort2Clone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxFrequency);
        }

        private DisplayState GetPort2AlarmFrequencyDisplayState()
        {
            if (m_InterfaceType == EInterfaceType.TestInterfaceTypeElectrical)
                return DisplayState.Unapplicable;

            return (DisplayState)(GetOpticalConnectorStatisticRxPort2Clone().GetMemberState("AlarmFrequency"));
        }
        #endregion
    }
}
