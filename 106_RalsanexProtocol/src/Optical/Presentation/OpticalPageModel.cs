using System;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Optical.Presentation
{
    /// <summary>
    /// OpticalPageModel
    /// </summary>
    public class OpticalPageModel : InstrumentPageModel<IOpticalStringLoader, IOpticalInterfaceLoader>
    {
        #region Member Variables

        /// <summary>
        /// The element fields are readonly; the port type is not, because it follows the port 1
        /// setting while the page is open.
        /// </summary>
        private readonly BoolModelElement m_laserStatus;
        private readonly AlarmModelElement m_alarmFrequency;
        private readonly AlarmModelElement m_alarmLos;
        private readonly ValueModelElement<long> m_frequency;
        private readonly DoubleModelElement m_powerLevel;
        private EPortType m_port1Type;

        #endregion Member Variables

        /// <summary>
        /// Laser status (on or off)
        /// </summary>
        public IValueModelElement<bool> LaserStatusTyped
        {
            get { return m_laserStatus; }
        }

        #region IOpticalPageModel Members

        /// <summary>
        /// Reports if there is alarm or error on Loss Of Signal
        /// </summary>
        public IAlarmModelElement LOS
        {
            get { return m_alarmLos; }
        }

        /// <summary>
        /// Reports if there is alarm or error on Frequency
        /// </summary>
        public IAlarmModelElement FrequencyAlarm
        {
            get { return m_alarmFrequency; }
        }

        /// <summary>
        /// Value of the frequency.
        /// </summary>
        public IValueModelElement<long> Frequency
        {
            get { return m_frequency; }
        }

        /// <summary>
        /// Value of the power level [dBm]
        /// </summary>
        public IValueModelElement<string> PowerLevel
        {
            get { return m_powerLevel; }
        }
        #endregion IOpticalPageModel Members

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public OpticalPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IOpticalStringLoader stringLoader, IConfigurationLoader<OpticalPageModel, ProtocolInstrument> configurationLoader, IOpticalInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Elements are created before the configuration loader runs, because that loader sets
            // the power level's formatter.
            m_laserStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_alarmFrequency = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLos = new AlarmModelElement(true, m_cloneAccessKey);
            m_frequency = new ValueModelElement<long>(true, m_cloneAccessKey);
            m_powerLevel = new DoubleModelElement(true, m_cloneAccessKey);

            // The configuration loader is optional; with null the elements keep their default
            // formatting.
            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }
        #endregion Constructor       

        #region OnInitialize

        /// <summary>
        /// Actions to take when the page model is initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Laser Status : Radio Control
            RegisterModelElement(m_laserStatus, SetLaserStatus);
            // Only the laser status is registered with a setter, so it is the one value the user
            // can change; the others are read-only.
            m_laserStatus.DisplayStateCallback = GetLaserStatusDisplayState;
            m_laserStatus.ValueGetterCallback = GetLaserStatus;

            // Frequency Alarm : Led, OK if true
            m_alarmFrequency.DisplayStateCallback = GetAlarmFrequencyDisplayState;
            m_alarmFrequency.AlarmGetterCallback = GetAlarmFrequency;

            // Loss Of Signal Error : Led, OK if true
            m_alarmLos.DisplayStateCallback = GetAlarmLosDisplayState;
            m_alarmLos.AlarmGetterCallback = GetAlarmLos;

            // Frequency (unit: Mhz)
            m_frequency.DisplayStateCallback = GetFrequencyDisplayState;
            m_frequency.ValueGetterCallback = GetFrequency;

            // Power Level : Result display
            m_powerLevel.DisplayStateCallback = GetPowerLevelDisplayState;
            m_powerLevel.ValueGetterCallback = GetPowerLevel;
        }
        #endregion OnInitialize

        #region OnConnect

        /// <summary>
        /// Actions to take when the page model is connected.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // Keep track of changes made in Header part
            RegisterWrapperInstance(InterfaceLoader.SimplifiedTestConfigurationInstance);

            // The port type is stored here so RegisterConnectorWrapperInstances can compare
            // against it and tell when port 1 changes type.
            m_port1Type = InterfaceLoader.SimplifiedTestConfigurationInstance.GetPortType(EPortId.PortId1);

            // Optical wrappers are registered only when port 1 is optical; for other ports the
            // display callbacks show Unavailable.
            if (m_port1Type == EPortType.TestPortTypeOptical)
            {
                RegisterOpticalWrapperInstance(false);
            }
        }
        #endregion OnConnect

        #region LoadStrings

        /// <summary>
        /// Event handler.
        /// </summary>
        protected override void OnRequest()
        {
            // Port changes are checked before the base refresh so the refresh already uses the
            // right registrations.
            RegisterConnectorWrapperInstances(false);

            // The default refreshing of the page (by the rate of the web instrument)...            
            base.OnRequest();
        }

        /// <summary>
        /// Handles an event send to the application to say the model was changed.
        /// </summary>
        protected override void RaiseModelChanged()
        {
            // With an invoke target the event is sent blocking to the UI thread; without one it is
            // raised on the calling thread.
            if (Invokable != null)
            {
                UISafeEvents.SendBlockingSafeEvents(Invokable, new UISafeEvents.ModelChangedEventHandler(OnModelChanged), EventArgs.Empty);
            }
            else
            {
                OnModelChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Registers the clones for the optical connector.
        /// </summary>
        private void RegisterConnectorWrapperInstances(bool registerForEvents)
        {
            //only if new clones need to me registered
            ISimplifiedTestConfiguration simplifiedTestConfig = GetSimplifiedTestConfigurationClone();

            // Do the ports need to be registered?
            EPortType port1type = simplifiedTestConfig.GetPortType(EPortId.PortId1);

            // Registration changes only when the port type changes, so repeated requests for the
            // same type register nothing again.
            if (m_port1Type != port1type)
            {
                if (port1type == EPortType.TestPortTypeOptical)
                {
                    // Interfaces are fetched again first, because they may have been released
                    // while the port was not optical.
                    InterfaceLoader.GetInterfaces(Instrument);
                    RegisterOpticalWrapperInstance(registerForEvents);
                }
                else
                {
                    UnRegisterOpticalWrapperInstance();
                }
            }

            // Updated on both paths so the next call compares against the current type.
            m_port1Type = port1type;
        }

        /// <summary>
        /// Registers the optical wrapper instances.
        /// </summary>
        private void RegisterOpticalWrapperInstance(bool registerForEvents)
        {
            // Null checks skip interfaces that were not obtained or that have been released.
            if (InterfaceLoader.OpticalConnectorInjectionInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.OpticalConnectorInjectionInstance, registerForEvents);
            }
            if (InterfaceLoader.OpticalConnectorStatisticRxInstance != null)
            {
                RegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxInstance, registerForEvents);
            }
        }

        /// <summary>
        /// Unregisters the optical wrapper instances.
        /// </summary>
        private void UnRegisterOpticalWrapperInstance()
        {
            if (InterfaceLoader.OpticalConnectorInjectionInstance != null)
            {
                UnRegisterWrapperInstance(InterfaceLoader.OpticalConnectorInjectionInstance);
            }
            if (InterfaceLoader.OpticalConnectorStatisticRxInstance != null)
            {
                UnRegisterWrapperInstance(InterfaceLoader.OpticalConnectorStatisticRxInstance);
            }
        }

        /// <summary>
        /// Gets the clone for the optical connector injection or a direct reference if the clone does not exist yet
        /// </summary>
        private IOpticalConnectorInjection GetOpticalConnectorInjectionClone()
        {
            var cloneInstance = GetCloneForWrapper<IOpticalConnectorInjection>(InterfaceLoader.OpticalConnectorInjectionInstance);

            // Until a clone exists, the live interface is read directly.
            if (cloneInstance != null)
            {
                return cloneInstance;
            }
            else
            {
                return InterfaceLoader.OpticalConnectorInjectionInstance;
            }
        }

        /// <summary>
        /// Gets the clone for the optical connector statistic rx instance or a reference if the clone does not exist yet
        /// </summary>
        private IOpticalConnectorStatisticRx GetOpticalConnectorStatisticRxClone()
        {
            var cloneInstance = GetCloneForWrapper<IOpticalConnectorStatisticRx>(InterfaceLoader.OpticalConnectorStatisticRxInstance);

            if (cloneInstance != null)
            {
                return cloneInstance;
            }
            else
            {
                return InterfaceLoader.OpticalConnectorStatisticRxInstance;
            }
        }

        /// <summary>
        /// Gets the clone for the SimplifiedTestConfiguration instance
        /// </summary>
        private ISimplifiedTestConfiguration GetSimplifiedTestConfigurationClone()
        {
            return InterfaceLoader.SimplifiedTestConfigurationInstance;
        }

        /// <summary>
        /// Load strings specific to this page.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_laserStatus.SetLabel(StringLoader.Laser);
            m_alarmFrequency.SetLabel(StringLoader.Frequency);
            m_alarmLos.SetLabel(StringLoader.LOS);
            m_frequency.SetLabel(StringLoader.FrequencyMbps);
            m_powerLevel.SetLabel(StringLoader.PowerLevel);
        }

        /// <summary>
        /// To be use to get the object cloned that has received the event
        /// </summary>
        protected override void OnNotifyObjectChangedReceived(object sender, IBaseObject currentClone)
        {
            //get the test Configuration header clone and register the the injection and return clones
            if (sender is ISimplifiedTestConfiguration)
            {
                RegisterConnectorWrapperInstances(true);
            }
        }
        #endregion LoadStrings

        #region Get Interface Functions

        /// <summary>
        /// Gets the power level in dBm
        /// </summary>
        /// <returns>Value of the power level [dBm]</returns>
        private double GetPowerLevel()
        {
            //Port 1
            return GetOpticalConnectorStatisticRxClone().PowerLevel;
        }
        /// <summary>
        /// Returns the DisplayState for the power level
        /// </summary>
        /// <returns>DisplayState for the power level [dBm]</returns>
        private DisplayState GetPowerLevelDisplayState()
        {
            // On a non-optical port the value shows as Unavailable and the instrument is not asked
            // for its state.
            if (m_port1Type != EPortType.TestPortTypeOptical)
            {
                return DisplayState.Unapplicable;
            }

            // for the power level result element
            DisplayState retVal = (DisplayState)(GetOpticalConnectorStatisticRxClone().GetMemberState("PowerLevel"));
            return retVal;
        }

        /// <summary>
        /// Gets the alarm frequency
        /// </summary>
        private IAlarm GetAlarmFrequency()
        {
            //Port 1
            return GetOpticalConnectorStatisticRxClone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxFrequency);
        }
        /// <summary>
        /// Returns the DisplayState for the frequency alarm
        /// </summary>
        private DisplayState GetAlarmFrequencyDisplayState()
        {
            if (m_port1Type != EPortType.TestPortTypeOptical)
            {
                return DisplayState.Unapplicable;
            }

            return (DisplayState)(GetOpticalConnectorStatisticRxClone().GetMemberState("AlarmFrequency"));
        }

        /// <summary>
        /// Reads optical frequency
        /// </summary>
        /// <returns>Frequency value</returns>
        private long GetFrequency()
        {
            // The raw frequency is truncated to a long, dropping any fraction; the label gives the
            // unit as Mbps.
            return (long)GetOpticalConnectorStatisticRxClone().Frequency;
        }

        /// <summary>
        /// Returns the DisplayState for frequency
        /// </summary>
        /// <returns>DisplayState for the frequency result</returns>
        private DisplayState GetFrequencyDisplayState()
        {
            if (m_port1Type != EPortType.TestPortTypeOptical)
            {
                return DisplayState.Unapplicable;
            }

            return (DisplayState)(GetOpticalConnectorStatisticRxClone().GetMemberState("Frequency"));
        }

        /// <summary>
        /// Gets the alarm LOS
        /// </summary>
        private IAlarm GetAlarmLos()
        {
            //Port 1
            return GetOpticalConnectorStatisticRxClone().GetAlarm(EOpticalConnAlarmTypeRx.OptConnAlarmTypeRxLos);
        }

        /// <summary>
        /// Returns the DisplayState for the Alarm LOS
        /// </summary>
        private DisplayState GetAlarmLosDisplayState()
        {
            if (m_port1Type != EPortType.TestPortTypeOptical)
            {
                return DisplayState.Unapplicable;
            }

            return (DisplayState)(GetOpticalConnectorStatisticRxClone().GetMemberState("AlarmLos"));
        }

        /// <summary>
        /// Gets the current laser status
        /// </summary>
        private bool GetLaserStatus()
        {
            return GetOpticalConnectorInjectionClone().LaserStatus;
        }

        /// <summary>
        /// Returns the DisplayState for the laser status
        /// </summary>
        private DisplayState GetLaserStatusDisplayState()
        {
            if (m_port1Type != EPortType.TestPortTypeOptical)
            {
                return DisplayState.Unapplicable;
            }

            return (DisplayState)(GetOpticalConnectorInjectionClone().GetMemberState("LaserStatus"));
        }

        /// <summary>
        /// Sets the laser on (true) or off (false)
        /// </summary>
        private void SetLaserStatus(ISetterArgs setterArgs)
        {
            // The cast assumes a bool setter argument, which matches the BoolModelElement
            // registered in OnInitialize.
            SetterArgs<bool> optArgs = (SetterArgs<bool>)setterArgs;
            // The write goes to the live interface rather than the clone that the getters read.
            InterfaceLoader.OpticalConnectorInjectionInstance.LaserStatus = optArgs.Value;
        }

        #endregion Get Interface Functions
    }
}
