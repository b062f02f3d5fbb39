/*
 * Binds the configuration page of one filter test to three instrument objects and exposes their
 * values as UI model elements. The interface loader obtains the timer injection, test injection
 * and simplified test configuration for test number 1 and releases them again, and the page model
 * reaches them only through that loader. Getters read a per-wrapper clone when the base model has
 * one and otherwise fall back to the live instance. Every setter and action writes straight to the
 * live instance. The duration and loopback choice lists are filled by load callbacks passed when
 * the wrappers are registered on connect, and the statistics configuration loader loads nothing
 * into its page model.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestTimer.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Presentation
{
    /// <summary>
    /// Hands out instrument wrappers for the configuration page. The three properties are null
    /// until OnGetInterfaces has run, and null again after OnReleaseInterfaces.
    /// </summary>
    public class TestConfigurationInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITestConfigurationInterfaceLoader
    {
        /// <summary>
        /// Every wrapper this loader obtains is bound to this one fixed test number.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        #region IInterfaceLoader Members

        public ITestTimerInjection TestTimerInjectionInstance
        {
            get { return m_testTimerInjection; }
        }
        
        public ITestInjection TestInjectionInstance
        {
            get { return m_testInjection; }
        }

        public ISimplifiedTestConfiguration SimplifiedTestConfiguration
        {
            get { return m_simplifiedTestConfiguration; }
        }

        #endregion

        #region Get and release interfaces

        /// <summary>
        /// Obtains each wrapper for the fixed test number from the current Instrument. The fields
        /// it fills are exactly what the three properties return.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            m_testTimerInjection = TestTimerInjection.GetInstance(m_testNumber, Instrument);
            m_testInjection = TestInjection.GetInstance(m_testNumber, Instrument);
            m_simplifiedTestConfiguration = Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration.GetInstance(m_testNumber, Instrument);
        }

        /// <summary>
        /// Each wrapper is released only if it was obtained, and its field is then cleared. A
        /// second call therefore skips it, and the properties report null afterwards.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_testTimerInjection != null) { BaseObject.ReleaseInstance(m_testTimerInjection); m_testTimerInjection = null; }
            if (m_testInjection != null) { BaseObject.ReleaseInstance(m_testInjection); m_testInjection = null; }
            if (m_simplifiedTestConfiguration != null) { BaseObject.ReleaseInstance(m_simplifiedTestConfiguration); m_simplifiedTestConfiguration = null; }
        }

        #endregion

        #region Member variables

        private Ralsanex.Protocol.TestTimer.Instrument.TestTimerInjection m_testTimerInjection = null;
        private Ralsanex.Protocol.TestCaseHandler.Instrument.TestInjection m_testInjection = null;
        private Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration m_simplifiedTestConfiguration = null;

        #endregion
    }
    
    /// <summary>
    /// Page model for the test configuration view with six model elements. Each element reads
    /// through a wrapper clone where available and writes to the live wrapper held by the interface
    /// loader.
    /// </summary>
    public class TestConfigurationPageModel : InstrumentPageModel<ITestStringLoader,ITestConfigurationInterfaceLoader>
    {
        // The instance number under which the scenario publishers register this page model.
        public enum DataKeys { View = 1 }

        #region Constructors

        /// <summary>
        /// The elements are created before the configuration loader runs, so LoadConfiguration can
        /// already work on them. A null loader simply skips that step.
        /// </summary>
        public TestConfigurationPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, 
            ITestStringLoader stringLoader, IConfigurationLoader<TestConfigurationPageModel, ProtocolInstrument> configurationLoader,
            ITestConfigurationInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            m_duration = new Int32ModelElement(true, m_cloneAccessKey);
            m_durationItems = new ListValueModelElement<ETestTimerDurationType>(true, m_cloneAccessKey);
            m_durationStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_timerEnable = new ActionModelElement(true, m_cloneAccessKey);
            m_timerDisable = new ActionModelElement(true, m_cloneAccessKey);

            m_loopBackMode = new ListValueModelElement<ELoopbackMode>(true, m_cloneAccessKey);

            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Int32 element is handed out through its string-typed range interface, so the view
        /// deals with the duration as text.
        /// </summary>
        public IRangeValueModelElement<string> Duration
        {
            get
            {
                return m_duration;
            }
        }

        /// <summary>
        /// The choices in this list are not set here. They are filled by LoadTestTimerInjection
        /// once the timer wrapper is registered.
        /// </summary>
        public IListValueModelElement DurationItems
        {
            get
            {
                return m_durationItems;
            }
        }

        public IValueModelElement<bool> DurationStatus
        {
            get
            {
                return m_durationStatus;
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

        public IListValueModelElement LoopbackMode
        {
            get
            {
                return m_loopBackMode;
            }
        }

        #endregion

        #region Overrides

        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_duration.SetLabel(StringLoader.Duration);
            // The duration list element takes the same Duration label as the numeric duration
            // element.
            m_durationItems.SetLabel(StringLoader.Duration);
            m_loopBackMode.SetLabel(StringLoader.LoopBackMode);
        }
        #endregion

        #region Privates
        /// <summary>
        /// Fills the duration choices with a fixed list of eight duration types, from 10 ms up to 1
        /// hour, in the order added. Each entry's display text comes from
        /// StringLoader.GetDurationItem. This runs as the load callback given with the
        /// timer-injection wrapper in OnConnect.
        /// </summary>
        private void LoadTestTimerInjection()
        {
            List<ETestTimerDurationType> items = new List<ETestTimerDurationType>();
            items.Add(ETestTimerDurationType.ETestTimerDurationType_10_MS);
            items.Add(ETestTimerDurationType.ETestTimerDurationType_1_S);
            items.Add(ETestTimerDurationType.ETestTimerDurationType_1_Min);
            items.Add(ETestTimerDurationType.ETestTimerDurationType_5_Min);
            items.Add(ETestTimerDurationType.ETestTimerDurationType_10_Min);
            items.Add(ETestTimerDurationType.TestTimerDurationType15Min);
            items.Add(ETestTimerDurationType.ETestTimerDurationType_30_Min);
            items.Add(ETestTimerDurationType.TestTimerDurationType1H);

            m_durationItems.FillFromList(items, StringLoader.GetDurationItem);
        }

        /// <summary>
        /// Returns the clone of the timer-injection wrapper when the base model has one, or else
        /// the live instance from the loader. Every duration getter goes through here.
        /// </summary>
        private ITestTimerInjection GetTestInjectionClone()
        {
            ITestTimerInjection clone = GetCloneForWrapper<ITestTimerInjection>(InterfaceLoader.TestTimerInjectionInstance);
            return clone != null ? clone : InterfaceLoader.TestTimerInjectionInstance;
        }

        private ISimplifiedTestConfiguration GetTestConfigClone()
        {
            ISimplifiedTestConfiguration clone = GetCloneForWrapper<ISimplifiedTestConfiguration>(InterfaceLoader.SimplifiedTestConfiguration);
            return clone != null ? clone : InterfaceLoader.SimplifiedTestConfiguration;
        }

        /// <summary>
        /// Unlike the fixed duration list, the loopback choices come from the instrument. Whatever
        /// GetAvailableLoopbackModes returns on the clone, or on the live instance, becomes the
        /// list.
        /// </summary>
        private void LoadTestConfiguration()
        {
            ISimplifiedTestConfiguration config = GetTestConfigClone();
            m_loopBackMode.FillFromList(config.GetAvailableLoopbackModes(), StringLoader.GetLoopbackModes);
        }
        #endregion

        #region Page model callback delegates

        /// <summary>
        /// Pairs each element with its setter or action callback, then wires the getters. The two
        /// action elements get only their send callbacks, and the loopback list gets no range
        /// getters.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            RegisterModelElement(m_duration, SetTestTimer);
            RegisterModelElement(m_durationItems, SetSelectedTestTimer);
            RegisterModelElement(m_durationStatus, SetDurationStatus);
            RegisterModelElement(m_timerEnable, SendActionTimerEnable);
            RegisterModelElement(m_timerDisable, SendActionTimerDisable);
            RegisterModelElement(m_loopBackMode, SetLoopBackMode);

            // Min and max are not fixed here. They are read from the instrument's limits for the
            // Duration member each time the element asks for them.
            m_duration.DisplayStateCallback = GetDurationDisplayState;
            m_duration.MaxGetterCallback = GetDurationMax;
            m_duration.MinGetterCallback = GetDurationMin;
            m_duration.ValueGetterCallback = GetDuration;

            m_durationItems.DisplayStateCallback = GetDurationItemsDisplayState;
            m_durationItems.SelectedValueGetterCallback = GetDurationItemsSelectedValue;

            m_durationStatus.DisplayStateCallback = GetDurationStatusDisplayState;
            m_durationStatus.ValueGetterCallback = GetDurationStatusValue;

            m_loopBackMode.SelectedValueGetterCallback = GetLoopBackModes;
            m_loopBackMode.DisplayStateCallback = GetLoopBackModesDisplayState;
        }
        
        /// <summary>
        /// Registers the two wrappers whose load callbacks fill the list choices.
        /// LoadTestTimerInjection and LoadTestConfiguration are therefore tied to these
        /// registrations.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.TestTimerInjectionInstance, LoadTestTimerInjection);
            RegisterWrapperInstance(InterfaceLoader.SimplifiedTestConfiguration, LoadTestConfiguration);
        }

        /// <summary>
        /// The member state from the instrument is cast directly to DisplayState. This assumes the
        /// instrument's state values match the DisplayState members.
        /// </summary>
        private DisplayState GetDurationStatusDisplayState()
        {
            return (DisplayState)(GetTestInjectionClone().GetMemberState("DurationStatus"));
        }

        private bool GetDurationStatusValue()
        {
            return GetTestInjectionClone().DurationStatus;
        }

        private DisplayState GetDurationItemsDisplayState()
        {
            return (DisplayState)(GetTestInjectionClone().GetMemberState("DurationType"));
        }

        private ETestTimerDurationType GetDurationItemsSelectedValue()
        {
            return GetTestInjectionClone().DurationType;
        }

        /// <summary>
        /// The instrument's maximum for the Duration member is read again on every call.
        /// GetDurationMin does the same for the lower bound.
        /// </summary>
        private int GetDurationMax()
        {
            return (int)GetTestInjectionClone().GetMemberMaxValue("Duration");
        }

        private int GetDurationMin()
        {
            return (int)GetTestInjectionClone().GetMemberMinValue("Duration");
        }

        private DisplayState GetDurationDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTestInjectionClone().GetMemberState("Duration"));
            return displayState;
        }

        private int GetDuration()
        {
            int duration = GetTestInjectionClone().Duration;
            return duration;
        }

        private ELoopbackMode GetLoopBackModes()
        {
            return GetTestConfigClone().LoopbackMode;
        }
        private DisplayState GetLoopBackModesDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetTestConfigClone().GetMemberState("LoopbackMode"));
            return displayState;
        }
        /// <summary>
        /// Expects SetterArgs&lt;int&gt;, and any other args type makes the cast throw
        /// InvalidCastException. The value is written to the live wrapper, not to the clone the
        /// getters read.
        /// </summary>
        private void SetTestTimer(ISetterArgs setterArgs)
        {
            SetterArgs<int> args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.TestTimerInjectionInstance.Duration = args.Value;
        }

        /// <summary>
        /// The selected duration type from the list is written to the live timer wrapper's
        /// DurationType.
        /// </summary>
        private void SetSelectedTestTimer(ISetterArgs setterArgs)
        {
            SetterArgs<ETestTimerDurationType> args = (SetterArgs<ETestTimerDurationType>)setterArgs;
            InterfaceLoader.TestTimerInjectionInstance.DurationType = args.Value;
        }

        private void SetDurationStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> args = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.TestTimerInjectionInstance.DurationStatus = args.Value;
        }

        /// <summary>
        /// Both action handlers ignore their setter args and call the timer command directly on the
        /// live wrapper.
        /// </summary>
        private void SendActionTimerEnable(ISetterArgs setterArgs)
        {
            InterfaceLoader.TestTimerInjectionInstance.EnableTimer();
        }

        private void SendActionTimerDisable(ISetterArgs setterArgs)
        {
            InterfaceLoader.TestTimerInjectionInstance.DisableTimer();
        }

        /// <summary>
        /// The chosen loopback mode is cast from SetterArgs&lt;ELoopbackMode&gt; and written to the
        /// live simplified configuration.
        /// </summary>
        private void SetLoopBackMode(ISetterArgs setterArgs)
        {
            SetterArgs<ELoopbackMode> args = (SetterArgs<ELoopbackMode>)setterArgs;
            InterfaceLoader.SimplifiedTestConfiguration.LoopbackMode = args.Value;
        }
        #endregion

        #region Member variables

        private Int32ModelElement m_duration;
        private ListValueModelElement<ETestTimerDurationType> m_durationItems;
        private BoolModelElement m_durationStatus;
        private ActionModelElement m_timerEnable;
        private ActionModelElement m_timerDisable;
        private ListValueModelElement<ELoopbackMode> m_loopBackMode;

        #endregion
    }

    /// <summary>
    /// Configuration loader for the statistics page. Its LoadConfiguration is an explicit interface
    /// implementation with an empty body, so the page model keeps the state its constructor gave
    /// it.
    /// </summary>
    public class TestStatisticsConfigurationLoader : IConfigurationLoader<TestStatisticsPageModel,ProtocolInstrument>
    {
        #region IConfigurationLoader Members

        void IConfigurationLoader<TestStatisticsPageModel, ProtocolInstrument>.LoadConfiguration(TestStatisticsPageModel pageModel)
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the operation confirmation passed in. A null argument is stored as it is.
        /// </summary>
        public TestStatisticsConfigurationLoader( IOperationConfirmation operationConfirmation)
            : base()
        {
            m_confirmation = operationConfirmation;
        }

        #endregion

        #region Member variables

        private IOperationConfirmation m_confirmation;

        #endregion
    }
}
