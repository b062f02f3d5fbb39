/*
 * Shows the link-down alarm and symbol error for the second through-mode port, using the PCS
 * statistics that its interface loader maps to the port opposite the first-port page. Connecting
 * records the configured port, fetches and registers the statistics wrapper, and subscribes to
 * configuration changes. A change to the port selection replaces the registered wrapper with a
 * freshly fetched one. The display callbacks read from the base class's clone of the wrapper if
 * there is one, or from the live instance otherwise.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class PcsPort2PageModel : InstrumentPageModel<IThroughModeStringLoader, IPcsPort2InterfaceLoader>
    {
        /// <summary>
        /// Both elements are built here with the clone access key, labelled in LoadStrings and
        /// given their callbacks in OnInitialize.
        /// </summary>
        private readonly AlarmModelElement m_linkDown;
        private readonly BitErrorModelElement m_symbol;
         
        /// <summary>
        /// Port id the current wrapper belongs to; it is compared with the configuration on every
        /// change event.
        /// </summary>
        private EPortId m_portId;
        /// <summary>
        /// Assigned from the interface loader during OnConnect before the change handler is
        /// attached, and used again in OnDisconnect to detach it.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        public PcsPort2PageModel(IExceptionObserver exceptionObserver,                                 
                                  PageModelID pageModelID,
                                  IThroughModeStringLoader stringLoader,
                                  IConfigurationLoader<PcsPort2PageModel, ProtocolInstrument> configurationLoader,
                                  IPcsPort2InterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            #region Alarm
            m_linkDown = new AlarmModelElement(true, m_cloneAccessKey);
            m_symbol = new BitErrorModelElement(true, m_cloneAccessKey);
            #endregion            

            // The configuration loader is optional and runs only after both elements exist.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #region IPcsPort2PageModel Members

        #region Alarm
        /// <summary>
        /// LinkDown
        /// </summary>
        public IAlarmModelElement LinkDown
        {
            get { return m_linkDown; }
        }
        #endregion

        #region Error
        /// <summary>
        /// Symbol
        /// </summary>
        public IErrorModelElement Symbol
        {
            get { return m_symbol; }
        }
        #endregion
        
        #endregion
        
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_linkDown.SetLabel(StringLoader.LinkDown);
            m_symbol.SetLabel(StringLoader.Symbol);
        }
            
        /// <summary>
        /// The clone returned by GetCloneForWrapper takes priority; the live loader instance is the
        /// fallback when no clone exists.
        /// </summary>
        private IPcsStatisticRx GetPcsStatisticRxClone()
        {
            IPcsStatisticRx clone = GetCloneForWrapper(InterfaceLoader.PcsStatisticRxInstance);
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.PcsStatisticRxInstance;
        }

        private void m_testConfig_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Events that arrive in the Disconnected state do nothing.
            if (State == PageModelState.Disconnected)
                return;

            LoadInterfacesAccordingPortSelection();
        }

        private void LoadInterfacesAccordingPortSelection()
        {
            m_simplifiedTestConfig = ((PcsPort2InterfaceLoader)InterfaceLoader).SimplifiedTestConfig;

            // Swaps wrappers only when the port id differs. Unregistering comes first, because
            // GetInterfaces overwrites the loader's instance and the old reference would otherwise
            // be lost before it could be unregistered.
            if (m_portId != m_simplifiedTestConfig.PortId)
            {
                UnRegisterWrapperInstance(InterfaceLoader.PcsStatisticRxInstance);
                m_portId = m_simplifiedTestConfig.PortId;
                GetInterfaceandRegisterWrapper();
            }
        }

        /// <summary>
        /// Asks the loader to fetch its statistics for the current port and registers the result
        /// with the base class.
        /// </summary>
        private void GetInterfaceandRegisterWrapper()
        {
            InterfaceLoader.GetInterfaces(Instrument);
            RegisterWrapperInstance(InterfaceLoader.PcsStatisticRxInstance);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            #region Error
            m_symbol.DisplayStateCallback = GetSymbolDisplayState;
            m_symbol.ErrorGetterCallback = GetSymbol;
            #endregion

            #region Alarm
            m_linkDown.DisplayStateCallback = GetLinkDownDisplayState;
            m_linkDown.AlarmGetterCallback = GetLinkDown;
            #endregion
        }
        
        protected override void OnConnect()
        {
            base.OnConnect();

            // The loader's test configuration must already be set here. Copying its port id first
            // makes the next call see no change, so that call only stores m_simplifiedTestConfig,
            // and the fetch and registration happen on the line after it.
            m_portId = ((PcsPort2InterfaceLoader)InterfaceLoader).SimplifiedTestConfig.PortId;

            LoadInterfacesAccordingPortSelection();

            GetInterfaceandRegisterWrapper();

            // Attached only once m_simplifiedTestConfig has been assigned by the previous calls.
            m_simplifiedTestConfig.BaseObjectChanged += m_testConfig_BaseObjectChanged;
        }

        protected override void OnDisconnect()
        {
            base.OnDisconnect();

            m_simplifiedTestConfig.BaseObjectChanged -= m_testConfig_BaseObjectChanged;           
        }

        #region Alarm
        private IAlarm GetLinkDown()
        {
            return GetPcsStatisticRxClone().GetAlarm(EPcsAlarmType.PcsAlarmTypeLinkDown);
        }

        private DisplayState GetLinkDownDisplayState()
        {
            // The member state under the key "LinkDown" is cast directly to DisplayState.
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("LinkDown"));
        }
        #endregion

        #region Error
        private IError GetSymbol()
        {
            return GetPcsStatisticRxClone().GetError(EPcsErrorType.PcsErrorTypeSymbol);
        }
        private DisplayState GetSymbolDisplayState()
        {
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("Symbol"));
        }
        #endregion
    }
}
