/*
 * Binds the statistics page of filter test number 1 to two instrument objects and turns their
 * values into model elements for the view. The interface loader obtains and releases the test
 * statistic and test condition statistic wrappers. The page model registers both on connect and
 * reads every value through a clone when the base model has one, or through the live wrapper
 * otherwise. Along the way, the start time is converted to local time, the reset action's display
 * state is derived from the test state, and the test condition is turned into display text through
 * the string loader.
 */
using System;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.Instrument;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
    #region Ethernet Statistics
    /// <summary>
    /// Hands out the two statistics wrappers. The properties are null before OnGetInterfaces and
    /// again after OnReleaseInterfaces.
    /// </summary>
    public class TestStatisticsInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITestStatisticsInterfaceLoader
    {
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        #region IInterfaceLoader Members
        
        public ITestStatistic TestStatisticInstance
        {
            get { return m_testStatistic; }
        }
      
        public ITestConditionStatistic TestConditionStatisticInstance
        {
            get { return m_testConditionStatistic; }
        }
        
        #endregion

        #region Get and release interfaces

        /// <summary>
        /// Both wrappers are requested for the fixed test number from the current Instrument.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            m_testStatistic = TestStatistic.GetInstance(m_testNumber, Instrument);
            m_testConditionStatistic = TestConditionStatistic.GetInstance(m_testNumber, Instrument);
        }

        /// <summary>
        /// Releases each obtained wrapper once and clears its field, so repeated calls skip
        /// wrappers that are already gone.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_testStatistic != null) { BaseObject.ReleaseInstance(m_testStatistic); m_testStatistic = null; }
            if (m_testConditionStatistic != null) { BaseObject.ReleaseInstance(m_testConditionStatistic); m_testConditionStatistic = null; }
        }

        #endregion

        #region Member variables
        private Ralsanex.Protocol.TestCaseHandler.Instrument.TestStatistic m_testStatistic = null;
        private Ralsanex.Protocol.TestCaseHandler.Instrument.TestConditionStatistic m_testConditionStatistic = null;
        #endregion
    }

    public class TestStatisticsPageModel : InstrumentPageModel<ITestStringLoader,ITestStatisticsInterfaceLoader>
    {
        #region Constructors

        /// <summary>
        /// All elements exist before the optional configuration loader runs, so the loader can
        /// already use them. A null loader is skipped.
        /// </summary>
        public TestStatisticsPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, 
            ITestStringLoader stringLoader, IConfigurationLoader<TestStatisticsPageModel, ProtocolInstrument> configurationLoader,
            ITestStatisticsInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            m_startTime = new DateTimeModelElement(true,m_cloneAccessKey);
            m_runningTimer = new TimeSpanModelElement(true,m_cloneAccessKey);
            m_resetStats = new ActionModelElement(true,m_cloneAccessKey);
            m_timerEnable = new ActionModelElement(true, m_cloneAccessKey);
            m_timerDisable = new ActionModelElement(true, m_cloneAccessKey);

            m_testCondition = new ValueModelElement<string>(true,m_cloneAccessKey);

            if ( configurationLoader != null )
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The same DateTime element is offered here as text and through StartTimeTyped as a
        /// DateTime.
        /// </summary>
        public IRangeValueModelElement<string> StartTime
        {
            get
            {
                return m_startTime;
            }
        }

        public IRangeValueModelElement<DateTime> StartTimeTyped
        {
            get
            {
                return m_startTime;
            }
        }

        /// <summary>
        /// The TimeSpan element is exposed through its string-typed range interface.
        /// </summary>
        public IRangeValueModelElement<string> RunningTimer
        {
            get
            {
                return m_runningTimer;
            }
        }

        public IActionModelElement ResetStatisticAction
        {
            get
            {
                return m_resetStats;
            }
        }

        public IActionModelElement TimerEnable
        {
            get
            {
                return m_timerEnable;
            }
        }

        public IActionModelElement TimerDisable
        {
            get
            {
                return m_timerDisable;
            }
        }

        public IValueModelElement<String> TestCondition
        {
            get
            {
                return m_testCondition;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Labels are set for the start time, running timer, reset action and test condition. The
        /// timer enable and disable actions get no label here.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_startTime.SetLabel(StringLoader.StartTime);
            m_runningTimer.SetLabel(StringLoader.RunningTimer);
            m_resetStats.SetLabel(StringLoader.Reset);
            m_testCondition.SetLabel(StringLoader.TestCondition);
        }
        #endregion
        #region Privates
        /// <summary>
        /// Returns the clone of the statistic wrapper when the base model provides one, or
        /// otherwise the live instance. All start time, running timer and reset state getters use
        /// this.
        /// </summary>
        private ITestStatistic GetTestStatisticClone()
        {
            ITestStatistic clone = GetCloneForWrapper<ITestStatistic>(InterfaceLoader.TestStatisticInstance);
            return clone != null ? clone : InterfaceLoader.TestStatisticInstance;
        }

        /// <summary>
        /// Does the same for the condition wrapper; only the test condition getters use it.
        /// </summary>
        private ITestConditionStatistic GetTestConditionStatisticClone()
        {
            ITestConditionStatistic clone = GetCloneForWrapper<ITestConditionStatistic>(InterfaceLoader.TestConditionStatisticInstance);
            return clone != null ? clone : InterfaceLoader.TestConditionStatisticInstance;
        }
        #endregion

        #region Page model callback delegates
        
        /// <summary>
        /// Wires getter and display-state callbacks only. No element here is registered with a
        /// setter, so this method sets up reading values from the instrument.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_resetStats.DisplayStateCallback = GetResetStatisticDisplayState;

            m_startTime.DisplayStateCallback = GetStartTimeDisplayState;
            m_startTime.MaxGetterCallback = GetStartTimeMax;
            m_startTime.MinGetterCallback = GetStartTimeMin;
            m_startTime.ValueGetterCallback = GetStartTime;

            m_runningTimer.DisplayStateCallback = GetRunningTimerDisplayState;
            m_runningTimer.MaxGetterCallback = GetRunningTimerMax;
            m_runningTimer.MinGetterCallback = GetRunningTimerMin;
            m_runningTimer.ValueGetterCallback = GetRunningTimer;

            m_testCondition.DisplayStateCallback = GetTestConditionDisplayState;
            m_testCondition.ValueGetterCallback = GetTestCondition;
        }
        
        protected override void OnConnect()
        {
            base.OnConnect();
            // No load callback is passed for either wrapper, because this page has no choice list
            // to fill.
            RegisterWrapperInstance(InterfaceLoader.TestStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.TestConditionStatisticInstance);
        }

        private DisplayState GetRunningTimerDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTestStatisticClone().GetMemberState("StartTime"));
            return displayState;
        }

        /// <summary>
        /// Bounds and value are read fresh from the wrapper on each callback and cast to TimeSpan.
        /// </summary>
        private TimeSpan GetRunningTimerMax()
        {
            return (TimeSpan)GetTestStatisticClone().GetMemberMaxValue("RunningTimer");
        }

        private TimeSpan GetRunningTimerMin()
        {
            return (TimeSpan)GetTestStatisticClone().GetMemberMinValue("RunningTimer");
        }

        private TimeSpan GetRunningTimer()
        {
            return (TimeSpan)GetTestStatisticClone().RunningTimer;
        }

        private DisplayState GetStartTimeDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTestStatisticClone().GetMemberState("StartTime"));
            return displayState;
        }

        /// <summary>
        /// The start time bounds come from the instrument's limits for the StartTime member and are
        /// cast to DateTime.
        /// </summary>
        private DateTime GetStartTimeMax()
        {
            return (DateTime)GetTestStatisticClone().GetMemberMaxValue("StartTime");
        }

        private DateTime GetStartTimeMin()
        {
            return (DateTime)GetTestStatisticClone().GetMemberMinValue("StartTime");
        }

        private DateTime GetStartTime()
        {
            // convert to local Timezone.
            DateTime startTime = (DateTime)GetTestStatisticClone().StartTime;
            // ToLocalTime returns a Local-kind value unchanged and treats an Unspecified kind as
            // UTC. For example, 12:00 UTC shows as 14:00 in a UTC+2 zone.
            return startTime.ToLocalTime();
        }

        /// <summary>
        /// Maps the current test state to the reset action's display state. For example,
        /// TestStateStopping gives ReadOnly and ETestState_Stopped gives Editable.
        /// </summary>
        private DisplayState GetResetStatisticDisplayState()
        {
            DisplayState displayState;
            switch (GetTestStatisticClone().TestState)
            {
                // While the test is starting, the reset action is Unapplicable.
                case ETestState.TestStateStarting:
                   displayState = DisplayState.Unapplicable;
                  break;
                
                // Idle, initializing, failed initialization, stopped and exception states all
                // leave the reset action editable.
                case ETestState.ETestState_Idle:
                case ETestState.ETestState_Initializing:
                case ETestState.ETestState_InitializationFailed:
                case ETestState.ETestState_Stopped:
                case ETestState.ETestState_Exception:    
                    displayState = DisplayState.Editable;
                    break;

                // While the test runs, stops, or goes through a generation, rate or slot change,
                // the action is shown read-only.
                case ETestState.ETestState_Running:
                case ETestState.TestStateStopping:
                case ETestState.ETestState_PeriodicGenerationChange:
                case ETestState.ETestState_AfterPeriodicGenerationChange:
                case ETestState.ETestState_Current1StRateChange:
                case ETestState.ETestState_AfterCurrent1StRateChange:
                case ETestState.ETestState_Current2NdRateChange:
                case ETestState.ETestState_AfterCurrent2NdRateChange:
                case ETestState.ETestState_ControllerBlockSlotChange:
                case ETestState.ETestState_AfterControllerBlockSlotChange:
                case ETestState.ETestState_Next1StRateChange:
                    displayState = DisplayState.ReadOnly;
                    break;

                // Any state value not listed above falls back to Editable.
                default:
                    displayState = DisplayState.Editable;
                    break;
            }
            return displayState;
        }

        /// <summary>
        /// The display state is read from the "TestConditionStatistic" member of the condition
        /// wrapper.
        /// </summary>
        private DisplayState GetTestConditionDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTestConditionStatisticClone().GetMemberState("TestConditionStatistic"));
            return displayState;
        }

        /// <summary>
        /// Appending an empty string turns the condition value into its string form. That string is
        /// the key the string loader maps to display text.
        /// </summary>
        private string GetTestCondition()
        {
            return StringLoader.GetTestConditionItem(GetTestConditionStatisticClone().TestCondition + "");
        }

        #endregion

        #region Member variables
        private DateTimeModelElement m_startTime;
        private TimeSpanModelElement m_runningTimer;
        private ActionModelElement m_resetStats;
        private ActionModelElement m_timerEnable;
        private ActionModelElement m_timerDisable;
        private ValueModelElement<String> m_testCondition;

        #endregion
    }
    #endregion
}
