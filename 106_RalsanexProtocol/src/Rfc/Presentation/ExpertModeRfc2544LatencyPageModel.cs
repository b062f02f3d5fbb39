/*
 * Presents the RFC 2544 latency threshold settings of a protocol instrument as UI model elements:
 * a result type, a latency mode, four global thresholds (average, current, minimum, maximum) and a
 * grid of threshold-crossing statistics indexed by flow direction and frame size. The constructor
 * creates the elements and the statistic grid. OnInitialize then binds each element to a setter
 * that writes to the live interop instance from InterfaceLoader, and to getter callbacks that read
 * display state, ranges and values. Every getter first asks GetCloneForWrapper for a clone of the
 * relevant interop instance and uses the live instance when none is returned, while setters always
 * write to the live instance. OnConnect registers the interop instances that these getters later
 * look up.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using System;
    using Ralsanex.Kernos.Platform;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI.Controls;

    /// <summary>
    /// ExpertModeRfc2544LatencyPageModel
    /// </summary>
    public class ExpertModeRfc2544LatencyPageModel : InstrumentPageModel<IExpertModeRfc2544LatencyStringLoader, IExpertModeRfc2544LatencyInterfaceLoader>
    {
        /// <summary>
        /// Column count of the statistic grid, equal to the number of Rfc2544FrameSize values. As a
        /// field initializer it runs before the base constructor call, so it is set before
        /// InitializeThresholdStatistics runs. The grid and the OnConnect loop are sized by this
        /// count, while entries are addressed by casting Rfc2544UserFrameSize values to int. Each
        /// such value that is used must therefore fall below this count, or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        /// <summary>
        /// Result-type and latency-mode elements. Both read from and write to the test-level
        /// threshold-injection instance.
        /// </summary>
        private ValueModelElement<RfcDisplayedResults> m_resultType;
        private ValueModelElement<Rfc2544LatencyMode> m_mode;

        /// <summary>
        /// Four global thresholds, all labelled with the same GlobalThreshold string in
        /// LoadStrings. Average reads its state, range and value from the Flow1/FrameSize1
        /// per-frame injection instance, and the other three read from the test-level instance. All
        /// four write through SetAllThresholdToValue on the test-level instance, each with its own
        /// ERFC2544ResultType key.
        /// </summary>
        private Rfc2544LatencyThresholdInjectionModelElement m_globalThresholdAverage;
        private Rfc2544LatencyThresholdInjectionModelElement m_globalThresholdCurrent;
        private Rfc2544LatencyThresholdInjectionModelElement m_globalThresholdMinimum;
        private Rfc2544LatencyThresholdInjectionModelElement m_globalThresholdMaximum;

        /// <summary>
        /// Jagged grid indexed [flow direction][frame size]. It has one row per flow direction
        /// reported by InterfaceLoader.NumberOfFlowDirection and NumberOfFrames columns. It is
        /// created in the constructor, and RegisterGetter attaches callbacks only to entries in the
        /// Flow1 row.
        /// </summary>
        private ThresholdStatisticModelElement[][] m_thresholdStatisticList;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpertModeRfc2544LatencyPageModel"/> class. 
        /// </summary>
        /// <param name="exceptionObserver">The exception observer.</param>
        /// <param name="pageModelID">The pageModelID.</param>
        /// <param name="stringLoader">The stringLoader.</param>
        /// <param name="configurationLoader">The configuration loader.</param>
        /// <param name="interfaceLoader">The interfaceLoader.</param>
        public ExpertModeRfc2544LatencyPageModel(IExceptionObserver exceptionObserver,
                                                 PageModelID pageModelID,
                                                 IExpertModeRfc2544LatencyStringLoader stringLoader,
                                                 IConfigurationLoader<ExpertModeRfc2544LatencyPageModel, ProtocolInstrument> configurationLoader,
                                                 IExpertModeRfc2544LatencyInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element on this page, the statistic grid included, is created with true and
            // the base class's m_cloneAccessKey.
            m_resultType = new ValueModelElement<RfcDisplayedResults>(true, m_cloneAccessKey);
            m_mode = new ValueModelElement<Rfc2544LatencyMode>(true, m_cloneAccessKey);           

            m_globalThresholdAverage = new Rfc2544LatencyThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdCurrent = new Rfc2544LatencyThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMinimum = new Rfc2544LatencyThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMaximum = new Rfc2544LatencyThresholdInjectionModelElement(true, m_cloneAccessKey);

            // RegisterGetter indexes into the grid, so the grid has to exist before
            // initialization. Building it reads InterfaceLoader.NumberOfFlowDirection, so it
            // depends on the loader passed to the base constructor.
            InitializeThresholdStatistics();

            // A null configuration loader is allowed and simply skips loading. When a loader is
            // present it runs as the last constructor step and receives the page with its elements
            // and grid already built.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }
        
        /// <summary>
        /// Gets the ResultType.
        /// </summary>
        public IValueModelElement<RfcDisplayedResults> ResultTypeTyped
        {
            get { return m_resultType; }
        }     

        /// <summary>
        /// Gets the Mode.
        /// </summary>
        public IValueModelElement<Rfc2544LatencyMode> ModeTyped
        {
            get { return m_mode; }
        }      

        /// <summary>
        /// Gets the global threshold average
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits> GlobalThresholdAverage
        {
            // Exposed only as the threshold-injection interface keyed by PortSpeed and
            // RfcLatencyResultsUnits. The concrete element and its callbacks stay private to this
            // page.
            get { return m_globalThresholdAverage; }
        }

        /// <summary>
        /// Gets the global threshold current
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits> GlobalThresholdCurrent
        {
            get { return m_globalThresholdCurrent; }
        }

        /// <summary>
        /// Gets the global threshold minimum
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits> GlobalThresholdMinimum
        {
            get { return m_globalThresholdMinimum; }
        }

        /// <summary>
        /// Gets the global threshold maximum
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, RfcLatencyResultsUnits> GlobalThresholdMaximum
        {
            get { return m_globalThresholdMaximum; }
        }

        /// <summary>
        /// Loads model strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // Base strings load first. Then all four global threshold elements get the identical
            // GlobalThreshold text, so their labels alone do not distinguish average, current,
            // minimum and maximum.
            base.LoadStrings();

            m_globalThresholdAverage.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdCurrent.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdMinimum.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdMaximum.SetLabel(StringLoader.GlobalThreshold);
        }

        /// <summary>
        /// Get ThresholdStatisticModelElement
        /// </summary>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <returns>ThresholdStatisticModelElement</returns>
        public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Overload for callers that pass only a frame size. It always answers for Flow1, so
            // such callers never reach entries in the other flow directions.
            return GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        /// <summary>
        /// Get ThresholdStatisticModelElement
        /// </summary>
        /// <param name="flowDirection">The flowDirection.</param>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <returns>ThresholdStatisticModelElement</returns>
        public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Both enums are cast to int and used directly as array indices, so a value outside
            // the grid throws IndexOutOfRangeException. For example, with two flow directions and
            // seven columns, Flow1 with FrameSize3 selects [(int)Flow1][(int)FrameSize3] in a
            // 2-by-7 grid.
            return m_thresholdStatisticList[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// Gets the RFC2544TestThresholdInjectionClone.
        /// </summary>
        /// <returns>The clone.</returns>
        private IRFC2544LatencyTestThresholdInjection GetRFC2544LatencyTestThresholdInjectionClone()
        {
            // Looks up a clone of the live test-level injection wrapper by handing that wrapper to
            // GetCloneForWrapper.
            IRFC2544LatencyTestThresholdInjection clone = this.GetCloneForWrapper<IRFC2544LatencyTestThresholdInjection>(InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance);

            // A null clone means none is available, and reads then go to the live instance. This
            // helper returns null only when the live instance itself is null.
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance;
        }

        /// <summary>
        /// Gets the RFC2544ThresholdInjectioninstance.
        /// </summary>
        /// <param name="flowDirection">The flowDirection.</param>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <returns>The clone.</returns>
        private IRFC2544LatencyThresholdInjection GetRFC2544LatencyThresholdInjectionClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Same clone-or-live pattern for one per-frame threshold injection. When no clone is
            // found, the loader is queried twice for the same flow and frame size: once for the
            // lookup and once for the fallback.
            IRFC2544LatencyThresholdInjection clone = this.GetCloneForWrapper<IRFC2544LatencyThresholdInjection>(InterfaceLoader.GetRFC2544LatencyThresholdInjectionInstance(flowDirection, frameSizeIndex));

            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.GetRFC2544LatencyThresholdInjectionInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// Gets the RFC2544ThresholdStatisticinstance.
        /// </summary>
        /// <param name="flowDirection">The flowDirection.</param>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <returns>The clone.</returns>
        private IRFC2544LatencyThresholdStatistic GetRFC2544LatencyThresholdStatisticClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Same clone-or-live pattern for one threshold-statistic instance.
            // GetThresholdStatisticState and GetThresholdStatisticValue check its result for null.
            IRFC2544LatencyThresholdStatistic clone = this.GetCloneForWrapper<IRFC2544LatencyThresholdStatistic>(InterfaceLoader.GetRFC2544LatencyThresholdStatisticInstance(flowDirection, frameSizeIndex));

            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.GetRFC2544LatencyThresholdStatisticInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// Initialize the ThresholdStatisticModelElement list.
        /// </summary>
        private void InitializeThresholdStatistics()
        {
            // Builds one row per flow direction and fills every column with a new
            // ThresholdStatisticModelElement that uses the shared clone access key. For example,
            // two flow directions and seven columns give 14 elements, all non-null.
            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
            m_thresholdStatisticList = new ThresholdStatisticModelElement[numberOfFlowDirection][];

            for (int flowIt = 0; flowIt < numberOfFlowDirection; flowIt++)
            {
                m_thresholdStatisticList[flowIt] = new ThresholdStatisticModelElement[NumberOfFrames];

                // The uint counter is compared against the int NumberOfFrames and works directly
                // as an array index.
                for (uint frameIt = 0; frameIt < NumberOfFrames; frameIt++)
                {
                    m_thresholdStatisticList[flowIt][frameIt] = new ThresholdStatisticModelElement(true, m_cloneAccessKey);
                }
            }
        }

        /// <summary>
        /// Initializes the ExpertModeRfc2544LatencyPageModel.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first, then setters are registered, then getter callbacks
            // are attached. Both steps use the elements and grid that the constructor created.
            base.OnInitialize();

            RegisterSetter();
            RegisterGetter();
        }

        /// <summary>
        /// Registers the setter.
        /// </summary>
        private void RegisterSetter()
        {
            // Each scalar element gets a setter that receives an ISetterArgs and writes straight
            // to the live interop instance. Grid entries get no setter here; they only receive
            // read callbacks in RegisterGetter.
            RegisterModelElement(m_resultType, SetResultType);
            RegisterModelElement(m_mode, SetMode);
            RegisterModelElement(m_globalThresholdAverage, SetGlobalThresholdAverage);
            RegisterModelElement(m_globalThresholdCurrent, SetGlobalThresholdCurrent);
            RegisterModelElement(m_globalThresholdMinimum, SetGlobalThresholdMinimum);
            RegisterModelElement(m_globalThresholdMaximum, SetGlobalThresholdMaximum);
        }

        /// <summary>
        /// Registers the getter.
        /// </summary>
        private void RegisterGetter()
        {
            // Result type and mode each expose a display state and a value. Every callback fetches
            // the clone-or-live instance again on each call instead of keeping a reference.
            m_resultType.DisplayStateCallback = GetResultTypeDisplayState;
            m_resultType.ValueGetterCallback = GetResultType;

            m_mode.DisplayStateCallback = GetModeDisplayState;
            m_mode.ValueGetterCallback = GetMode;

            // Each threshold element gets four callbacks: display state, lowest allowed value,
            // highest allowed value and current value. Only Average draws these from the
            // Flow1/FrameSize1 per-frame injection; Current, Minimum and Maximum use the
            // test-level instance.
            m_globalThresholdAverage.DisplayStateCallback = GetGlobalThresholdAverageDisplayState;
            m_globalThresholdAverage.GetThresholdMinValueCallback = GetGlobalThresholdAverageMin;
            m_globalThresholdAverage.GetThresholdMaxValueCallback = GetGlobalThresholdAverageMax;
            m_globalThresholdAverage.GetThresholdValueCallback = GetGlobalThresholdAverage;

            m_globalThresholdCurrent.DisplayStateCallback = GetGlobalThresholdCurrentDisplayState;
            m_globalThresholdCurrent.GetThresholdMinValueCallback = GetGlobalThresholdCurrentMin;
            m_globalThresholdCurrent.GetThresholdMaxValueCallback = GetGlobalThresholdCurrentMax;
            m_globalThresholdCurrent.GetThresholdValueCallback = GetGlobalThresholdCurrent;

            m_globalThresholdMinimum.DisplayStateCallback = GetGlobalThresholdMinimumDisplayState;
            m_globalThresholdMinimum.GetThresholdMinValueCallback = GetGlobalThresholdMinimumMin;
            m_globalThresholdMinimum.GetThresholdMaxValueCallback = GetGlobalThresholdMinimumMax;
            m_globalThresholdMinimum.GetThresholdValueCallback = GetGlobalThresholdMinimum;

            m_globalThresholdMaximum.DisplayStateCallback = GetGlobalThresholdMaximumDisplayState;
            m_globalThresholdMaximum.GetThresholdMinValueCallback = GetGlobalThresholdMaximumMin;
            m_globalThresholdMaximum.GetThresholdMaxValueCallback = GetGlobalThresholdMaximumMax;
            m_globalThresholdMaximum.GetThresholdValueCallback = GetGlobalThresholdMaximum;

            // Only the Flow1 row is wired, one step each for FrameSize1 through FrameSize7. Grid
            // entries in other flow directions, and any columns not reached by these seven
            // indices, get no callbacks from this page.
            int flowDirectionIndex = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
            int frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;

            // Every grid entry was created in InitializeThresholdStatistics, so this check passes
            // for any index inside the grid. An index outside the grid throws while the condition
            // itself is evaluated.
            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize1;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize1;
            }

            // Only frameSizeIndex changes between steps; the flow index stays at Flow1. Each step
            // pairs the entry with the matching FrameSizeN state and value methods, so adding a
            // frame size needs both methods and another block here.
            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize2;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize2;
            }

            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize3;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize3;
            }

            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize4;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize4;
            }

            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize5;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize5;
            }

            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize6;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize6;
            }

            frameSizeIndex = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;

            if (m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex] != null)
            {
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize7;
                m_thresholdStatisticList[flowDirectionIndex][frameSizeIndex].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize7;
            }
        }

        /// <summary>
        /// Connect to all the COM object instances.
        /// </summary>
        protected override void OnConnect()
        {
            // Registers the wrappers that the getters later pass to GetCloneForWrapper. These are
            // the test-level injection, the single Flow1/FrameSize1 per-frame injection, and every
            // statistic instance in the grid.
            base.OnConnect();

            RegisterWrapperInstance(InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.GetRFC2544LatencyThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));

            // Covers every flow direction, not just Flow1, using the same bounds as
            // InitializeThresholdStatistics. The int and uint counters are cast to the two enum
            // types for the loader call.
            for (int flowIt = 0; flowIt < InterfaceLoader.NumberOfFlowDirection; flowIt++)
            {
                for (uint frameIt = 0; frameIt < NumberOfFrames; frameIt++)
                {
                    RegisterWrapperInstance(InterfaceLoader.GetRFC2544LatencyThresholdStatisticInstance((Rfc2544FlowDirection)flowIt, (Rfc2544UserFrameSize)frameIt));
                }
            }
        }

        /// <summary>
        /// Gets ThresholdStatistic DsiplayState.
        /// </summary>
        /// <param name="flowDirection">The flowDirection.</param>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <param name="memberName">The memberName.</param>
        /// <returns>The DsiplayState</returns>       
        private DisplayState GetThresholdStatisticState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            // Shared by the seven FrameSizeN state methods. memberName is passed unchanged to
            // GetMemberState, and the raw result is cast to DisplayState, so interop state values
            // match DisplayState by underlying value.
            IRFC2544LatencyThresholdStatistic instance = GetRFC2544LatencyThresholdStatisticClone(flowDirection, frameSizeIndex);

            if (instance != null)
            {
                return (DisplayState)(instance.GetMemberState(memberName));
            }

            // Reached only when there is no clone and the live instance is also null. The message
            // names both the flow and the frame size so the missing pair can be identified.
            throw new NullReferenceException(string.Format("RFC2544LatencyThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Gets ThresholdStatistic Value.
        /// </summary>
        /// <param name="flowDirection">The flowDirection.</param>
        /// <param name="frameSizeIndex">The frameSizeIndex.</param>
        /// <param name="memberName">The memberName.</param>
        /// <returns>The value</returns>
        private EAlarmState GetThresholdStatisticValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            // Returns the threshold-crossing indication for memberName, cast to the interop
            // EAlarmState. It uses the same clone-or-live lookup and the same exception as
            // GetThresholdStatisticState.
            IRFC2544LatencyThresholdStatistic instance = GetRFC2544LatencyThresholdStatisticClone(flowDirection, frameSizeIndex);

            if (instance != null)
            {
                return (global::Ralsanex.Protocol.Instrument.Interop.EAlarmState)(instance.GetThresholdCrossingIndication(memberName));
            }

            throw new NullReferenceException(string.Format("RFC2544LatencyThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Gets the ResultType DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        public DisplayState GetResultTypeDisplayState()
        {
            // Member names in these calls are plain strings, so a misspelt name is not caught when
            // compiling.
            return (DisplayState)(GetRFC2544LatencyTestThresholdInjectionClone().GetMemberState("ResultType"));
        }

        /// <summary>
        /// Gets the ResultType.
        /// </summary>
        /// <returns>The ResultType</returns>
        public RfcDisplayedResults GetResultType()
        {
            // The interop result type passes through
            // SuiConversionEthernet.ConvertToRfcDisplayedResults. SetResultType uses
            // ConvertToERFC2544ResultType in the other direction, so a value read back after a set
            // depends on the two conversions agreeing.
            return Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToRfcDisplayedResults(GetRFC2544LatencyTestThresholdInjectionClone().ResultType);
        }

        /// <summary>
        /// Gets the Mode DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        public DisplayState GetModeDisplayState()
        {
            return (DisplayState)(GetRFC2544LatencyTestThresholdInjectionClone().GetMemberState("Mode"));
        }

        /// <summary>
        /// Gets the Mode.
        /// </summary>
        /// <returns>The Mode</returns>
        public Rfc2544LatencyMode GetMode()
        {
            // Mode is cast directly from the interop enum to
            // SuiConversionEthernet.Rfc2544LatencyMode with no mapping table, so the two enums are
            // matched by underlying integer value. SetMode relies on the same match in reverse.
            return (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544LatencyMode)(GetRFC2544LatencyTestThresholdInjectionClone().Mode);
        }      
     
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize1.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize1(string memberName)
        {
            // Each FrameSizeN wrapper fixes the flow and frame size, so it can be assigned as a
            // callback that takes only memberName. RegisterGetter binds these wrappers to the
            // Flow1 grid entries.
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize1.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize1(string memberName)
        {
            // Value counterpart for FrameSize1; it returns the alarm state for whichever member
            // name the element asks about.
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize2.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize2.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize3.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize3.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize4.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize4.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize5.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize5.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize6.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize6.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }
        
        /// <summary>
        /// Gets ThresholdStatistic DsiplayState Flow1 FrameSize7.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The DsiplayState.</returns>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize7(string memberName)
        {
            // Highest frame size wired for Flow1; RegisterGetter has no wrapper pair beyond
            // FrameSize7.
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        /// <summary>
        /// Gets ThresholdStatistic Value Flow1 FrameSize7.
        /// </summary>
        /// <param name="memberName">The memberName</param>
        /// <returns>The value</returns>
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize7(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        /// <summary>
        /// Gets the globalThresholdAverage DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        private DisplayState GetGlobalThresholdAverageDisplayState()
        {
            // Average's display state comes from the Flow1/FrameSize1 per-frame injection, which
            // is the only per-frame injection instance that OnConnect registers.
            return (DisplayState)(GetRFC2544LatencyThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average"));
        }

        /// <summary>
        /// Gets the globalThresholdAverage min.
        /// </summary>
        /// <returns>The min</returns>
        private double GetGlobalThresholdAverageMin()
        {
            // The interop bound is cast to double, the type the threshold element's range
            // callbacks return. The lower and upper bounds come from separate calls, and each call
            // resolves the clone again.
            return (double)GetRFC2544LatencyThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average");
        }

        /// <summary>
        /// Gets the globalThresholdAverage max.
        /// </summary>
        /// <returns>The max</returns>
        private double GetGlobalThresholdAverageMax()
        {
            return (double)GetRFC2544LatencyThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average");
        }

        /// <summary>
        /// Gets the globalThresholdAverage.
        /// </summary>
        /// <returns>The globalThresholdAverage</returns>
        private double GetGlobalThresholdAverage()
        {
            // Average uses GetThresholdValue on the per-frame instance, whereas the other three
            // global thresholds use GetAllThresholdToValue on the test-level instance. A value
            // written by SetGlobalThresholdAverage is therefore read back through
            // Flow1/FrameSize1.
            return GetRFC2544LatencyThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average");
        }

        /// <summary>
        /// Gets the globalThresholdCurrent DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        private DisplayState GetGlobalThresholdCurrentDisplayState()
        {
            // Current, Minimum and Maximum all take their state and range from the test-level
            // instance, each under its own member name.
            return (DisplayState)(GetRFC2544LatencyTestThresholdInjectionClone().GetMemberState("Current"));
        }

        /// <summary>
        /// Gets the globalThresholdCurrent min.
        /// </summary>
        /// <returns>The min</returns>
        private double GetGlobalThresholdCurrentMin()
        {
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMinValue("Current");
        }

        /// <summary>
        /// Gets the globalThresholdCurrent max.
        /// </summary>
        /// <returns>The max</returns>
        private double GetGlobalThresholdCurrentMax()
        {
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMaxValue("Current");
        }

        /// <summary>
        /// Gets the globalThresholdCurrent.
        /// </summary>
        /// <returns>The globalThresholdCurrent</returns>
        private double GetGlobalThresholdCurrent()
        {
            // Reads the value stored under RFC2544ResultTypeCurrent, the same key that
            // SetGlobalThresholdCurrent writes with SetAllThresholdToValue.
            return GetRFC2544LatencyTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent);
        }

        /// <summary>
        /// Gets the globalThresholdMinimum DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        private DisplayState GetGlobalThresholdMinimumDisplayState()
        {
            return (DisplayState)(GetRFC2544LatencyTestThresholdInjectionClone().GetMemberState("Minimum"));
        }

        /// <summary>
        /// Gets the globalThresholdMinimum min.
        /// </summary>
        /// <returns>The min</returns>
        private double GetGlobalThresholdMinimumMin()
        {
            // Lower bound for the Minimum threshold itself, not a minimum latency result.
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMinValue("Minimum");
        }

        /// <summary>
        /// Gets the globalThresholdMinimum max.
        /// </summary>
        /// <returns>The max</returns>
        private double GetGlobalThresholdMinimumMax()
        {
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMaxValue("Minimum");
        }

        /// <summary>
        /// Gets the globalThresholdMinimum.
        /// </summary>
        /// <returns>The globalThresholdMinimum</returns>
        private double GetGlobalThresholdMinimum()
        {
            // Same getter and setter pairing as Current, keyed by RFC2544ResultTypeMinimum.
            return GetRFC2544LatencyTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum);
        }

        /// <summary>
        /// Gets the globalThresholdMaximum DisplayState.
        /// </summary>
        /// <returns>The DisplayState.</returns>
        private DisplayState GetGlobalThresholdMaximumDisplayState()
        {
            return (DisplayState)(GetRFC2544LatencyTestThresholdInjectionClone().GetMemberState("Maximum"));
        }

        /// <summary>
        /// Gets the globalThresholdMaximum min.
        /// </summary>
        /// <returns>The min</returns>
        private double GetGlobalThresholdMaximumMin()
        {
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMinValue("Maximum");
        }

        /// <summary>
        /// Gets the globalThresholdMaximum max.
        /// </summary>
        /// <returns>The max</returns>
        private double GetGlobalThresholdMaximumMax()
        {
            return (double)GetRFC2544LatencyTestThresholdInjectionClone().GetMemberMaxValue("Maximum");
        }

        /// <summary>
        /// Gets the globalThresholdMaximum.
        /// </summary>
        /// <returns>The globalThresholdMaximum</returns>
        private double GetGlobalThresholdMaximum()
        {
            // Same pairing again, keyed by RFC2544ResultTypeMaximum.
            return GetRFC2544LatencyTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum);
        }

        /// <summary>
        /// Updates the RFC2544 Latency Test Threshold Injection.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetResultType(ISetterArgs setterArgs)
        {
            // The explicit cast requires SetterArgs<RfcDisplayedResults>; any other args type
            // throws InvalidCastException. The write bypasses the clone that the getters read from
            // and goes to the live test-level instance.
            SetterArgs<RfcDisplayedResults> args = (SetterArgs<RfcDisplayedResults>)setterArgs;
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.ResultType = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToERFC2544ResultType(args.Value);
        }

        /// <summary>
        /// Updates the RFC2544 Latency Test Threshold Injection.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetMode(ISetterArgs setterArgs)
        {
            SetterArgs<Rfc2544LatencyMode> args = (SetterArgs<Rfc2544LatencyMode>)setterArgs;
            // Direct enum cast, the reverse of the one in GetMode, so values travel by underlying
            // integer.
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.Mode = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544LatencyMode)(args.Value);
        }      
        
        /// <summary>
        /// Updates the globalThresholdAverage.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetGlobalThresholdAverage(ISetterArgs setterArgs)
        {
            // Threshold elements exchange doubles, so the args must be SetterArgs<double>; any
            // other type throws InvalidCastException.
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            // The value goes unchanged to the live test-level instance under the Average key,
            // while GetGlobalThresholdAverage reads from the Flow1/FrameSize1 per-frame injection
            // instead.
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeAverage, args.Value);
        }

        /// <summary>
        /// Updates the globalThresholdCurrent.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetGlobalThresholdCurrent(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            // Writes under the Current key, the key that GetGlobalThresholdCurrent reads back
            // through GetAllThresholdToValue.
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent, args.Value);
        }

        /// <summary>
        /// Updates the globalThresholdMinimum.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetGlobalThresholdMinimum(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            // Writes under the Minimum key, the key that GetGlobalThresholdMinimum reads back.
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum, args.Value);
        }

        /// <summary>
        /// Updates the globalThresholdMaximum.
        /// </summary>
        /// <param name="setterArgs">
        /// The set value args.
        /// </param>
        private void SetGlobalThresholdMaximum(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            // Writes under the Maximum key, the key that GetGlobalThresholdMaximum reads back.
            InterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum, args.Value);
        }
    }
}
