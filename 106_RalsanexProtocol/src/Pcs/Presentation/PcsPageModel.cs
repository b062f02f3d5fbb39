/*
 * Presents PCS link status as three alarm elements (link down, local fault, remote fault) and two
 * bit-error elements (symbol and block). The constructor creates the elements and then runs an
 * optional configuration loader. LoadStrings sets the labels, OnInitialize binds each element's
 * value and display-state callbacks, and OnConnect registers the statistics instance with the
 * base. Each callback reads from a clone of that instance when the base provides one, and
 * otherwise from the live instance. An enum value selects the alarm or error, and a member-name
 * string selects its state, so each pair of getters is kept side by side.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public class PcsPageModel : InstrumentPageModel<IPcsStringLoader, IPcsInterfaceLoader>
    {
        #region Data

        /// <summary>
        /// The fields are readonly and assigned only in the constructor; their callbacks are
        /// attached afterwards in OnInitialize.
        /// </summary>
        private readonly AlarmModelElement m_alarmLocalFault;
        private readonly AlarmModelElement m_alarmRemoteFault;
        private readonly BitErrorModelElement m_blockError;
        private readonly AlarmModelElement m_linkDown;
        private readonly BitErrorModelElement m_symbol;
        #endregion

        #region Constructor

        public PcsPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IPcsStringLoader stringLoader, IConfigurationLoader<PcsPageModel, ProtocolInstrument> configurationLoader, IPcsInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // All five elements are created with the same flag and the clone access key before
            // LoadConfiguration is handed this model, so a configuration loader finds every
            // element in place.
            m_linkDown = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmLocalFault = new AlarmModelElement(true, m_cloneAccessKey);
            m_alarmRemoteFault = new AlarmModelElement(true, m_cloneAccessKey);
            m_symbol = new BitErrorModelElement(true, m_cloneAccessKey);
            m_blockError = new BitErrorModelElement(true, m_cloneAccessKey);

            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }
        #endregion

        #region Properties

        public IAlarmModelElement LinkDown
        {
            get { return m_linkDown; }
        }

        public IAlarmModelElement LocalFault
        {
            get { return m_alarmLocalFault; }
        }

        public IAlarmModelElement RemoteFault
        {
            get { return m_alarmRemoteFault; }
        }

        /// <summary>
        /// The property is exposed as IErrorModelElement rather than the concrete
        /// BitErrorModelElement, so callers reach the symbol errors only through the interface.
        /// </summary>
        public IErrorModelElement Symbol
        {
            get { return m_symbol; }
        }

        public IErrorModelElement BlockError
        {
            get { return m_blockError; }
        }

        #endregion

        #region Methods

        #region Override PageModel

        /// <see cref="PageModel.LoadStrings"/>
        protected override void LoadStrings()
        {
            // Base labels are loaded first; each element then gets its text from a new
            // StringLoader lookup.
            base.LoadStrings();

            m_linkDown.SetLabel(StringLoader.LinkDown);
            m_alarmLocalFault.SetLabel(StringLoader.LocalFault);
            m_alarmRemoteFault.SetLabel(StringLoader.RemoteFault);
            m_symbol.SetLabel(StringLoader.Symbol);
            m_blockError.SetLabel(StringLoader.BlockError);
        }

        /// <summary>
        /// Called on every callback invocation. It returns the clone from GetCloneForWrapper when
        /// that is not null, and otherwise returns the live PcsStatisticRxInstance.
        /// </summary>
        private IPcsStatisticRx GetPcsStatisticRxClone()
        {
            IPcsStatisticRx instance = GetCloneForWrapper<IPcsStatisticRx>(InterfaceLoader.PcsStatisticRxInstance);
            if (instance != null)
                return instance;
            else
                return InterfaceLoader.PcsStatisticRxInstance;
        }

        /// <see cref="PageModel.OnInitialize"/>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The two bit-error elements use ErrorGetterCallback, while the three alarm elements
            // use AlarmGetterCallback. Every element also gets a DisplayStateCallback.
            m_symbol.DisplayStateCallback = GetSymbolDisplayState;
            m_symbol.ErrorGetterCallback = GetSymbol;

            m_linkDown.DisplayStateCallback = GetLinkDownDisplayState;
            m_linkDown.AlarmGetterCallback = GetLinkDown;
            
            m_alarmLocalFault.DisplayStateCallback = GetAlarmLocalFaultDisplayState;
            m_alarmLocalFault.AlarmGetterCallback = GetAlarmLocalFault;

            m_alarmRemoteFault.DisplayStateCallback = GetAlarmRemoteFaultDisplayState;
            m_alarmRemoteFault.AlarmGetterCallback = GetAlarmRemoteFault;
            
            m_blockError.DisplayStateCallback = GetBlockErrorDisplayState;
            m_blockError.ErrorGetterCallback = GetBlockError;
        }

        /// <see cref="InstrumentPageModel{StringLoaderType, InterfaceLoaderType}.OnConnect"/>
        protected override void OnConnect()
        {
            base.OnConnect();

            // After the base connect, the live statistics instance is registered with the base.
            // GetPcsStatisticRxClone passes that same instance to GetCloneForWrapper.
            RegisterWrapperInstance(InterfaceLoader.PcsStatisticRxInstance);
        }
        #endregion

        #region Get

        #region Alarm

        #region LinkDown
        private IAlarm GetLinkDown()
        {
            return GetPcsStatisticRxClone().GetAlarm(EPcsAlarmType.PcsAlarmTypeLinkDown);
        }
        private DisplayState GetLinkDownDisplayState()
        {
            // The string names the member whose state the statistics object reports. The result is
            // cast straight to DisplayState, with no range check here.
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("LinkDown"));
        }
        #endregion

        #region Remote Fault
        private IAlarm GetAlarmRemoteFault()
        {
            // Remote fault pairs EPcsAlarmType.PcsAlarmTypeRemoteFault with the member name
            // "RemoteFault" in its display-state getter.
            return GetPcsStatisticRxClone().GetAlarm(EPcsAlarmType.PcsAlarmTypeRemoteFault);
        }
        private DisplayState GetAlarmRemoteFaultDisplayState()
        {
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("RemoteFault"));
        }
        #endregion

        #region LocalFault
        private IAlarm GetAlarmLocalFault()
        {
            return GetPcsStatisticRxClone().GetAlarm(EPcsAlarmType.PcsAlarmTypeLocalFault);
        }
        private DisplayState GetAlarmLocalFaultDisplayState()
        {
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("LocalFault"));
        }
        #endregion

        #endregion

        #region Error

        #region BlockError
        private IError GetBlockError()
        {
            // The block error pairs EPcsErrorType.PcsErrorTypeBlock with the member name "Block",
            // not the property name BlockError.
            return GetPcsStatisticRxClone().GetError(EPcsErrorType.PcsErrorTypeBlock);
        }
        private DisplayState GetBlockErrorDisplayState()
        {
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("Block"));
        }
        #endregion

        #region Symbol
        private IError GetSymbol()
        {
            // The symbol error pairs EPcsErrorType.PcsErrorTypeSymbol with the member name
            // "Symbol".
            return GetPcsStatisticRxClone().GetError(EPcsErrorType.PcsErrorTypeSymbol);
        }
        private DisplayState GetSymbolDisplayState()
        {
            return (DisplayState)(GetPcsStatisticRxClone().GetMemberState("Symbol"));
        }
        #endregion

        #endregion

        #endregion
        #endregion
    }
}
