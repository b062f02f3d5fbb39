/*
 * Connects the page's user-facing model elements for frame loss thresholds to the instrument's
 * threshold interfaces. The constructor builds the scalar elements and a flow-by-frame-size matrix
 * of threshold statistic elements, then lets an optional configuration loader act on the finished
 * model. OnInitialize attaches a setter to each scalar element and getter callbacks to every
 * element. OnConnect registers the interface instances those callbacks read through. Reads go
 * through GetCloneForWrapper and fall back to the live interface when no clone comes back. Writes
 * always go to the live test-level injection instance from InterfaceLoader.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
	#region Using Directives

	using Ralsanex.Protocol.Design;
	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Design.Presentation.Ethernet;
	using Ralsanex.Protocol.Design.UI;
	using Ralsanex.Protocol.ExpertMode.Presentation;
	using Ralsanex.Protocol.Instrument.Interop;
	using Ralsanex.Protocol.Design.Presentation.CF;
	using RfcDisplayedResults = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.RfcDisplayedResults;
	using Rfc2544FlowDirection = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544FlowDirection;
	using Rfc2544UserFrameSize = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544UserFrameSize;

	#endregion

	#region public class ExpertModeRfc2544FrameLossPageModel : InstrumentPageModel<IExpertModeRfc2544FrameLossStringLoader, IExpertModeRfc2544FrameLossInterfaceLoader>

	/// <summary>
	/// Expert mode page model for the RFC 2544 frame loss test thresholds.
	/// </summary>
	public class ExpertModeRfc2544FrameLossPageModel : InstrumentPageModel<IExpertModeRfc2544FrameLossStringLoader, IExpertModeRfc2544FrameLossInterfaceLoader>
	{
		/// <summary>
		/// Counts the values of the Rfc2544FrameSize enum and uses that count as the inner size of
		/// the statistic matrix and as the frame-size bound in OnConnect. Instance field
		/// initializers run before any constructor code, so the count is ready when
		/// InitializeThresholdStatistics runs. RegisterGetter indexes frame sizes 0 through 6
		/// directly, so the matrix needs at least seven entries per flow, or that method throws
		/// IndexOutOfRangeException.
		/// </summary>
		private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

		/// <summary>
		/// Holds the selected result type in its display form. SetResultType and GetResultType
		/// convert it to and from ERFC2544ResultType through SuiConversionEthernet.
		/// </summary>
		private ValueModelElement<RfcDisplayedResults> m_resultType;
		/// <summary>
		/// Backs both Step, the string view, and StepTyped, the int range view. Both properties
		/// return this same element, so a change through either one shows in the other.
		/// </summary>
		private Int32ModelElement m_step;
		/// <summary>
		/// Reads the "Average" threshold of the Flow1, frame-size-1 injection, but writes the
		/// average threshold for all flows and frame sizes through the test-level injection.
		/// </summary>
		private DoubleModelElement m_globalThresholdAverage;
		/// <summary>
		/// Reads and writes the current-result threshold as one all-thresholds value on the
		/// test-level injection.
		/// </summary>
		private DoubleModelElement m_globalThresholdCurrent;
		private DoubleModelElement m_globalThresholdMinimum;
		private DoubleModelElement m_globalThresholdMaximum;
		/// <summary>
		/// Works like the global average, but reads from the Flow2, frame-size-1 injection and
		/// writes only flow 2 through SetAllThresholdToValueOfFlow.
		/// </summary>
		private DoubleModelElement m_globalThresholdAverageRemote;
		/// <summary>
		/// A jagged matrix indexed [flow][frameSize]. The outer length comes from
		/// InterfaceLoader.NumberOfFlowDirection and each row's length from NumberOfFrames. Every
		/// cell is filled in InitializeThresholdStatistics.
		/// </summary>
		private ThresholdStatisticModelElement[][] m_thresholdStatisticList;

		/// <summary>
		/// Builds every model element before configuration is loaded, so the loader receives a
		/// model whose elements and matrix already exist. InitializeThresholdStatistics reads
		/// InterfaceLoader, so it depends on the base constructor having taken interfaceLoader
		/// first.
		/// </summary>
		public ExpertModeRfc2544FrameLossPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IExpertModeRfc2544FrameLossStringLoader stringLoader, IConfigurationLoader <ExpertModeRfc2544FrameLossPageModel, Design.Instrument.ProtocolInstrument> configurationLoader, IExpertModeRfc2544FrameLossInterfaceLoader interfaceLoader)
			: base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
			// Each element is created with the inherited m_cloneAccessKey, so all elements on this
			// page share the same clone key.
			m_resultType = new ValueModelElement<RfcDisplayedResults>(true, m_cloneAccessKey);
			m_step = new Int32ModelElement(true, m_cloneAccessKey);
			m_globalThresholdAverage = new DoubleModelElement(true, m_cloneAccessKey);
			m_globalThresholdCurrent = new DoubleModelElement(true, m_cloneAccessKey);
			m_globalThresholdMinimum = new DoubleModelElement(true, m_cloneAccessKey);
			m_globalThresholdMaximum = new DoubleModelElement(true, m_cloneAccessKey);
			m_globalThresholdAverageRemote = new DoubleModelElement(true, m_cloneAccessKey);

			// Must run after the base constructor, because it sizes the outer array from
			// InterfaceLoader. It must also run before configuration loading, so the loader can
			// reach the statistic elements through GetThresholdStatisticModelElementTyped.
			InitializeThresholdStatistics();

			// A null configuration loader is allowed and leaves every element at its constructed
			// state.
			if (configurationLoader != null)
				configurationLoader.LoadConfiguration(this);
		}

		#region Properties

		/// <summary>
		/// Typed access to the result-type element, which the UI uses for a selection bound to
		/// RfcDisplayedResults values.
		/// </summary>
		public IValueModelElement<RfcDisplayedResults> ResultTypeTyped
		{ get { return m_resultType; } }

		/// <summary>
		/// String view of the same Int32ModelElement that StepTyped returns, for controls that edit
		/// text.
		/// </summary>
		public IValueModelElement<string> Step
		{ get { return m_step; } }

		/// <summary>
		/// Int range view of the step element. Its value comes from GetStep, and writes reach
		/// SetStep through the registered setter.
		/// </summary>
		public IRangeValueModelElement<int> StepTyped
		{ get { return m_step; } }

		/// <summary>
		/// Exposed as a string range element although it is backed by a DoubleModelElement. Min,
		/// max and value come from the Flow2, frame-size-1 injection.
		/// </summary>
		public IRangeValueModelElement<string> GlobalThresholdAverageRemote
		{ get { return m_globalThresholdAverageRemote; } }

		/// <summary>
		/// String range view of the global average. Bounds and value come from the "Average" member
		/// of the Flow1, frame-size-1 injection.
		/// </summary>
		public IRangeValueModelElement<string> GlobalThresholdAverage
		{ get { return m_globalThresholdAverage; } }

		/// <summary>
		/// String range view of the current-result threshold. Bounds and value come from the
		/// test-level injection's "Current" member.
		/// </summary>
		public IRangeValueModelElement<string> GlobalThresholdCurrent
		{ get { return m_globalThresholdCurrent; } }

		/// <summary>
		/// String range view of the minimum-result threshold, backed by the test-level injection's
		/// "Minimum" member.
		/// </summary>
		public IRangeValueModelElement<string> GlobalThresholdMinimum
		{ get { return m_globalThresholdMinimum; } }

		/// <summary>
		/// String range view of the maximum-result threshold, backed by the test-level injection's
		/// "Maximum" member.
		/// </summary>
		public IRangeValueModelElement<string> GlobalThresholdMaximum
		{ get { return m_globalThresholdMaximum; } }

		#endregion

		#region Overrides

		/// <summary>
		/// Gives the same GlobalThreshold label to the average, current, minimum and maximum
		/// elements, after the base class loads its own strings. The remote average, result type
		/// and step get no label here.
		/// </summary>
		protected override void LoadStrings()
		{
			base.LoadStrings();
			m_globalThresholdAverage.SetLabel(StringLoader.GlobalThreshold);
			m_globalThresholdCurrent.SetLabel(StringLoader.GlobalThreshold);
			m_globalThresholdMinimum.SetLabel(StringLoader.GlobalThreshold);
			m_globalThresholdMaximum.SetLabel(StringLoader.GlobalThreshold);
		}
		#endregion

		/// <summary>
		/// Convenience overload for single-flow callers. It always returns the Flow1 cell for the
		/// given frame size.
		/// </summary>
		public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
		{
			return GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
		}

		/// <summary>
		/// Returns the matrix cell for a flow and frame size by casting both enums to int. A value
		/// outside the matrix bounds throws IndexOutOfRangeException rather than returning null.
		/// </summary>
		public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
		{
			// For example, Flow2 with Rfc2544UserFrameSize3 reads row (int)Flow2 at column
			// (int)Rfc2544UserFrameSize3. RegisterGetter wires column index 2 to the FrameSize3
			// callbacks.
			return m_thresholdStatisticList[(int)flowDirection][(int)frameSizeIndex];
		}

		/// <summary>
		/// Returns the clone registered for the test-level injection wrapper if GetCloneForWrapper
		/// gives one, otherwise the live instance. Every test-level getter in this class reads
		/// through here.
		/// </summary>
		private IRFC2544FrameLossTestThresholdInjection GetRFC2544FrameLossTestThresholdInjectionClone()
		{
			IRFC2544FrameLossTestThresholdInjection local = GetCloneForWrapper<IRFC2544FrameLossTestThresholdInjection>(InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance);
			// The null-coalescing fallback makes reads go to the live interface whenever no clone
			// exists for the wrapper.
			return local ?? InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance;
		}

		/// <summary>
		/// Same clone-or-live lookup for one per-flow, per-frame-size threshold injection. Only the
		/// global average getters use it, always with frame size 1.
		/// </summary>
		private IRFC2544FrameLossThresholdInjection GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
		{
			IRFC2544FrameLossThresholdInjection local = GetCloneForWrapper<IRFC2544FrameLossThresholdInjection>(InterfaceLoader.GetRFC2544FrameLossThresholdInjectionInstance(flowDirection, frameSizeIndex));
			// Looks up the live instance a second time with the same arguments, only when no clone
			// came back.
			return local ?? InterfaceLoader.GetRFC2544FrameLossThresholdInjectionInstance(flowDirection, frameSizeIndex);
		}

		/// <summary>
		/// Clone-or-live lookup for the threshold statistic of one flow and frame size. The
		/// per-cell state and value callbacks use it.
		/// </summary>
		private IRFC2544FrameLossThresholdStatistic GetRFC2544FrameLossThresholdStatisticClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
		{
			IRFC2544FrameLossThresholdStatistic local = GetCloneForWrapper<IRFC2544FrameLossThresholdStatistic>(InterfaceLoader.GetRFC2544FrameLossThresholdStatisticInstance(flowDirection, frameSizeIndex));
			return local ?? InterfaceLoader.GetRFC2544FrameLossThresholdStatisticInstance(flowDirection, frameSizeIndex);
		}

		/// <summary>
		/// Initialize the ThresholdStatiticList matrix.
		/// </summary>
		private void InitializeThresholdStatistics()
		{
			// For example, with two flow directions and seven frame sizes the matrix holds 2 × 7 =
			// 14 elements.
			var numberOfDirections = InterfaceLoader.NumberOfFlowDirection;
			// Init threshold statistics
			m_thresholdStatisticList = new ThresholdStatisticModelElement[numberOfDirections][];

			for (int flow = 0; flow < numberOfDirections; ++flow)
			{
				m_thresholdStatisticList[flow] = new ThresholdStatisticModelElement[NumberOfFrames];
				for (int frameSize = 0; frameSize < NumberOfFrames; ++frameSize)
				{
					m_thresholdStatisticList[flow][frameSize] = new ThresholdStatisticModelElement(true, m_cloneAccessKey);
				}
			}
		}

		/// <summary>
		/// The base initialization runs first. Then setters are attached before getters, so every
		/// element has both its write path and its read path before any later use.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			RegisterSetter();
			RegisterGetter();
		}

		/// <summary>
		/// Pairs each scalar element with the method that writes its value to the live test-level
		/// injection. The statistic matrix elements get no setter here.
		/// </summary>
		private void RegisterSetter()
		{
			// The remote average's setter is registered here although LoadStrings gives it no
			// label.
			RegisterModelElement(m_resultType, SetResultType);
			RegisterModelElement(m_step, SetStep);
			RegisterModelElement(m_globalThresholdAverage, SetGlobalThresholdAverage);
			RegisterModelElement(m_globalThresholdAverageRemote, SetGlobalThresholdAverageRemote);
			RegisterModelElement(m_globalThresholdCurrent, SetGlobalThresholdCurrent);
			RegisterModelElement(m_globalThresholdMinimum, SetGlobalThresholdMinimum);
			RegisterModelElement(m_globalThresholdMaximum, SetGlobalThresholdMaximum);
		}

		/// <summary>
		/// Attaches display-state, min, max and value callbacks to each scalar element. For the
		/// first seven frame sizes of Flow1 and Flow2 it attaches state and value callbacks to the
		/// matching statistic elements.
		/// </summary>
		private void RegisterGetter()
		{
			// Result type and step get only state and value callbacks. They have no min or max
			// callbacks, unlike the threshold elements.
			m_resultType.DisplayStateCallback = GetResultTypeDisplayState;
			m_resultType.ValueGetterCallback = GetResultType;
			m_step.DisplayStateCallback = GetStepDisplayState;
			m_step.ValueGetterCallback = GetStep;
			m_globalThresholdAverageRemote.DisplayStateCallback = GetGlobalThresholdAverageRemoteDisplayState;
			m_globalThresholdAverageRemote.MinGetterCallback = GetGlobalThresholdAverageRemoteMin;
			m_globalThresholdAverageRemote.MaxGetterCallback = GetGlobalThresholdAverageRemoteMax;
			m_globalThresholdAverageRemote.ValueGetterCallback = GetGlobalThresholdAverageRemote;
			m_globalThresholdAverage.DisplayStateCallback = GetGlobalThresholdAverageDisplayState;
			m_globalThresholdAverage.MinGetterCallback = GetGlobalThresholdAverageMin;
			m_globalThresholdAverage.MaxGetterCallback = GetGlobalThresholdAverageMax;
			m_globalThresholdAverage.ValueGetterCallback = GetGlobalThresholdAverage;
			m_globalThresholdCurrent.DisplayStateCallback = GetGlobalThresholdCurrentDisplayState;
			m_globalThresholdCurrent.MinGetterCallback = GetGlobalThresholdCurrentMin;
			m_globalThresholdCurrent.MaxGetterCallback = GetGlobalThresholdCurrentMax;
			m_globalThresholdCurrent.ValueGetterCallback = GetGlobalThresholdCurrent;
			m_globalThresholdMinimum.DisplayStateCallback = GetGlobalThresholdMinimumDisplayState;
			m_globalThresholdMinimum.MinGetterCallback = GetGlobalThresholdMinimumMin;
			m_globalThresholdMinimum.MaxGetterCallback = GetGlobalThresholdMinimumMax;
			m_globalThresholdMinimum.ValueGetterCallback = GetGlobalThresholdMinimum;
			m_globalThresholdMaximum.DisplayStateCallback = GetGlobalThresholdMaximumDisplayState;
			m_globalThresholdMaximum.MinGetterCallback = GetGlobalThresholdMaximumMin;
			m_globalThresholdMaximum.MaxGetterCallback = GetGlobalThresholdMaximumMax;
			m_globalThresholdMaximum.ValueGetterCallback = GetGlobalThresholdMaximum;

			// Flow indices come from the enum values. This assumes the matrix has at least as many
			// rows as (int)Rfc2544FlowDirectionFlow2 + 1, or the Flow2 lookups throw.
			const int flow1Index = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
			const int flow2Index = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2;
			// Column 0 is wired to the FrameSize1 methods. Each later block moves one column and
			// one enum value forward, up to column 6 and FrameSize7.
			int frameSize1 = 0;
			// The null check skips wiring for an empty cell. After InitializeThresholdStatistics
			// every cell holds an element, so each check passes.
			if (m_thresholdStatisticList[flow1Index][frameSize1] != null)
			{
				// The callbacks bind to named per-cell methods rather than lambdas. Each method
				// fixes its own flow and frame size and then forwards the member name.
				m_thresholdStatisticList[flow1Index][frameSize1].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize1;
				m_thresholdStatisticList[flow1Index][frameSize1].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize1;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize1] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize1].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize1;
				m_thresholdStatisticList[flow2Index][frameSize1].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize1;
			}

			// Second frame-size column. This block and the ones after it repeat the Flow1 and
			// Flow2 pattern of the first block.
			int frameSize2 = 1;
			if (m_thresholdStatisticList[flow1Index][frameSize2] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize2].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize2;
				m_thresholdStatisticList[flow1Index][frameSize2].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize2;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize2] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize2].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize2;
				m_thresholdStatisticList[flow2Index][frameSize2].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize2;
			}

			int frameSize3 = 2;
			if (m_thresholdStatisticList[flow1Index][frameSize3] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize3].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize3;
				m_thresholdStatisticList[flow1Index][frameSize3].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize3;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize3] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize3].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize3;
				m_thresholdStatisticList[flow2Index][frameSize3].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize3;
			}

			int frameSize4 = 3;
			if (m_thresholdStatisticList[flow1Index][frameSize4] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize4].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize4;
				m_thresholdStatisticList[flow1Index][frameSize4].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize4;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize4] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize4].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize4;
				m_thresholdStatisticList[flow2Index][frameSize4].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize4;
			}

			int frameSize5 = 4;
			if (m_thresholdStatisticList[flow1Index][frameSize5] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize5].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize5;
				m_thresholdStatisticList[flow1Index][frameSize5].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize5;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize5] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize5].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize5;
				m_thresholdStatisticList[flow2Index][frameSize5].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize5;
			}

			int frameSize6 = 5;
			if (m_thresholdStatisticList[flow1Index][frameSize6] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize6].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize6;
				m_thresholdStatisticList[flow1Index][frameSize6].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize6;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize6] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize6].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize6;
				m_thresholdStatisticList[flow2Index][frameSize6].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize6;
			}

			// Last column wired, index 6. Any columns beyond it that NumberOfFrames allows are
			// created and registered in OnConnect, but get no callbacks here.
			int frameSize7 = 6;
			if (m_thresholdStatisticList[flow1Index][frameSize7] != null)
			{
				m_thresholdStatisticList[flow1Index][frameSize7].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize7;
				m_thresholdStatisticList[flow1Index][frameSize7].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize7;
			}
			if (m_thresholdStatisticList[flow2Index][frameSize7] != null)
			{
				m_thresholdStatisticList[flow2Index][frameSize7].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize7;
				m_thresholdStatisticList[flow2Index][frameSize7].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize7;
			}
		}

		/// <summary>
		/// Registers the interface instances whose clones the getters later ask for. If an instance
		/// is not registered, GetCloneForWrapper may return nothing and reads fall back to the live
		/// instance.
		/// </summary>
		protected override void OnConnect()
		{
			base.OnConnect();
			// Covers the test-level injection used by the result type, step, current, minimum and
			// maximum getters.
			RegisterWrapperInstance(InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance);
			// Registers the Flow1 and Flow2 frame-size-1 injections, the two read by the average
			// and remote-average getters. Other frame-size injections are not registered here.
			RegisterWrapperInstance(InterfaceLoader.GetRFC2544FrameLossThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));
			RegisterWrapperInstance(InterfaceLoader.GetRFC2544FrameLossThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));

			// With two flows and seven frame sizes, this loop registers 14 statistic wrappers.
			// Together with the three above, OnConnect registers 17 instances.
			var numberOfDirections = InterfaceLoader.NumberOfFlowDirection;
			for (int flow = 0; flow < numberOfDirections; ++flow)
			{
				for (uint frameSize = 0; frameSize < NumberOfFrames; ++frameSize)
				{
					// The uint counter is cast to int and then to the frame-size enum, so
					// statistics are registered for the same flow × NumberOfFrames grid the matrix
					// uses.
					RegisterWrapperInstance(InterfaceLoader.GetRFC2544FrameLossThresholdStatisticInstance((Rfc2544FlowDirection)flow, (Rfc2544UserFrameSize)(int)frameSize));
				}
			}
		}

		/// <summary>
		/// Gets the display state of one statistic member from the clone-or-live statistic and
		/// casts it to the UI DisplayState type.
		/// </summary>
		private Services.UI.Controls.DisplayState GetThresholdStatisticState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
		{
			var thresholdStatistic = GetRFC2544FrameLossThresholdStatisticClone(flowDirection, frameSizeIndex);
			if (thresholdStatistic != null)
			{
				return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(thresholdStatistic.GetMemberState(memberName));
			}
			else
			{
				// Throws NullReferenceException with the flow and frame size in the message when
				// neither a clone nor a live statistic instance is available.
				throw new System.NullReferenceException(string.Format("RFC2544FrameLossThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));						}
		}

		/// <summary>
		/// Gets the threshold-crossing indication of one statistic member and casts it to
		/// EAlarmState. It follows the same clone-or-live lookup and the same null failure as the
		/// display-state helper.
		/// </summary>
		private EAlarmState GetThresholdStatisticValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
		{
			var thresholdStatistic = GetRFC2544FrameLossThresholdStatisticClone(flowDirection, frameSizeIndex);
			if (thresholdStatistic != null)
			{
				return (global::Ralsanex.Protocol.Instrument.Interop.EAlarmState)(thresholdStatistic.GetThresholdCrossingIndication(memberName));
			}
			else
			{
				throw new System.NullReferenceException(string.Format("RFC2544FrameLossThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
			}
		}

        /// <summary>
        /// Reads the display state of the "ResultType" member from the test-level injection clone
        /// or the live instance. The member name must match the interface's member name.
        /// </summary>
        public Services.UI.Controls.DisplayState GetResultTypeDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberState("ResultType")); }
        /// <summary>
        /// Converts the interface's ERFC2544ResultType value to the display enum. SetResultType
        /// does the reverse conversion.
        /// </summary>
        public RfcDisplayedResults GetResultType() { return Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToRfcDisplayedResults(GetRFC2544FrameLossTestThresholdInjectionClone().ResultType); }
        public Services.UI.Controls.DisplayState GetStepDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberState("Step")); }
        /// <summary>
        /// Returns Step unchanged from the clone or the live instance. The int element enforces no
        /// range here, because no min or max callbacks are attached.
        /// </summary>
        public int GetStep() { return GetRFC2544FrameLossTestThresholdInjectionClone().Step; }

        /// <summary>
        /// The fourteen public per-cell methods that follow are the fixed-argument entry points
        /// RegisterGetter binds. Each pair forwards the member name to the shared state or value
        /// helper with its own flow and frame size.
        /// </summary>
        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize1(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize1(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize2(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize2(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize3(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize3(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize4(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize4(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize5(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize5(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize6(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize6(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow1FrameSize7(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize7(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize1(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize1(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize2(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize2(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize3(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize3(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize4(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize4(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize5(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize5(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize6(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize6(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName); }

        public Services.UI.Controls.DisplayState GetThresholdStatisticStateFlow2FrameSize7(string memberName) { return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName); }
        public EAlarmState GetThresholdStatisticValueFlow2FrameSize7(string memberName) { return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName); }

        /// <summary>
        /// The Flow1, frame-size-1 injection stands in for the global average. State, min, max and
        /// value all come from its "Average" member.
        /// </summary>
        private Services.UI.Controls.DisplayState GetGlobalThresholdAverageDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average")); }
        private double GetGlobalThresholdAverageMin() { return (double)GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average"); }
        private double GetGlobalThresholdAverageMax() { return (double)GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average"); }
        /// <summary>
        /// After SetGlobalThresholdAverage writes through the test-level injection, this read
        /// reports only what the Flow1, frame-size-1 injection exposes for "Average".
        /// </summary>
        private double GetGlobalThresholdAverage() { return GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average"); }

        /// <summary>
        /// Flow2 counterpart of the global average, read from the Flow2, frame-size-1 injection.
        /// </summary>
        private Services.UI.Controls.DisplayState GetGlobalThresholdAverageRemoteDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average")); }
        private double GetGlobalThresholdAverageRemoteMin() { return (double)GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average"); }
        private double GetGlobalThresholdAverageRemoteMax() { return (double)GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average"); }
        private double GetGlobalThresholdAverageRemote() { return GetRFC2544FrameLossThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average"); }

        /// <summary>
        /// Display state and bounds come from the test-level injection's "Current" member. The
        /// value comes from GetAllThresholdToValue with the Current result type.
        /// </summary>
        private Services.UI.Controls.DisplayState GetGlobalThresholdCurrentDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberState("Current")); }
        private double GetGlobalThresholdCurrentMin() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMinValue("Current"); }
        private double GetGlobalThresholdCurrentMax() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMaxValue("Current"); }
        /// <summary>
        /// Reads the all-thresholds value for the Current result type, which mirrors
        /// SetAllThresholdToValue in SetGlobalThresholdCurrent.
        /// </summary>
        private double GetGlobalThresholdCurrent() { return GetRFC2544FrameLossTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent); }

        private Services.UI.Controls.DisplayState GetGlobalThresholdMinimumDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberState("Minimum")); }
        private double GetGlobalThresholdMinimumMin() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMinValue("Minimum"); }
        private double GetGlobalThresholdMinimumMax() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMaxValue("Minimum"); }
        /// <summary>
        /// Minimum counterpart of the current getter, passing RFC2544ResultTypeMinimum.
        /// </summary>
        private double GetGlobalThresholdMinimum() { return GetRFC2544FrameLossTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum); }

        private Services.UI.Controls.DisplayState GetGlobalThresholdMaximumDisplayState() { return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberState("Maximum")); }
        private double GetGlobalThresholdMaximumMin() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMinValue("Maximum"); }
        private double GetGlobalThresholdMaximumMax() { return (double)GetRFC2544FrameLossTestThresholdInjectionClone().GetMemberMaxValue("Maximum"); }
        /// <summary>
        /// Maximum counterpart of the current getter, passing RFC2544ResultTypeMaximum.
        /// </summary>
        private double GetGlobalThresholdMaximum() { return GetRFC2544FrameLossTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum); }

        /// <summary>
        /// Every setter writes to the live InterfaceLoader instance, never to a clone. The cast to
        /// SetterArgs&lt;RfcDisplayedResults&gt; must match the element's type, or an
        /// InvalidCastException is thrown.
        /// </summary>
        private void SetResultType(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.ResultType = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToERFC2544ResultType(((SetterArgs<RfcDisplayedResults>)setterArgs).Value); }
        /// <summary>
        /// Writes the step as an int taken from SetterArgs&lt;int&gt;. Any range checking is left
        /// to the model element or the interface.
        /// </summary>
        private void SetStep(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.Step = ((SetterArgs<int>)setterArgs).Value; }
        /// <summary>
        /// Sets the average threshold for every flow and frame size at once through the test-level
        /// injection. For example, entering 0.5 passes RFC2544ResultTypeAverage and 0.5 to
        /// SetAllThresholdToValue.
        /// </summary>
        private void SetGlobalThresholdAverage(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeAverage, ((SetterArgs<double>)setterArgs).Value); }
        /// <summary>
        /// Limits the average write to flow 2 by passing the flow enum cast to short, unlike the
        /// global average, which writes every flow.
        /// </summary>
        private void SetGlobalThresholdAverageRemote(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.SetAllThresholdToValueOfFlow((short)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, ERFC2544ResultType.RFC2544ResultTypeAverage, ((SetterArgs<double>)setterArgs).Value); }
        /// <summary>
        /// Current-result write. It uses the same all-thresholds call as the average, with
        /// RFC2544ResultTypeCurrent.
        /// </summary>
        private void SetGlobalThresholdCurrent(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent, ((SetterArgs<double>)setterArgs).Value); }
        private void SetGlobalThresholdMinimum(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum, ((SetterArgs<double>)setterArgs).Value); }
        /// <summary>
        /// Maximum-result write. Like the minimum, it uses the all-thresholds call with its own
        /// result type.
        /// </summary>
        private void SetGlobalThresholdMaximum(ISetterArgs setterArgs) { InterfaceLoader.RFC2544FrameLossTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum, ((SetterArgs<double>)setterArgs).Value); }
	}

	#endregion
}
