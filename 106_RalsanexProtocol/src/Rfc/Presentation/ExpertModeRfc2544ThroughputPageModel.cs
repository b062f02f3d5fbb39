/*
 * Exposes the RFC 2544 throughput threshold settings of an expert-mode page as bindable model
 * elements, backed by instrument interop wrappers that the interface loader supplies. The
 * constructor builds every element, then hands the page to the configuration loader. OnInitialize
 * pairs each element with a setter that writes to the test-level injection wrapper, and with
 * getters that read either that wrapper or the per-flow, per-frame-size injection and statistic
 * wrappers. OnConnect registers those wrappers, and the test-level wrapper gets a notify handler
 * that refills the layer and unit choice lists. Reads go through helpers that prefer the result of
 * GetCloneForWrapper over the live instance, while writes go straight to the live instance.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using ERFC2544ResultType = Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType;
using Rfc2544ThroughputUnit = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Page model for throughput thresholds. The string loader supplies labels and list item text.
    /// The interface loader supplies the test-level wrapper, a threshold injection wrapper and a
    /// threshold statistic wrapper for each flow direction and frame size, and the number of flow
    /// directions.
    /// </summary>
    public class ExpertModeRfc2544ThroughputPageModel : InstrumentPageModel<IExpertModeRfc2544ThroughputStringLoader, IExpertModeRfc2544ThroughputInterfaceLoader>
    {
        /// <summary>
        /// Typed layer element. Its setter writes the same wrapper Layer property as
        /// m_rfc2544Layer, so both elements always show one shared value.
        /// </summary>
        private ValueModelElement<Rfc2544Layer> m_layer;
        /// <summary>
        /// Typed displayed-result element, converted to and from the wrapper's ERFC2544ResultType
        /// through the SuiConversionEthernet helpers.
        /// </summary>
        private ValueModelElement<RfcDisplayedResults> m_resultType;
        /// <summary>
        /// Typed unit element. It shares the wrapper Unit property with m_rfc2544ThroughputUnit, so
        /// a change made through either element appears in both.
        /// </summary>
        private ValueModelElement<Rfc2544ThroughputUnit> m_unit;
        /// <summary>
        /// Global average threshold for flow 1. Its getters read the flow 1, frame size 1 injection
        /// wrapper, but its setter writes through the test-level wrapper with
        /// SetAllThresholdToValue.
        /// </summary>
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdAverage;
        /// <summary>
        /// Global average threshold for flow 2. It reads the flow 2, frame size 1 injection wrapper
        /// and writes through SetAllThresholdToValueOfFlow on the test-level wrapper.
        /// </summary>
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdAverageFlow2;
        /// <summary>
        /// The Current, Minimum and Maximum global thresholds read and write only through the
        /// test-level wrapper, each keyed by its own member name and ERFC2544ResultType.
        /// </summary>
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdCurrent;
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdMinimum;
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdMaximum;
        /// <summary>
        /// Count of Rfc2544FrameSize values. It sizes the inner dimension of
        /// m_thresholdStatisticList and bounds the statistic registration loop in OnConnect.
        /// Rfc2544UserFrameSize values used as indexes must stay below it: with seven values, valid
        /// indexes run from 0 to 6. Field initializers run before the base constructor and the
        /// constructor body, so the count is ready when InitializeThresholdStatistics uses it.
        /// </summary>
        private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;
        /// <summary>
        /// Jagged array of statistic elements indexed [flow direction][frame size]. The constructor
        /// fills every slot, and RegisterGetter attaches callbacks to the slots it knows about.
        /// </summary>
        private ThresholdStatisticModelElement[][] m_thresholdStatisticList;
        /// <summary>
        /// Choice-list elements whose items come from the wrapper's available values in
        /// OnRFC2544ThroughputTestThresholdInjectionNotify. Until that handler runs they hold no
        /// items.
        /// </summary>
        private ListValueModelElement<ERFC2544Layer> m_rfc2544Layer;
        private ListValueModelElement<ERFC2544ThroughputUnit> m_rfc2544ThroughputUnit;
        private ListValueModelElement<ERFC2544ThroughputUnit> m_rfc2544ThroughputResultUnit;

        /// <summary>
        /// Build order matters. Every element exists before LoadConfiguration runs, so the
        /// configuration can reach all of them. InitializeThresholdStatistics reads
        /// InterfaceLoader, which it can only do because the base constructor has already received
        /// the interface loader.
        /// </summary>
        public ExpertModeRfc2544ThroughputPageModel(
            IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IExpertModeRfc2544ThroughputStringLoader stringLoader,
            IConfigurationLoader<ExpertModeRfc2544ThroughputPageModel, ProtocolInstrument> configurationLoader,
            IExpertModeRfc2544ThroughputInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is created with the same flag and the shared m_cloneAccessKey from the
            // base class.
            m_layer = new ValueModelElement<Rfc2544Layer>(true, m_cloneAccessKey);
            m_resultType = new ValueModelElement<RfcDisplayedResults>(true, m_cloneAccessKey);
            m_unit = new ValueModelElement<Rfc2544ThroughputUnit>(true, m_cloneAccessKey);
            m_globalThresholdAverage = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdAverageFlow2 = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdCurrent = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMinimum = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMaximum = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            // The statistics array must exist before OnInitialize, because RegisterGetter indexes
            // into it without creating entries.
            InitializeThresholdStatistics();
            
            m_rfc2544Layer = new ListValueModelElement<ERFC2544Layer>(true, m_cloneAccessKey);
            m_rfc2544ThroughputUnit = new ListValueModelElement<ERFC2544ThroughputUnit>(true, m_cloneAccessKey);
            m_rfc2544ThroughputResultUnit = new ListValueModelElement<ERFC2544ThroughputUnit>(true,m_cloneAccessKey);
            // With a null configuration loader the page keeps the elements exactly as the
            // constructor built them.
            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);
        }

        
        /// <summary>
        /// Exposes the unit choice list through the untyped list interface. Its items and selection
        /// come from the test-level wrapper.
        /// </summary>
        public IListValueModelElement RFCThroughputUnit
        {
            get
            {
                return m_rfc2544ThroughputUnit;
            }
        }

        /// <summary>
        /// Result-unit choice list. It offers the same available units as RFCThroughputUnit but
        /// reads and writes the wrapper's separate ResultUnit property.
        /// </summary>
        public IListValueModelElement RFCThroughputResultUnit
        {
            get
            {
                return m_rfc2544ThroughputResultUnit;
            }
        }

        /// <summary>
        /// Layer choice list backed by the wrapper Layer property, which LayerTyped also uses.
        /// </summary>
        public IListValueModelElement RFCLayer
        {
            get
            {
                return m_rfc2544Layer;
            }
        }
        /// <summary>
        /// Typed view of the layer. GetLayer and SetLayer cast between Rfc2544Layer and
        /// ERFC2544Layer by numeric value.
        /// </summary>
        public IValueModelElement<Rfc2544Layer> LayerTyped
        {
            get
            {
                return m_layer;
            }
        }
        /// <summary>
        /// Typed displayed-result selection, mapped by the SuiConversionEthernet conversion
        /// functions in both directions.
        /// </summary>
        public IValueModelElement<RfcDisplayedResults> ResultTypeTyped
        {
            get
            {
                return m_resultType;
            }
        }
        /// <summary>
        /// Typed unit selection. GetUnit and SetUnit cast between Rfc2544ThroughputUnit and
        /// ERFC2544ThroughputUnit by numeric value.
        /// </summary>
        public IValueModelElement<Rfc2544ThroughputUnit> UnitTyped
        {
            get
            {
                return m_unit;
            }
        }
        /// <summary>
        /// Flow 2 average threshold. Its minimum, maximum, value and display state all come from
        /// the flow 2, frame size 1 injection wrapper.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdAverageFlow2
        {
            get
            {
                return m_globalThresholdAverageFlow2;
            }
        }
        /// <summary>
        /// Flow 1 average threshold. Its reads come from the flow 1, frame size 1 injection
        /// wrapper.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdAverage
        {
            get
            {
                return m_globalThresholdAverage;
            }
        }
        /// <summary>
        /// Current threshold, read through GetAllThresholdToValue on the test-level wrapper.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdCurrent
        {
            get
            {
                return m_globalThresholdCurrent;
            }
        }
        /// <summary>
        /// Minimum threshold, read and written by result type on the test-level wrapper.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdMinimum
        {
            get
            {
                return m_globalThresholdMinimum;
            }
        }
        /// <summary>
        /// Maximum threshold, read and written by result type on the test-level wrapper.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdMaximum
        {
            get
            {
                return m_globalThresholdMaximum;
            }
        }
        /// <summary>
        /// The base strings load first. Four global threshold elements then share the single
        /// GlobalThreshold label, and the layer list gets its own label.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_globalThresholdAverage.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdCurrent.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdMinimum.SetLabel(StringLoader.GlobalThreshold);
            m_globalThresholdMaximum.SetLabel(StringLoader.GlobalThreshold);
            m_rfc2544Layer.SetLabel(StringLoader.Layer);
        }
        /// <summary>
        /// Runs when the test-level wrapper notifies, after OnConnect has registered it. It
        /// rebuilds the three choice lists from the wrapper's current availability, and the string
        /// loader turns each value into display text. The result-unit list is filled from
        /// GetAvailableRFC2544UnitType, so its choices always match the unit list's.
        /// </summary>
        private void OnRFC2544ThroughputTestThresholdInjectionNotify()
        {
            // One wrapper instance is taken once and used for all three fills, so the lists are
            // built from a single source.
            IRFC2544ThroughputTestThresholdInjection details = GetRFC2544ThroughputTestThresholdInjectionClone();
            m_rfc2544Layer.FillFromList(details.GetAvailableRFC2544LayerType(), StringLoader.GetRFCLayerItem);
            m_rfc2544ThroughputUnit.FillFromList(details.GetAvailableRFC2544UnitType(), StringLoader.GetRFCThroughputUnitItem);
            m_rfc2544ThroughputResultUnit.FillFromList(details.GetAvailableRFC2544UnitType(), StringLoader.GetRFCThroughputUnitItem);

        }
         /// <summary>
         /// Single-flow overload. It defaults to flow 1 so callers that only show one flow need not
         /// pass a direction.
         /// </summary>
         public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }  
        /// <summary>
        /// Direct lookup by enum value. For example, flow 2 with frame size 3 reads
        /// m_thresholdStatisticList[(int)Flow2][(int)FrameSize3]. A value outside the array bounds
        /// throws IndexOutOfRangeException rather than returning null.
        /// </summary>
        public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {

            return m_thresholdStatisticList[(int)flowDirection][(int)frameSizeIndex];

        }
        /// <summary>
        /// Returns the result of GetCloneForWrapper for the test-level wrapper, or the live
        /// instance when that call returns null. Every getter on the test-level wrapper goes
        /// through here.
        /// </summary>
        private IRFC2544ThroughputTestThresholdInjection GetRFC2544ThroughputTestThresholdInjectionClone()
        {
            IRFC2544ThroughputTestThresholdInjection result = GetCloneForWrapper(InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance);
            return result == null ? InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance : result;
        }
        /// <summary>
        /// Same fallback as the test-level helper, keyed by flow and frame size. When falling back
        /// it asks the loader for the instance a second time.
        /// </summary>
        private IRFC2544ThroughputThresholdInjection GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection flowDirection,Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544ThroughputThresholdInjection result = GetCloneForWrapper(InterfaceLoader.GetRFC2544ThroughputThresholdInjectionInstance(flowDirection, frameSizeIndex));
            return result == null ? InterfaceLoader.GetRFC2544ThroughputThresholdInjectionInstance(flowDirection, frameSizeIndex) : result;
        }  
        /// <summary>
        /// Statistic counterpart of the injection helper. It returns null only when both the clone
        /// lookup and the loader return null.
        /// </summary>
        private IRFC2544ThroughputThresholdStatistic GetRFC2544ThroughputThresholdStatisticClone(Rfc2544FlowDirection flowDirection,Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544ThroughputThresholdStatistic result = GetCloneForWrapper(InterfaceLoader.GetRFC2544ThroughputThresholdStatisticInstance(flowDirection,frameSizeIndex));
            return result == null ? InterfaceLoader.GetRFC2544ThroughputThresholdStatisticInstance(flowDirection,frameSizeIndex) : result;
        }
        /// <summary>
        /// Allocates one row per flow direction reported by the loader and NumberOfFrames elements
        /// per row. For example, two flow directions give two rows of NumberOfFrames new elements,
        /// all sharing m_cloneAccessKey.
        /// </summary>
        private void InitializeThresholdStatistics()
        {
            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
            m_thresholdStatisticList=new ThresholdStatisticModelElement[numberOfFlowDirection][];
            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                m_thresholdStatisticList[i] = new ThresholdStatisticModelElement[NumberOfFrames];
                for (int j = 0; j < NumberOfFrames; j++)
                {
                    m_thresholdStatisticList[i][j] = new ThresholdStatisticModelElement(true, m_cloneAccessKey);
                }
            }
        }
        /// <summary>
        /// The base initialization runs first. Setters are registered before the getter callbacks
        /// are attached, so each element is fully wired by the end of this method.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            RegisterSetter();
            RegisterGetter();
        }

        /// <summary>
        /// Binds each element to the method that writes its value back to the instrument. Each
        /// setter casts the incoming ISetterArgs to SetterArgs of the element's own value type, and
        /// to SetterArgs&lt;double&gt; for thresholds; a different type argument fails the cast.
        /// </summary>
        private void RegisterSetter()
        {
            RegisterModelElement(m_layer, SetLayer);
            RegisterModelElement(m_rfc2544Layer, SetRFCLayer);
            RegisterModelElement(m_rfc2544ThroughputUnit, SetRFC2544ThroughputUnit);
            RegisterModelElement(m_rfc2544ThroughputResultUnit, SetRFC2544ThroughputResultUnit);           
            RegisterModelElement(m_resultType, SetResultType);
            RegisterModelElement(m_unit, SetUnit);        
            RegisterModelElement(m_globalThresholdAverage, SetGlobalThresholdAverage);
            RegisterModelElement(m_globalThresholdAverageFlow2, SetGlobalThresholdFlow2Average);
            RegisterModelElement(m_globalThresholdCurrent, SetGlobalThresholdCurrent);
            RegisterModelElement(m_globalThresholdMinimum, SetGlobalThresholdMinimum);
            RegisterModelElement(m_globalThresholdMaximum, SetGlobalThresholdMaximum);    
        }
        /// <summary>
        /// Attaches read callbacks. Value elements get a display state and a value getter.
        /// Threshold elements get display state, minimum, maximum and value. Statistic elements get
        /// a display state and an alarm value per member name. List elements get a display state
        /// and a selected-value getter.
        /// </summary>
        void RegisterGetter()
        {
            m_layer.DisplayStateCallback = GetLayerDisplayState;
            m_layer.ValueGetterCallback = GetLayer;
            m_resultType.DisplayStateCallback = GetResultTypeDisplayState;
            m_resultType.ValueGetterCallback = GetResultType;
            m_unit.DisplayStateCallback = GetUnitDisplayState;
            m_unit.ValueGetterCallback = GetUnit;
            m_globalThresholdAverage.DisplayStateCallback = GetGlobalThresholdAverageDisplayState;
            m_globalThresholdAverage.GetThresholdMinValueCallback = GetGlobalThresholdAverageMin;
            m_globalThresholdAverage.GetThresholdMaxValueCallback = GetGlobalThresholdAverageMax;
            m_globalThresholdAverage.GetThresholdValueCallback=GetGlobalThresholdAverage;
            m_globalThresholdAverageFlow2.DisplayStateCallback = GetGlobalThresholdAverageFlow2DisplayState;
            m_globalThresholdAverageFlow2.GetThresholdMinValueCallback = GetGlobalThresholdAverageFlow2Min;
            m_globalThresholdAverageFlow2.GetThresholdMaxValueCallback = GetGlobalThresholdAverageFlow2Max;
            m_globalThresholdAverageFlow2.GetThresholdValueCallback = GetGlobalThresholdAverageFlow2;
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
            
            // The flow indexes are computed once. sizeDirection is reassigned for each of the
            // seven frame sizes that follow.
            int flowDirectionG1 = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
            int flowDirectionG2 = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2;
            int sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;
            // This indexing needs both flow rows and at least seven frame slots per row. A smaller
            // array throws IndexOutOfRangeException before the null check is reached.
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {

                // Each statistic slot gets a method pair with its flow and frame size fixed, so
                // the element only has to pass a member name.
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize1;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize1;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize1;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize1;
            }

            // The same pair assignment repeats for frame size 2, using the Flow1 and Flow2 methods
            // for that size.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize2;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize2;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize2;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize2;
            }

            // Frame size 3 follows the same pattern.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize3;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize3;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize3;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize3;
            }

            // Frame size 4 follows the same pattern.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize4;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize4;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {

                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize4;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize4;
            }
            // Frame size 5 follows the same pattern.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize5;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize5;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize5;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize5;
            }

            // Frame size 6 follows the same pattern.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize6;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize6;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize6;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize6;
            }

            // Frame size 7 is the last size wired here. Slots beyond it keep no callbacks.
            sizeDirection = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
            if (m_thresholdStatisticList[flowDirectionG1][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow1FrameSize7;
                m_thresholdStatisticList[flowDirectionG1][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow1FrameSize7;
            }

            if (m_thresholdStatisticList[flowDirectionG2][sizeDirection] != null)
            {
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticDisplayStateCallback =
GetThresholdStatisticStateFlow2FrameSize7;
                m_thresholdStatisticList[flowDirectionG2][sizeDirection].ThresholdStatisticValueCallback =
GetThresholdStatisticValueFlow2FrameSize7;
            }

            // The list elements read their selected value straight from the wrapper properties.
            // Their items come from the notify handler.
            m_rfc2544Layer.DisplayStateCallback = GetRFCLayerDisplayState;
            m_rfc2544Layer.SelectedValueGetterCallback = GetRFCLayer;
            m_rfc2544ThroughputUnit.DisplayStateCallback = GetRFCThroughputUnitDisplayState;
            m_rfc2544ThroughputUnit.SelectedValueGetterCallback = GetRFCThroughputUnit;
            m_rfc2544ThroughputResultUnit.DisplayStateCallback = GetRFCThroughputResultUnitDisplayState;
            m_rfc2544ThroughputResultUnit.SelectedValueGetterCallback = GetRFCThroughputResultUnit;
        }
        /// <summary>
        /// Registers every wrapper this page reads. Only the test-level wrapper has a notify
        /// handler, which refreshes the choice lists.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance,OnRFC2544ThroughputTestThresholdInjectionNotify);
            // Only the frame size 1 injection wrappers of flows 1 and 2 are registered, because
            // the two global average getters read only those.
            RegisterWrapperInstance(InterfaceLoader.GetRFC2544ThroughputThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize1));
            RegisterWrapperInstance(InterfaceLoader.GetRFC2544ThroughputThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));
            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
            // Registers one statistic wrapper per flow and frame size. For example, two flows and
            // NumberOfFrames sizes give 2 × NumberOfFrames registrations. The int and uint
            // counters are cast to the flow and frame enums.
            for (int i = 0; i < numberOfFlowDirection;i++)
            {
                for (uint j = 0; j < NumberOfFrames; j++)
                {
                    RegisterWrapperInstance(
                        InterfaceLoader.GetRFC2544ThroughputThresholdStatisticInstance((Rfc2544FlowDirection)i, (Rfc2544UserFrameSize)j));
                }
            }           
        }
        /// <summary>
        /// Asks the statistic wrapper for the named member's state and casts it to DisplayState. If
        /// the helper yields null, it throws NullReferenceException with a message naming the flow
        /// and frame size.
        /// </summary>
        private DisplayState GetThresholdStatisticState(Rfc2544FlowDirection flowDirection,Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            IRFC2544ThroughputThresholdStatistic stats = GetRFC2544ThroughputThresholdStatisticClone(flowDirection,frameSizeIndex);
            if (stats != null)
            {
                return (DisplayState)(stats.GetMemberState(memberName));
            }
            throw new System.NullReferenceException(string.Format("RFC2544ThroughputThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.",flowDirection,frameSizeIndex));
        }
        /// <summary>
        /// Returns the named member's threshold crossing indication as EAlarmState. A null wrapper
        /// throws the same way as GetThresholdStatisticState.
        /// </summary>
        private EAlarmState GetThresholdStatisticValue(Rfc2544FlowDirection flowDirection,Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            IRFC2544ThroughputThresholdStatistic stats = GetRFC2544ThroughputThresholdStatisticClone(flowDirection, frameSizeIndex);
            if (stats != null)
            {
                return (global::Ralsanex.Protocol.Instrument.Interop.EAlarmState)(stats.GetThresholdCrossingIndication(memberName));
            }
            throw new System.NullReferenceException(string.Format("RFC2544ThroughputThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Uses the wrapper's "Unit" member state. GetUnitDisplayState queries the same member, so
        /// both unit elements enable and disable together.
        /// </summary>
        public DisplayState GetRFCThroughputUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Unit"));
        }
        /// <summary>
        /// The result-unit list follows the wrapper's separate "ResultUnit" member state.
        /// </summary>
        public DisplayState GetRFCThroughputResultUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("ResultUnit"));
        }
        /// <summary>
        /// Selected unit for the choice list, read from the clone when one is available.
        /// </summary>
        public ERFC2544ThroughputUnit GetRFCThroughputUnit()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().Unit;
        }
        /// <summary>
        /// Selected result unit, read from the wrapper's ResultUnit property.
        /// </summary>
        public ERFC2544ThroughputUnit GetRFCThroughputResultUnit()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().ResultUnit;
        }
        /// <summary>
        /// Converts each available unit, enumerated as int, into ERFC2544ThroughputUnit. An empty
        /// availability list gives an empty list. A new list is built on every call.
        /// </summary>
        public List<ERFC2544ThroughputUnit> GetRFCThroughputResultUnitList()
        {
            List<ERFC2544ThroughputUnit> list=new List<ERFC2544ThroughputUnit>();
            foreach (int throughputUnit in GetRFC2544ThroughputTestThresholdInjectionClone().GetAvailableRFC2544UnitType())
            {
                list.Add((ERFC2544ThroughputUnit)throughputUnit);
            }
            return list;
        }
        /// <summary>
        /// The list layer and the typed layer both query the "Layer" member, so they share one
        /// display state.
        /// </summary>
        public DisplayState GetRFCLayerDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Layer"));
        }
        public ERFC2544Layer GetRFCLayer()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().Layer;
        }


        public DisplayState GetLayerDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Layer"));
        }

        /// <summary>
        /// Numeric cast from the interop layer enum. The two enums must keep matching values for
        /// the mapping to hold.
        /// </summary>
        public Rfc2544Layer GetLayer()
        {
            return (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544Layer)(GetRFC2544ThroughputTestThresholdInjectionClone().Layer);
        }

        public DisplayState GetResultTypeDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("ResultType"));
        }

        /// <summary>
        /// Maps the wrapper's ERFC2544ResultType to RfcDisplayedResults. SetResultType applies the
        /// reverse conversion.
        /// </summary>
        public RfcDisplayedResults GetResultType()
        {
            return Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToRfcDisplayedResults(GetRFC2544ThroughputTestThresholdInjectionClone().ResultType);
        }

        public DisplayState GetUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Unit"));
        }

        /// <summary>
        /// Numeric cast from ERFC2544ThroughputUnit, the reverse of the cast in SetUnit.
        /// </summary>
        public Rfc2544ThroughputUnit GetUnit()
        {
            return (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit)(GetRFC2544ThroughputTestThresholdInjectionClone().Unit);
        }

        /// <summary>
        /// The statistic methods from here on come in pairs, each fixing one flow and frame size
        /// combination. RegisterGetter assigns all fourteen pairs, seven frame sizes for each of
        /// the two flows.
        /// </summary>
        public DisplayState GetThresholdStatisticStateFlow1FrameSize1(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }  

        public EAlarmState GetThresholdStatisticValueFlow1FrameSize1(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }  
        public DisplayState GetThresholdStatisticStateFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }
        public DisplayState GetThresholdStatisticStateFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize4,memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize4,memberName);
        }
        public DisplayState GetThresholdStatisticStateFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }
        public DisplayState GetThresholdStatisticStateFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize6,memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize6,memberName);
        }
        public DisplayState GetThresholdStatisticStateFlow1FrameSize7(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize7,memberName);
        }  
        
        public EAlarmState GetThresholdStatisticValueFlow1FrameSize7(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,Rfc2544UserFrameSize.Rfc2544UserFrameSize7,memberName);
        }

        /// <summary>
        /// Flow 2 pairs mirror the flow 1 pairs above and differ only in the flow constant.
        /// </summary>
        public DisplayState GetThresholdStatisticStateFlow2FrameSize1(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize1(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize2(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize2(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize3(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize3(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize4(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize4,memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize4(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize4,memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize5(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize5(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize6(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize6,memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize6(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize6,memberName);
        }

        public DisplayState GetThresholdStatisticStateFlow2FrameSize7(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize7,memberName);
        }

        public EAlarmState GetThresholdStatisticValueFlow2FrameSize7(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize7,memberName);
        }  

        /// <summary>
        /// The flow 2 average display state comes from the "Average" member of the flow 2, frame
        /// size 1 injection wrapper.
        /// </summary>
        DisplayState GetGlobalThresholdAverageFlow2DisplayState()
        {
            return (DisplayState)(GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2,Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average"));
        }

        /// <summary>
        /// The bound is converted to double because the threshold element takes double limits. The
        /// maximum getter below works the same way.
        /// </summary>
        double GetGlobalThresholdAverageFlow2Min()
        {
            return (double)GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average");
        }

        double GetGlobalThresholdAverageFlow2Max()
        {
            return (double)GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average");
        }

        /// <summary>
        /// Reads the current flow 2 "Average" threshold from the frame size 1 injection wrapper.
        /// </summary>
        double GetGlobalThresholdAverageFlow2()
        {
            return GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average");
        }

        /// <summary>
        /// The flow 1 average getters repeat the flow 2 ones against the flow 1, frame size 1
        /// injection wrapper.
        /// </summary>
        DisplayState GetGlobalThresholdAverageDisplayState()
        {
            return (DisplayState)(GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average"));
        }

        double GetGlobalThresholdAverageMin()
        {
            return (double)GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average");
        }
        
        double GetGlobalThresholdAverageMax()
        {
            return (double)GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average");
        }

        /// <summary>
        /// The value shown for the flow 1 average comes from one frame size only, while its setter
        /// writes through the test-level wrapper.
        /// </summary>
        double GetGlobalThresholdAverage()
        {
            return GetRfc2544ThroughputThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average");
        }  

        /// <summary>
        /// Current, Minimum and Maximum read display state and limits by member name from the
        /// test-level wrapper.
        /// </summary>
        DisplayState GetGlobalThresholdCurrentDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Current"));
        }

        double GetGlobalThresholdCurrentMin()
        {
            return (double)GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMinValue("Current");
        }

        double GetGlobalThresholdCurrentMax()
        {
            return (double)GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMaxValue("Current");
        }

        /// <summary>
        /// Reads the Current threshold by result type. This mirrors SetAllThresholdToValue with the
        /// same type in SetGlobalThresholdCurrent.
        /// </summary>
        double GetGlobalThresholdCurrent()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent);
        }

        DisplayState GetGlobalThresholdMinimumDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Minimum"));
        }

        double GetGlobalThresholdMinimumMin()
        {
            return (double)GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMinValue("Minimum");
        }

        double GetGlobalThresholdMinimumMax()
        {
            return (double) GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMaxValue("Minimum");
        }

        /// <summary>
        /// Minimum threshold value, read by result type the same way as Current.
        /// </summary>
        double GetGlobalThresholdMinimum()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum);
        }

        DisplayState GetGlobalThresholdMaximumDisplayState()
        {
            return (DisplayState)(GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberState("Maximum"));
        }

        double GetGlobalThresholdMaximumMin()
        {
            return (double)GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMinValue("Maximum");
        }
        
        double GetGlobalThresholdMaximumMax()
        {
            return (double)GetRFC2544ThroughputTestThresholdInjectionClone().GetMemberMaxValue("Maximum");
        }

        /// <summary>
        /// Maximum threshold value, read by result type the same way as Current.
        /// </summary>
        double GetGlobalThresholdMaximum()
        {
            return GetRFC2544ThroughputTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum);
        }   
    
        /// <summary>
        /// Writes to the live test-level instance, not to a clone. The numeric cast maps the typed
        /// layer to the interop enum.
        /// </summary>
        void SetLayer(ISetterArgs setterArgs)
        {
            SetterArgs<Rfc2544Layer> args = (SetterArgs<Rfc2544Layer>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.Layer = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)(args.Value);
        }  
        /// <summary>
        /// The list element already holds the interop enum, so no conversion is needed before
        /// writing Layer.
        /// </summary>
        void SetRFCLayer(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544Layer> args = (SetterArgs<ERFC2544Layer>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.Layer = args.Value;
        }

        /// <summary>
        /// Converts the displayed-result choice back to ERFC2544ResultType before writing it.
        /// </summary>
        void SetResultType(ISetterArgs setterArgs)
        {
            SetterArgs<RfcDisplayedResults> args = (SetterArgs<RfcDisplayedResults>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.ResultType = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToERFC2544ResultType(args.Value);
        }
        void SetRFC2544ThroughputUnit(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544ThroughputUnit> args = (SetterArgs<ERFC2544ThroughputUnit>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.Unit = args.Value;
        }  
        /// <summary>
        /// Writes ResultUnit, which is separate from the Unit property written by the two unit
        /// setters.
        /// </summary>
        void SetRFC2544ThroughputResultUnit(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544ThroughputUnit> args = (SetterArgs<ERFC2544ThroughputUnit>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.ResultUnit = args.Value;
        }
        /// <summary>
        /// Writes the same Unit property as SetRFC2544ThroughputUnit, after a numeric cast from the
        /// typed unit.
        /// </summary>
        void SetUnit(ISetterArgs setterArgs)
        {
            SetterArgs<Rfc2544ThroughputUnit> args = (SetterArgs<Rfc2544ThroughputUnit>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.Unit = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544ThroughputUnit)(args.Value);
        }

        /// <summary>
        /// Writes the average value through the test-level wrapper by result type. The displayed
        /// value is then read back from the flow 1, frame size 1 injection wrapper.
        /// </summary>
        void SetGlobalThresholdAverage(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeAverage, args.Value);
        }
        /// <summary>
        /// Passes the flow index as the literal 1 together with the average result type. The value
        /// is read back from the flow 2, frame size 1 injection wrapper.
        /// </summary>
        void SetGlobalThresholdFlow2Average(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.SetAllThresholdToValueOfFlow(1,ERFC2544ResultType.RFC2544ResultTypeAverage, args.Value);
        }

        /// <summary>
        /// Current, Minimum and Maximum each write their value for their own result type through
        /// the test-level wrapper.
        /// </summary>
        void SetGlobalThresholdCurrent(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent, args.Value);
        }
        void SetGlobalThresholdMinimum(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum, args.Value);
        }
        void SetGlobalThresholdMaximum(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544ThroughputTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum, args.Value);
        }
        
    }
}
