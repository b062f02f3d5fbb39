/*
 * Shows a single no-traffic alarm whose label comes from the string loader and whose value and
 * display state are read on demand from the pattern receive-statistics object. The constructor
 * creates the alarm element and then hands the model to an optional configuration loader.
 * LoadStrings sets the label, OnInitialize binds the element's alarm and display-state callbacks,
 * and OnConnect registers the statistics instance with the base class. Each callback asks the base
 * for a clone of that instance and falls back to the live instance when no clone is returned.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternNoTrafficPageModel : InstrumentPageModel<IPatternNoTrafficStringLoader, IPatternInterfaceLoader>
    {
        #region Data

        /// <summary>
        /// Backing element for NoTraffic; it is created once in the constructor with the clone
        /// access key and gets its callbacks later in OnInitialize.
        /// </summary>
        private AlarmModelElement m_noTraffic;

        #endregion

        #region Constructor

        public PatternNoTrafficPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IPatternNoTrafficStringLoader stringLoader, IConfigurationLoader<PatternNoTrafficPageModel, ProtocolInstrument> configurationLoader, IPatternInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // The element is built before LoadConfiguration receives this model, so a
            // configuration loader never sees it unset.
            m_noTraffic = new AlarmModelElement(true, m_cloneAccessKey);
            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }
        #endregion

        #region Properties

        public IAlarmModelElement NoTraffic
        {
            get { return m_noTraffic; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every getter on this page calls this on each read. It prefers the clone from
        /// GetCloneForWrapper, and when that returns null it reads the live instance from the
        /// interface loader.
        /// </summary>
        private IPatternStatisticRx GetPatternStatisticRxClone()
        {
            IPatternStatisticRx instance = GetCloneForWrapper<IPatternStatisticRx>(InterfaceLoader.PatternStatisticRxInstance);
            if (instance != null)
                return instance;
            else
                return InterfaceLoader.PatternStatisticRxInstance;
        }
        #endregion

        #region Override PageModel

        /// <see cref="PageModel.LoadStrings"/>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            m_noTraffic.SetLabel(StringLoader.NoTraffic);
        }

        /// <see cref="PageModel.OnInitialize"/>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_noTraffic.AlarmGetterCallback = GetNoTraffic;
            m_noTraffic.DisplayStateCallback = GetNoTrafficDisplayState;
        }
        /// <see cref="InstrumentPageModel{StringLoaderType, InterfaceLoaderType}.OnConnect"/>
        protected override void OnConnect()
        {
            base.OnConnect();

            RegisterWrapperInstance(InterfaceLoader.PatternStatisticRxInstance);
        }

        #endregion

        #region Get

        #region Alarms
        private IAlarm GetNoTraffic()
        {
            return GetPatternStatisticRxClone().GetAlarm(EPatternAlarmType.PatternAlarmTypeNoTraffic);
        }
        private DisplayState GetNoTrafficDisplayState()
        {
            // The string names the member whose state the statistics object reports, and the
            // result is cast directly to DisplayState.
            return (DisplayState)(GetPatternStatisticRxClone().GetMemberState("AlarmNoTraffic"));
        }
        #endregion

        #endregion
    }
}
