/*
 * Binds the RFC 2544 overview page's UI model elements to four instrument wrappers: the test
 * configuration, the view configuration, the statistics and the throughput-threshold interface.
 * The constructor builds every element and then passes the page to an optional configuration
 * loader. OnInitialize registers setter handlers and wires the display-state, value, minimum and
 * maximum callbacks, and OnConnect registers the four wrappers and hooks the refill of the frame
 * size distribution list. Reads go through per-wrapper clones from the base class, falling back to
 * the live instance when no clone exists, while every setter writes straight to the live instance
 * from InterfaceLoader. Frame sizes use a fixed array of seven elements, where slot i maps to user
 * frame size i+1.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
	/// <summary>
	/// The generic arguments fix the string loader and interface loader types, so StringLoader and
	/// InterfaceLoader below give typed access to labels and to the instrument wrappers.
	/// </summary>
	public class Rfc2544OverviewPageModel : InstrumentPageModel<IRfc2544OverviewStringLoader, IRfc2544OverviewInterfaceLoader>
	{
		#region fields

		#region settings
		/// <summary>
		/// Enable toggles for the four tests; each one is read and written through the
		/// configuration's test status for its own ERFC2544TestType.
		/// </summary>
		private BoolModelElement m_throughputStatus;
		private BoolModelElement m_backToBackStatus;
		private BoolModelElement m_frameLossStatus;
		private BoolModelElement m_latencyStatus;
		/// <summary>
		/// Choice list whose items are filled by LoadRfc2544Configuration once the configuration
		/// wrapper is registered in OnConnect.
		/// </summary>
		private ListValueModelElement<Rfc2544FrameSizeDistribution> m_frameSizeDistribution;
		private Int32ModelElement m_userFrameSizeQuantity;
		/// <summary>
		/// Seven user frame size editors; slot index i corresponds to RFC2544UserFrameSize(i+1) and
		/// member id UserFrameSize(i+1) in the callbacks below.
		/// </summary>
		private Int32ModelElement[] m_frameSize;
		
		/// <summary>
		/// Dual test and remote status come from the RSC view configuration, not from the RFC 2544
		/// configuration.
		/// </summary>
		private BoolModelElement			m_dualTestStatus;
		private BoolModelElement			m_remoteTestStatus;
		/// <summary>
		/// Flow direction is only read on this page; OnInitialize gives it getters but registers no
		/// setter for it.
		/// </summary>
		private ValueModelElement<ERFC2544FlowDirection>		m_flowDirection;
		
		/// <summary>
		/// Unit gets only a display-state callback in OnInitialize; current test and test state are
		/// read from the statistic wrapper and have no setters.
		/// </summary>
		private ValueModelElement<ERFC2544ThroughputUnit>			m_RfcUnit;
		private ValueModelElement<RFC2544TestType>			m_currentTest;
		private ValueModelElement<Rfc2544TestState>			m_testState;
		/// <summary>
		/// Action element whose handler resets the whole RFC 2544 configuration.
		/// </summary>
		private ActionModelElement			m_restoreRfc2544Defaults;
		
		#endregion

		#endregion

		#region constructor

		/// <summary>
		/// Creates every element before calling the configuration loader, so the elements already
		/// exist when LoadConfiguration receives this page; with a null loader that step is simply
		/// skipped.
		/// </summary>
		public Rfc2544OverviewPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, 
			IRfc2544OverviewStringLoader stringLoader, IConfigurationLoader<Rfc2544OverviewPageModel, ProtocolInstrument> configurationLoader, 
			IRfc2544OverviewInterfaceLoader interfaceLoader)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
			m_throughputStatus = new BoolModelElement(true, m_cloneAccessKey);
			m_dualTestStatus = new BoolModelElement(true, m_cloneAccessKey);
			m_remoteTestStatus = new BoolModelElement(true, m_cloneAccessKey);
			m_backToBackStatus = new BoolModelElement(true, m_cloneAccessKey);
			m_frameLossStatus = new BoolModelElement(true, m_cloneAccessKey);
			m_latencyStatus = new BoolModelElement(true, m_cloneAccessKey);

			m_frameSizeDistribution = new ListValueModelElement<Rfc2544FrameSizeDistribution>(true, m_cloneAccessKey);
			m_userFrameSizeQuantity = new Int32ModelElement(true, m_cloneAccessKey);
			m_flowDirection = new ValueModelElement<ERFC2544FlowDirection>(true, m_cloneAccessKey);
			m_RfcUnit = new ValueModelElement<ERFC2544ThroughputUnit>(true, m_cloneAccessKey);   
			m_currentTest = new ValueModelElement<RFC2544TestType>(true, m_cloneAccessKey); 
			m_testState = new ValueModelElement<Rfc2544TestState>(true, m_cloneAccessKey); 
			m_restoreRfc2544Defaults = new ActionModelElement(true, m_cloneAccessKey);

			// Exactly seven slots; GetUserFrameSize and OnInitialize index 0 through 6, so adding
			// a slot needs a new element here plus its callbacks, its labels and its setter.
			m_frameSize = new Int32ModelElement[7];
			m_frameSize[0] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[1] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[2] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[3] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[4] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[5] = new Int32ModelElement(true, m_cloneAccessKey);
			m_frameSize[6] = new Int32ModelElement(true, m_cloneAccessKey);

			if (configurationLoader != null)
			{
				configurationLoader.LoadConfiguration(this);
			}
		}

		#endregion

		#region properties

		/// <summary>
		/// Same element as RemoteTestStatusTyped, exposed through its string view; both properties
		/// return one shared instance, so a change made through either is seen by the other.
		/// </summary>
		public IRangeValueModelElement<string> RemoteTestStatus
		{
			get { return m_remoteTestStatus; }
		}

		public IRangeValueModelElement<bool> RemoteTestStatusTyped
		{
			get { return m_remoteTestStatus; }
		}

		/// <summary>
		/// Shares its single element with DualTestStatusTyped, just as the remote status pair does.
		/// </summary>
		public IRangeValueModelElement<string> DualTestStatus
		{
			get { return m_dualTestStatus; }
		}

		public IRangeValueModelElement<bool> DualTestStatusTyped
		{
			get { return m_dualTestStatus; }
		}

		/// <summary>
		/// Unlike the remote and dual status pairs, both throughput properties expose the bool view
		/// of the same element.
		/// </summary>
		public IRangeValueModelElement<bool> ThroughputStatus
		{
			get { return m_throughputStatus; }
		}

		public IRangeValueModelElement<bool> ThroughputStatusTyped
		{
			get { return m_throughputStatus; }
		}

		public IRangeValueModelElement<bool> BackToBackStatus
		{
			get { return m_backToBackStatus; }
		}

		public IRangeValueModelElement<bool> BackToBackStatusTyped
		{
			get { return m_backToBackStatus; }
		}

		public IRangeValueModelElement<bool> FrameLossStatus
		{
			get { return m_frameLossStatus; }
		}

		public IRangeValueModelElement<bool> FrameLossStatusTyped
		{
			get { return m_frameLossStatus; }
		}

		public IRangeValueModelElement<bool> LatencyStatus
		{
			get { return m_latencyStatus; }
		}

		public IRangeValueModelElement<bool> LatencyStatusTyped
		{
			get { return m_latencyStatus; }
		}

		/// <summary>
		/// String view of the frame size quantity; its value, minimum and maximum come from the
		/// configuration callbacks wired in OnInitialize.
		/// </summary>
		public IRangeValueModelElement<string> UserFrameSizeQuantity
		{
			get { return m_userFrameSizeQuantity; }
		}

		public IRangeValueModelElement<int> UserFrameSizeQuantityTyped
		{
			get { return m_userFrameSizeQuantity; }
		}

		/// <summary>
		/// Uses the enum's underlying value as the array index, so a value of 2 returns
		/// m_frameSize[2], the third user frame size; values outside 0 to 6 throw
		/// IndexOutOfRangeException.
		/// </summary>
		public IRangeValueModelElement<string> GetUserFrameSize(Rfc2544FrameSize frameSize)
		{
			return m_frameSize[(int)frameSize];
		}

		/// <summary>
		/// Non-generic list view; its items exist only after LoadRfc2544Configuration has run.
		/// </summary>
		public IListValueModelElement FrameSizeDistribution
		{
			get { return m_frameSizeDistribution; }
		}

		public IValueModelElement<ERFC2544FlowDirection> Flow
		{
			get { return m_flowDirection; }
		}

		public IValueModelElement<ERFC2544ThroughputUnit> Unit
		{
			get { return m_RfcUnit; }
		}

		public IValueModelElement<RFC2544TestType> CurrentTestTyped
		{
			get { return m_currentTest; }
		}

		public IValueModelElement<Rfc2544TestState> TestStateTyped
		{
			get { return m_testState; }
		}

		public IActionModelElement RestoreDefaultsAction
		{
			get { return m_restoreRfc2544Defaults; }
		}

		#endregion

		/// <summary>
		/// Runs as the callback given with the configuration wrapper in OnConnect. It rebuilds the
		/// list from the distributions the configuration reports as available, with
		/// StringLoader.GetFrameSizeDistributionItem producing each item's text.
		/// </summary>
		private void LoadRfc2544Configuration()
		{
			m_frameSizeDistribution.FillFromList(GetRfc2544ConfigurationClone().GetAvailableFrameSizeDistributions(), StringLoader.GetFrameSizeDistributionItem);
		}

		#region overridden methods
		/// <summary>
		/// After the base call, labels only the distribution list, the first frame size slot, the
		/// four test toggles, the dual test status and the restore action; all other elements keep
		/// whatever label they already had.
		/// </summary>
		protected override void LoadStrings()
		{
			base.LoadStrings();

			m_frameSizeDistribution.SetLabel(StringLoader.FrameSizeDistribution);
			m_frameSize[0].SetLabel(StringLoader.FrameSize);
			m_throughputStatus.SetLabel(StringLoader.ThroughputStatus);
			m_dualTestStatus.SetLabel(StringLoader.DualTestStatus);
			m_backToBackStatus.SetLabel(StringLoader.BackToBackStatus);
			m_frameLossStatus.SetLabel(StringLoader.FrameLossStatus);
			m_latencyStatus.SetLabel(StringLoader.LatencyStatus);
			m_restoreRfc2544Defaults.SetLabel(StringLoader.RestoreRfc2544Defaults);
		}

		/// <summary>
		/// Prefers the clone the base class holds for this wrapper and falls back to the live
		/// instance when GetCloneForWrapper yields null, so reads still work when no clone exists.
		/// The three getters below repeat this pattern for the other wrappers.
		/// </summary>
		private IRscViewConfiguration GetRscViewConfigurationClone()
		{
			IRscViewConfiguration clone = GetCloneForWrapper<IRscViewConfiguration>(InterfaceLoader.RscViewConfigurationInstance);

			if (clone != null)
				return clone;
			else
				return InterfaceLoader.RscViewConfigurationInstance;
		}

		/// <summary>
		/// Every read of the RFC 2544 configuration on this page goes through this method, while
		/// the setters bypass it and write to InterfaceLoader.Rfc2544ConfigurationInstance
		/// directly.
		/// </summary>
		private IRFC2544Configuration GetRfc2544ConfigurationClone()
		{
			IRFC2544Configuration clone = GetCloneForWrapper<IRFC2544Configuration>(InterfaceLoader.Rfc2544ConfigurationInstance);

			if (clone != null)
				return clone;
			else
				return InterfaceLoader.Rfc2544ConfigurationInstance;
		}

		/// <summary>
		/// Feeds the current test and test state elements.
		/// </summary>
		private IRFC2544Statistic GetRfc2544StatisticClone()
		{
			IRFC2544Statistic clone = GetCloneForWrapper<IRFC2544Statistic>(InterfaceLoader.Rfc2544StatisticInstance);

			if (clone != null)
				return clone;
			else
				return InterfaceLoader.Rfc2544StatisticInstance;
		}

		/// <summary>
		/// Used only for the unit element's display state.
		/// </summary>
		private IRFC2544ThroughputTestThresholdInjection GetRfc2544ThroughputTestThresholdInjectionClone()
		{
			IRFC2544ThroughputTestThresholdInjection clone = GetCloneForWrapper<IRFC2544ThroughputTestThresholdInjection>(InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance);
			if (clone != null)
				return clone;
			else
				return InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance;
		}
		/// <summary>
		/// Calls the base first, then pairs each editable element with its setter and attaches the
		/// callbacks the elements use to pull their state and values.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			RegisterModelElement(m_throughputStatus, SetThroughputStatus);
			RegisterModelElement(m_dualTestStatus, SetDualTestStatus);
			RegisterModelElement(m_remoteTestStatus, SetRemoteTestStatus);
			RegisterModelElement(m_backToBackStatus, SetBackToBackStatus);
			RegisterModelElement(m_frameLossStatus, SetFrameLossStatus);
			RegisterModelElement(m_latencyStatus, SetLatencyStatus);
			RegisterModelElement(m_userFrameSizeQuantity, SetUserFrameSizeQuantity);
			// Each frame size slot gets its own setter so the handler knows which
			// ERFC2544UserFrameSize to write; the order here maps slot i to size i+1.
			RegisterModelElement(m_frameSize[0], SetFrameSize1);
			RegisterModelElement(m_frameSize[1], SetFrameSize2);
			RegisterModelElement(m_frameSize[2], SetFrameSize3);
			RegisterModelElement(m_frameSize[3], SetFrameSize4);
			RegisterModelElement(m_frameSize[4], SetFrameSize5);
			RegisterModelElement(m_frameSize[5], SetFrameSize6);
			RegisterModelElement(m_frameSize[6], SetFrameSize7);
			RegisterModelElement(m_frameSizeDistribution, SetSelectedFrameSizeDistribution);
			RegisterModelElement(m_restoreRfc2544Defaults, SendActionRestoreRfcDefaults);

			// Each callback calls a clone getter every time it is invoked rather than caching a
			// value, so it always reads the wrapper that is current at that moment.
			m_throughputStatus.DisplayStateCallback = GetThroughputTestStatusState;
			m_throughputStatus.ValueGetterCallback = GetThroughputTestStatus;
			m_dualTestStatus.DisplayStateCallback = GetDualTestStatusState;
			m_dualTestStatus.ValueGetterCallback = GetDualTestStatus;
			m_remoteTestStatus.DisplayStateCallback = GetRemoteTestStatusState;
			m_remoteTestStatus.ValueGetterCallback = GetRemoteTestStatus;
			m_backToBackStatus.DisplayStateCallback = GetBackToBackTestStatusState;
			m_backToBackStatus.ValueGetterCallback = GetBackToBackTestStatus;
			m_frameLossStatus.DisplayStateCallback = GetFrameLossTestStatusState;
			m_frameLossStatus.ValueGetterCallback = GetFrameLossTestStatus;
			m_latencyStatus.DisplayStateCallback = GetLatencyTestStatusState;
			m_latencyStatus.ValueGetterCallback = GetLatencyTestStatus;
			m_userFrameSizeQuantity.DisplayStateCallback = GetUserFrameSizeQuantityState;
			m_userFrameSizeQuantity.MinGetterCallback = GetMinUserFrameSizeQuantity;
			m_userFrameSizeQuantity.MaxGetterCallback = GetMaxUserFrameSizeQuantity;
			m_userFrameSizeQuantity.ValueGetterCallback = GetUserFrameSizeQuantity;
			m_frameSize[0].DisplayStateCallback = GetUserFrameSize1State;
			m_frameSize[0].MinGetterCallback = GetMinUserFrameSize1;
			m_frameSize[0].MaxGetterCallback = GetMaxUserFrameSize1;
			m_frameSize[0].ValueGetterCallback = GetUserFrameSize1;
			m_frameSize[1].DisplayStateCallback = GetUserFrameSize2State;
			m_frameSize[1].MinGetterCallback = GetMinUserFrameSize2;
			m_frameSize[1].MaxGetterCallback = GetMaxUserFrameSize2;
			m_frameSize[1].ValueGetterCallback = GetUserFrameSize2;
			m_frameSize[2].DisplayStateCallback = GetUserFrameSize3State;
			m_frameSize[2].MinGetterCallback = GetMinUserFrameSize3;
			m_frameSize[2].MaxGetterCallback = GetMaxUserFrameSize3;
			m_frameSize[2].ValueGetterCallback = GetUserFrameSize3;
			m_frameSize[3].DisplayStateCallback = GetUserFrameSize4State;
			m_frameSize[3].MinGetterCallback = GetMinUserFrameSize4;
			m_frameSize[3].MaxGetterCallback = GetMaxUserFrameSize4;
			m_frameSize[3].ValueGetterCallback = GetUserFrameSize4;
			m_frameSize[4].DisplayStateCallback = GetUserFrameSize5State;
			m_frameSize[4].MinGetterCallback = GetMinUserFrameSize5;
			m_frameSize[4].MaxGetterCallback = GetMaxUserFrameSize5;
			m_frameSize[4].ValueGetterCallback = GetUserFrameSize5;
			m_frameSize[5].DisplayStateCallback = GetUserFrameSize6State;
			m_frameSize[5].MinGetterCallback = GetMinUserFrameSize6;
			m_frameSize[5].MaxGetterCallback = GetMaxUserFrameSize6;
			m_frameSize[5].ValueGetterCallback = GetUserFrameSize6;
			m_frameSize[6].DisplayStateCallback = GetUserFrameSize7State;
			m_frameSize[6].MinGetterCallback = GetMinUserFrameSize7;
			m_frameSize[6].MaxGetterCallback = GetMaxUserFrameSize7;
			m_frameSize[6].ValueGetterCallback = GetUserFrameSize7;
			m_frameSizeDistribution.DisplayStateCallback = GetFrameSizeDistributionState;
			// The list element reports the chosen distribution through SelectedValueGetterCallback
			// rather than ValueGetterCallback.
			m_frameSizeDistribution.SelectedValueGetterCallback = GetFrameSizeDistribution;
			m_flowDirection.DisplayStateCallback = GetFlowState;
			m_flowDirection.ValueGetterCallback = GetFlow;
			m_currentTest.DisplayStateCallback = GetCurrentTestState;
			m_currentTest.ValueGetterCallback = GetCurrentTest;
			m_testState.DisplayStateCallback = GetTestStateDisplayState;
			m_testState.ValueGetterCallback = GetTestState;
			// The unit element receives no value getter here, only its display state.
			m_RfcUnit.DisplayStateCallback = GetUnitState;
		}

		/// <summary>
		/// Registers the four wrappers after the base connect; only the configuration wrapper
		/// carries a callback, LoadRfc2544Configuration, which fills the distribution list.
		/// </summary>
		protected override void OnConnect()
		{
			base.OnConnect();

			RegisterWrapperInstance(InterfaceLoader.Rfc2544ConfigurationInstance, LoadRfc2544Configuration);
			RegisterWrapperInstance(InterfaceLoader.Rfc2544StatisticInstance);
			RegisterWrapperInstance(InterfaceLoader.RscViewConfigurationInstance);
			RegisterWrapperInstance(InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance);
		}

		private DisplayState GetFrameSizeDistributionState()
		{
			// Member ids passed to GetMemberState are plain strings, so a misspelt id is not
			// caught by the compiler; the result is cast straight to DisplayState.
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("FrameSizeDistribution"));
		}

		private Rfc2544FrameSizeDistribution GetFrameSizeDistribution()
		{
			// Casts the interop enum to the presentation enum by underlying value, so the two
			// enums must keep matching numbers.
			return (global::Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameSizeDistribution)(GetRfc2544ConfigurationClone().FrameSizeDistribution);
		}

		private DisplayState GetUserFrameSizeQuantityState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("UserFrameSizeQuantity"));
		}

		private int GetUserFrameSizeQuantity()
		{
			return GetRfc2544ConfigurationClone().UserFrameSizeQuantity;
		}

		private int GetMinUserFrameSizeQuantity()
		{
			// The result of GetMemberMinValue is cast to int; GetMinUserFrameSize bounds each
			// frame size slot the same way.
			return (int)GetRfc2544ConfigurationClone().GetMemberMinValue("UserFrameSizeQuantity");
		}
	
		private int GetMaxUserFrameSizeQuantity()
		{
			return (int)GetRfc2544ConfigurationClone().GetMemberMaxValue("UserFrameSizeQuantity");
		}

		/// <summary>
		/// Each per-slot group of four methods forwards to a shared helper with that slot's member
		/// id or enum; for slot 3 these are UserFrameSize3 and RFC2544UserFrameSize3, wired to
		/// m_frameSize[2].
		/// </summary>
		private DisplayState GetUserFrameSize1State()
		{
			return GetUserFrameSizeState("UserFrameSize1");
		}

		private int GetUserFrameSize1()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize1);
		}

		private int GetMinUserFrameSize1()
		{
			return GetMinUserFrameSize("UserFrameSize1");
		}

		private int GetMaxUserFrameSize1()
		{
			return GetMaxUserFrameSize("UserFrameSize1");
		}

		private DisplayState GetUserFrameSize2State()
		{
			return GetUserFrameSizeState("UserFrameSize2");
		}

		private int GetUserFrameSize2()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize2);
		}

		private int GetMinUserFrameSize2()
		{
			return GetMinUserFrameSize("UserFrameSize2");
		}

		private int GetMaxUserFrameSize2()
		{
			return GetMaxUserFrameSize("UserFrameSize2");
		}

		private DisplayState GetUserFrameSize3State()
		{
			return GetUserFrameSizeState("UserFrameSize3");
		}

		private int GetUserFrameSize3()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize3);
		}

		private int GetMinUserFrameSize3()
		{
			return GetMinUserFrameSize("UserFrameSize3");
		}

		private int GetMaxUserFrameSize3()
		{
			return GetMaxUserFrameSize("UserFrameSize3");
		}

		private DisplayState GetUserFrameSize4State()
		{
			return GetUserFrameSizeState("UserFrameSize4");
		}

		private int GetUserFrameSize4()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize4);
		}

		private int GetMinUserFrameSize4()
		{
			return GetMinUserFrameSize("UserFrameSize4");
		}

		private int GetMaxUserFrameSize4()
		{
			return GetMaxUserFrameSize("UserFrameSize4");
		}

		private DisplayState GetUserFrameSize5State()
		{
			return GetUserFrameSizeState("UserFrameSize5");
		}

		private int GetUserFrameSize5()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize5);
		}

		private int GetMinUserFrameSize5()
		{
			return GetMinUserFrameSize("UserFrameSize5");
		}

		private int GetMaxUserFrameSize5()
		{
			return GetMaxUserFrameSize("UserFrameSize5");
		}

		private DisplayState GetUserFrameSize6State()
		{
			return GetUserFrameSizeState("UserFrameSize6");
		}

		private int GetUserFrameSize6()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize6);
		}

		private int GetMinUserFrameSize6()
		{
			return GetMinUserFrameSize("UserFrameSize6");
		}

		private int GetMaxUserFrameSize6()
		{
			return GetMaxUserFrameSize("UserFrameSize6");
		}

		private DisplayState GetUserFrameSize7State()
		{
			return GetUserFrameSizeState("UserFrameSize7");
		}

		private int GetUserFrameSize7()
		{
			return GetUserFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize7);
		}

		private int GetMinUserFrameSize7()
		{
			return GetMinUserFrameSize("UserFrameSize7");
		}

		private int GetMaxUserFrameSize7()
		{
			return GetMaxUserFrameSize("UserFrameSize7");
		}

		/// <summary>
		/// Shared by all seven slots; memberIds holds a single member id string, such as
		/// UserFrameSize5.
		/// </summary>
		private DisplayState GetUserFrameSizeState(string memberIds)
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState(memberIds));
		}

		/// <summary>
		/// Reads the size by enum value rather than by member id string.
		/// </summary>
		private int GetUserFrameSize(ERFC2544UserFrameSize frameSize)
		{
			return GetRfc2544ConfigurationClone().GetUserFrameSize(frameSize);
		}

		private int GetMinUserFrameSize(string memberIds)
		{
			return (int)GetRfc2544ConfigurationClone().GetMemberMinValue(memberIds);
		}

		private int GetMaxUserFrameSize(string memberIds)
		{
			return (int)GetRfc2544ConfigurationClone().GetMemberMaxValue(memberIds);
		}

		/// <summary>
		/// Dual test state and value come from the RSC view configuration; its member id,
		/// RscDualTestSet, differs from the property name DTSStatus read below.
		/// </summary>
		private DisplayState GetDualTestStatusState()
		{
			return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RscDualTestSet"));
		}

		private bool GetDualTestStatus()
		{
			return GetRscViewConfigurationClone().DTSStatus;
		}

		private DisplayState GetRemoteTestStatusState()
		{
			return (DisplayState)(GetRscViewConfigurationClone().GetMemberState("RemoteStatus"));
		}

		private bool GetRemoteTestStatus()
		{
			return GetRscViewConfigurationClone().RemoteStatus;
		}

		private DisplayState GetThroughputTestStatusState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("ThroughputTestStatus"));
		}

		/// <summary>
		/// Each test toggle reads the shared GetTestStatus with its own test type, matching the
		/// SetTestStatus calls in the setters.
		/// </summary>
		private bool GetThroughputTestStatus()
		{
			return GetRfc2544ConfigurationClone().GetTestStatus(ERFC2544TestType.RFC2544TestTypeThroughput);
		}

		private DisplayState GetBackToBackTestStatusState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("BackToBackTestStatus"));
		}

		private bool GetBackToBackTestStatus()
		{
			return GetRfc2544ConfigurationClone().GetTestStatus(ERFC2544TestType.RFC2544TestTypeBackToBack);
		}

		private DisplayState GetFrameLossTestStatusState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("FrameLossTestStatus"));
		}

		private bool GetFrameLossTestStatus()
		{
			return GetRfc2544ConfigurationClone().GetTestStatus(ERFC2544TestType.RFC2544TestTypeFrameLoss);
		}

		private DisplayState GetLatencyTestStatusState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("LatencyTestStatus"));
		}

		private bool GetLatencyTestStatus()
		{
			return GetRfc2544ConfigurationClone().GetTestStatus(ERFC2544TestType.RFC2544TestTypeLatency);
		}

		private DisplayState GetFlowState()
		{
			return (DisplayState)(GetRfc2544ConfigurationClone().GetMemberState("Flow"));
		}

		/// <summary>
		/// Unit state is the only value taken from the threshold injection wrapper.
		/// </summary>
		private DisplayState GetUnitState()
		{
			return (DisplayState)(GetRfc2544ThroughputTestThresholdInjectionClone().GetMemberState("Unit"));
		}

		private ERFC2544FlowDirection GetFlow()
		{
			return GetRfc2544ConfigurationClone().Flow;
		}


		private DisplayState GetCurrentTestState()
		{
			return (DisplayState)(GetRfc2544StatisticClone().GetMemberState("CurrentTest"));
		}

		private RFC2544TestType GetCurrentTest()
		{
			// Statistic values are cast to presentation enums by number, so the interop and
			// presentation enums must stay aligned.
			return (global::Ralsanex.Protocol.Rfc.Presentation.RFC2544TestType)(GetRfc2544StatisticClone().CurrentTest);
		}

		private DisplayState GetTestStateDisplayState()
		{
			return (DisplayState)(GetRfc2544StatisticClone().GetMemberState("TestState"));
		}

		private Rfc2544TestState GetTestState()
		{
			return (global::Ralsanex.Protocol.Rfc.Presentation.Rfc2544TestState)(GetRfc2544StatisticClone().TestState);
		}

		/// <summary>
		/// Throws InvalidCastException unless setterArgs is a
		/// SetterArgs&lt;Rfc2544FrameSizeDistribution&gt;. The value is converted back to the
		/// interop enum by number and written to the live instance, not to the clone.
		/// </summary>
		private void SetSelectedFrameSizeDistribution(ISetterArgs setterArgs)
		{
			SetterArgs<Rfc2544FrameSizeDistribution> newSetterArgs = (SetterArgs<Rfc2544FrameSizeDistribution>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.FrameSizeDistribution = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544FrameSizeDistribution)(newSetterArgs.Value);
        }

		/// <summary>
		/// No range check is made here; the integer goes unchanged to the live configuration.
		/// </summary>
		private void SetUserFrameSizeQuantity(ISetterArgs setterArgs)
		{
			SetterArgs<int> newSetterArgs = (SetterArgs<int>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.UserFrameSizeQuantity = newSetterArgs.Value;
		}

		private void SetFrameSize1(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize1, setterArgs);
		}

		private void SetFrameSize2(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize2, setterArgs);
		}

		private void SetFrameSize3(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize3, setterArgs);
		}

		private void SetFrameSize4(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize4, setterArgs);
		}

		private void SetFrameSize5(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize5, setterArgs);
		}

		private void SetFrameSize6(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize6, setterArgs);
		}

		private void SetFrameSize7(ISetterArgs setterArgs)
		{
			SetFrameSize(ERFC2544UserFrameSize.RFC2544UserFrameSize7, setterArgs);
		}

		/// <summary>
		/// Common body of the seven slot setters; for example, SetFrameSize4 arrives here with
		/// RFC2544UserFrameSize4 and writes the integer taken from SetterArgs&lt;int&gt;.
		/// </summary>
		private void SetFrameSize(ERFC2544UserFrameSize frameSize, ISetterArgs setterArgs)
		{
			SetterArgs<int> newSetterArgs = (SetterArgs<int>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.SetUserFrameSize(frameSize, newSetterArgs.Value);
		}

		/// <summary>
		/// Test toggles write through SetTestStatus keyed by test type, the counterpart of the
		/// GetTestStatus calls used by the getters.
		/// </summary>
		private void SetThroughputStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.SetTestStatus(ERFC2544TestType.RFC2544TestTypeThroughput, newSetterArgs.Value);
		}

		/// <summary>
		/// Dual and remote status are written to the RSC view configuration rather than to the RFC
		/// 2544 configuration.
		/// </summary>
		private void SetDualTestStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.RscViewConfigurationInstance.DTSStatus = newSetterArgs.Value;
		}

		private void SetRemoteTestStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.RscViewConfigurationInstance.RemoteStatus = newSetterArgs.Value;
		}

		private void SetBackToBackStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.SetTestStatus(ERFC2544TestType.RFC2544TestTypeBackToBack, newSetterArgs.Value);
		}

		private void SetFrameLossStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.SetTestStatus(ERFC2544TestType.RFC2544TestTypeFrameLoss, newSetterArgs.Value);
		}

		private void SetLatencyStatus(ISetterArgs setterArgs)
		{
			SetterArgs<bool> newSetterArgs = (SetterArgs<bool>)setterArgs;
			InterfaceLoader.Rfc2544ConfigurationInstance.SetTestStatus(ERFC2544TestType.RFC2544TestTypeLatency, newSetterArgs.Value);
		}

		/// <summary>
		/// Ignores setterArgs entirely, since the action carries no value, and resets the live
		/// configuration.
		/// </summary>
		private void SendActionRestoreRfcDefaults(ISetterArgs setterArgs)
		{
			InterfaceLoader.Rfc2544ConfigurationInstance.ResetConfiguration();
		}

		#endregion
	}
}
