/*
 * Presents a link-down alarm and a symbol error for the first through-mode port, read through
 * callbacks from the PCS statistics held by the interface loader. On connect it records the
 * configured port, fetches and registers the statistics wrapper, and subscribes to the test
 * configuration's change event. When a change event reports a different port, it unregisters the
 * old wrapper, fetches the statistics again and registers the new one. The callbacks read from the
 * base class's clone of the wrapper when one exists, and from the live instance otherwise.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class PcsPort1PageModel : InstrumentPageModel<IThroughModeStringLoader, IPcsPort1InterfaceLoader>
    {
        /// <summary>
        /// Both elements are created in the constructor with the clone access key. Their labels are
        /// set in LoadStrings and their getter callbacks in OnInitialize.
        /// </summary>
        private readonly AlarmModelElement m_linkDown;
        private readonly BitErrorModelElement m_symbol;

        /// <summary>
        /// Taken from the interface loader in LoadInterfacesAccordingPortSelectionPort1. OnConnect
        /// sets it before subscribing to its change event, and OnDisconnect unsubscribes through
        /// it.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;
        /// <summary>
        /// Port id that the registered wrapper was fetched for; a mismatch with the test
        /// configuration triggers a wrapper swap.
        /// </summary>
        private EPortId m_portId;
        
        public PcsPort1PageModel(IExceptionObserver exceptionObserver,                                  
                                  PageModelID pageModelID,
                                  IThroughModeStringLoader stringLoader,
                                  IConfigurationLoader<PcsPort1PageModel, ProtocolInstrument> configurationLoader,
                                  IPcsPort1InterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {            
            #region Alarm
            m_linkDown = new AlarmModelElement(true, m_cloneAccessKey);
            m_symbol = new BitErrorModelElement(true, m_cloneAccessKey);
            #endregion            

            // Runs last, after both elements exist; passing a null loader skips configuration.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #region IPcsPort1PageModel Members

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
        /// Prefers the clone that the base class keeps for the registered wrapper, and falls back
        /// to the loader's live instance when GetCloneForWrapper returns null.
        /// </summary>
        private IPcsStatisticRx GetPcsStatisticRxClone()
        {
            IPcsStatisticRx clone = GetCloneForWrapper(InterfaceLoader.PcsStatisticRxInstance);
            return clone ?? InterfaceLoader.PcsStatisticRxInstance;
        }

        private void m_testConfig_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Change events that arrive while disconnected are ignored, so no interfaces are
            // fetched without a connection.
            if (State == PageModelState.Disconnected)
                return;

            LoadInterfacesAccordingPortSelectionPort1();
        }

        private void LoadInterfacesAccordingPortSelectionPort1()
        {
            m_simplifiedTestConfig = ((PcsPort1InterfaceLoader)InterfaceLoader).SimplifiedTestConfig;

            // Only a changed port id causes work. The old wrapper must be unregistered before
            // GetInterfaces, because GetInterfaces replaces the loader's instance and the old one
            // could no longer be reached to unregister it.
            if (m_portId != m_simplifiedTestConfig.PortId)
            {
                UnRegisterWrapperInstance(InterfaceLoader.PcsStatisticRxInstance);
                m_portId = m_simplifiedTestConfig.PortId;
                GetInterfaceandRegisterWrapper();
            }
        }

        /// <summary>
        /// Fetches the loader's statistics again for the current port and registers the new
        /// instance as a wrapper with the base class.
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

            // Requires the loader's test configuration to exist already. Because m_portId is set
            // to the current port first, the next call finds no change and only stores
            // m_simplifiedTestConfig; for example, with PortId1 selected both sides compare equal.
            // The fetch and registration then happen on the following call.
            m_portId = ((PcsPort1InterfaceLoader)InterfaceLoader).SimplifiedTestConfig.PortId;

            LoadInterfacesAccordingPortSelectionPort1();

            GetInterfaceandRegisterWrapper();

            // Subscribing comes after the configuration field is set, so the handler and
            // OnDisconnect refer to the same object.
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
            // The member state stored under the key "LinkDown" is cast straight to DisplayState.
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
