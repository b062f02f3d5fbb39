/*
 * Backs an expert-mode page for the RFC 2544 back-to-back test. It exposes layer, result type,
 * unit and global threshold model elements, plus a grid of per-flow, per-frame-size threshold
 * statistics, and routes their reads and writes to interop objects handed out by the interface
 * loader. The constructor builds every element and the statistic grid, OnInitialize attaches
 * setters and getter callbacks, and OnConnect registers the interop wrappers and seeds the unit.
 * Reads go through a clone fetched on each call, falling back to the live instance, while every
 * setter writes straight to the live test-level threshold injection instance.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// The string loader supplies labels and list item text. The interface loader exposes one
    /// test-level injection instance, plus threshold injection and threshold statistic instances
    /// that are looked up per flow direction and frame size.
    /// </summary>
    public class ExpertModeRfc2544BackToBackPageModel : InstrumentPageModel<IExpertModeRfc2544BackToBackStringLoader, IExpertModeRfc2544BackToBackInterfaceLoader>
    {
        /// <summary>
        /// Column count of the statistic grid, taken as the number of values of Rfc2544FrameSize.
        /// OnConnect loops to the same count when it registers statistic wrappers, so grid cells
        /// and registered instances line up one to one.
        /// </summary>
        readonly int NumberOfFrames = (EnumEx.GetValues(typeof(Rfc2544FrameSize))).Length;
        /// <summary>
        /// Typed layer element: its getter casts the interop Layer to the presentation enum, and
        /// SetLayer casts back.
        /// </summary>
        private ValueModelElement<Rfc2544Layer> m_layer;
        /// <summary>
        /// Typed result-type element: it is converted with the SuiConversionEthernet helpers rather
        /// than a plain cast.
        /// </summary>
        private ValueModelElement<RfcDisplayedResults> m_resultType;
        /// <summary>
        /// Typed unit element: its getter reads the interop Unit member, and its registered setter
        /// is SetResultUnit.
        /// </summary>
        private ValueModelElement<Rfc2544BackToBackUnit> m_unit;

        /// <summary>
        /// Global threshold elements. Average reads state, bounds and value from the flow 1, frame
        /// size 1 injection. Current, Minimum and Maximum read the test-level injection by result
        /// type.
        /// </summary>
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdAverage;
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdCurrent;
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdMinimum;
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdMaximum;
        /// <summary>
        /// Remote average reads from the flow 2, frame size 1 injection, and its setter limits the
        /// write to flow index 1.
        /// </summary>
        private Rfc2544ThresholdInjectionModelElement m_globalThresholdAverageRemote;

        /// <summary>
        /// Jagged grid indexed [flow direction][frame size], with one row per flow direction
        /// reported by the interface loader and NumberOfFrames columns. For example, 2 flows and 7
        /// frame sizes give 14 elements.
        /// </summary>
        private ThresholdStatisticModelElement[][] m_thresholdStatisticList;

        /// <summary>
        /// Choice lists of raw interop enum values, filled when the test-level injection notifies.
        /// The selected value is read from and written to that same instance.
        /// </summary>
        private ListValueModelElement<ERFC2544Layer> m_rfc2544Layer;
        private ListValueModelElement<ERFC2544BackToBackUnit> m_rfc2544BackToBackUnit;
        private ListValueModelElement<ERFC2544BackToBackUnit> m_rfc2544BackToBackResultUnit;
  
        public ExpertModeRfc2544BackToBackPageModel(
            IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IExpertModeRfc2544BackToBackStringLoader stringLoader,
            IConfigurationLoader<ExpertModeRfc2544BackToBackPageModel, ProtocolInstrument> configurationLoader,
            IExpertModeRfc2544BackToBackInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Every element is built with the clone access key before the configuration is loaded
            // at the end, so the configuration loader can reach any of them through the public
            // properties.
            m_layer = new ValueModelElement<Rfc2544Layer>(true, m_cloneAccessKey);
            m_resultType = new ValueModelElement<RfcDisplayedResults>(true, m_cloneAccessKey);
            m_unit = new ValueModelElement<Rfc2544BackToBackUnit>(true, m_cloneAccessKey);

            m_globalThresholdAverage = new Rfc2544ThresholdInjectionModelElement (true, m_cloneAccessKey);
            m_globalThresholdCurrent = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMinimum = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdMaximum = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);
            m_globalThresholdAverageRemote = new Rfc2544ThresholdInjectionModelElement(true, m_cloneAccessKey);

            // Built here rather than in OnInitialize because RegisterGetter indexes into the grid.
            // It reads NumberOfFlowDirection from the interface loader passed to the base
            // constructor.
            InitializeThresholdStatistics();

            m_rfc2544Layer = new ListValueModelElement<ERFC2544Layer>(true, m_cloneAccessKey);
            m_rfc2544BackToBackUnit = new ListValueModelElement<ERFC2544BackToBackUnit>(true, m_cloneAccessKey);
            m_rfc2544BackToBackResultUnit = new ListValueModelElement<ERFC2544BackToBackUnit>(true, m_cloneAccessKey);

            // A null configuration loader is accepted and leaves all elements as constructed.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Untyped view of the unit choices. The selection comes from the test injection's Unit and
        /// goes back through SetRFC2544BackToBackUnit.
        /// </summary>
        public IListValueModelElement RFCBackToBackUnit
        {
            get
            {
                return m_rfc2544BackToBackUnit;
            }
        }

        /// <summary>
        /// Untyped view of the result unit choices. It is filled from the same available unit set
        /// as RFCBackToBackUnit, but reads and writes the ResultUnit member.
        /// </summary>
        public IListValueModelElement RFCBackToBackResultUnit
        {
            get
            {
                return m_rfc2544BackToBackResultUnit;
            }
        }

        /// <summary>
        /// Untyped view of the layer choices. It reads and writes the same Layer member as
        /// LayerTyped, using the interop enum directly.
        /// </summary>
        public IListValueModelElement RFCLayer
        {
            get
            {
                return m_rfc2544Layer;
            }
        }

        /// <summary>
        /// Same Layer member as RFCLayer, but typed with the presentation enum, so the two stay
        /// consistent only if both enums share underlying values.
        /// </summary>
        public IValueModelElement<Rfc2544Layer> LayerTyped
        {
            get
            {
                return m_layer;
            }
        }

        /// <summary>
        /// The value passes through ConvertToRfcDisplayedResults on read and
        /// ConvertToERFC2544ResultType on write.
        /// </summary>
        public IValueModelElement<RfcDisplayedResults> ResultTypeTyped
        {
            get
            {
                return m_resultType;
            }
        }

        /// <summary>
        /// Reads come from the interop Unit member, while writes go through SetResultUnit to
        /// ResultUnit. OnConnect assigns percent here once the wrappers are registered.
        /// </summary>
        public IValueModelElement<Rfc2544BackToBackUnit> UnitTyped
        {
            get
            {
                return m_unit;
            }
        }

        /// <summary>
        /// Remote average threshold, tied to flow 2 for reading and to flow index 1 for writing.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdAverageRemote
        {
            get { return m_globalThresholdAverageRemote; }
        }

        /// <summary>
        /// Average threshold, read from the flow 1, frame size 1 injection and written to every
        /// average threshold at once.
        /// </summary>
        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdAverage
        {
            get { return m_globalThresholdAverage; }
        }

        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdCurrent
        {
            get { return m_globalThresholdCurrent; }
        }

        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdMinimum
        {
            get { return m_globalThresholdMinimum; }
        }

        public IThresholdInjectionModelElement<PortSpeed, BandwidthRateUnit> GlobalThresholdMaximum
        {
            get { return m_globalThresholdMaximum; }
        }

        /// <summary>
        /// The base strings load first. Then the four local global threshold elements get the same
        /// GlobalThreshold label, and the layer list gets its Layer label.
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
        /// Registered on the test-level injection wrapper in OnConnect. It rebuilds the three
        /// choice lists from what the instrument currently allows, mapping each value to display
        /// text through the string loader. Both unit lists are filled from
        /// GetAvailableRFC2544UnitType, so unit and result unit offer identical choices after each
        /// refill.
        /// </summary>
        private void OnRFC2544BackToBackTestThresholdInjectionNotify()
        {
            // Reading through the clone-or-live helper means the lists reflect the clone when one
            // exists.
            IRFC2544BackToBackTestThresholdInjection injection = GetRFC2544BackToBackTestThresholdInjectionClone();

            m_rfc2544Layer.FillFromList(injection.GetAvailableRFC2544LayerType(), StringLoader.GetRFCLayerItem);
            m_rfc2544BackToBackUnit.FillFromList(injection.GetAvailableRFC2544UnitType(), StringLoader.GetRFCBackToBackUnitItem);
            m_rfc2544BackToBackResultUnit.FillFromList(injection.GetAvailableRFC2544UnitType(), StringLoader.GetRFCBackToBackUnitItem);
        }
        
        /// <summary>
        /// Shortcut that fixes the flow direction to flow 1 and defers to the two-argument
        /// overload.
        /// </summary>
        public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }
        
        /// <summary>
        /// Indexes the grid by the integer values of both enums. For example, a frame-size value
        /// whose integer is 2 selects the third column, and a value outside the grid's rows or
        /// columns throws IndexOutOfRangeException.
        /// </summary>
        public IThresholdStatisticModelElement GetThresholdStatisticModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_thresholdStatisticList[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// Asks the base for the clone tied to the live test-level instance. When that yields null,
        /// the live instance is returned instead, so readers see live data rather than null.
        /// </summary>
        private IRFC2544BackToBackTestThresholdInjection GetRFC2544BackToBackTestThresholdInjectionClone()
        {
            // The interface loader property is read once here and again in the fallback branch, so
            // both branches refer to whatever instance it returns at that moment.
            IRFC2544BackToBackTestThresholdInjection result = GetCloneForWrapper(InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance);

            if (result != null)
            {
                return result;
            }
            else
            {
                return InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance;
            }
        }

        /// <summary>
        /// Same clone-or-live rule as the test-level helper, applied to the threshold injection of
        /// one flow direction and frame size. The loader lookup repeats in the fallback with the
        /// same arguments.
        /// </summary>
        private IRFC2544BackToBackThresholdInjection GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544BackToBackThresholdInjection result = GetCloneForWrapper(InterfaceLoader.GetRFC2544BackToBackThresholdInjectionInstance(flowDirection, frameSizeIndex));

            if (result != null)
            {
                return result;
            }
            else
            {
                return InterfaceLoader.GetRFC2544BackToBackThresholdInjectionInstance(flowDirection, frameSizeIndex);
            }
        }

        /// <summary>
        /// Clone-or-live lookup for one statistic cell. Its result can still be null if the loader
        /// returns null, which the statistic helpers turn into an exception.
        /// </summary>
        private IRFC2544BackToBackThresholdStatistic GetRFC2544BackToBackThresholdStatisticClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544BackToBackThresholdStatistic result = GetCloneForWrapper(InterfaceLoader.GetRFC2544BackToBackThresholdStatisticInstance(flowDirection, frameSizeIndex));

            if (result != null)
            {
                return result;
            }
            else
            {
                return InterfaceLoader.GetRFC2544BackToBackThresholdStatisticInstance(flowDirection, frameSizeIndex);
            }
        }

        /// <summary>
        /// Allocates one row per flow direction and fills every cell with a fresh statistic element
        /// keyed with the clone access key, so no cell is null when this returns. Callbacks are
        /// attached later, in RegisterGetter.
        /// </summary>
        private void InitializeThresholdStatistics()
        {
            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
            m_thresholdStatisticList = new ThresholdStatisticModelElement[numberOfFlowDirection][];

            for (int flow = 0; flow < numberOfFlowDirection; flow++)
            {
                // Each row gets the same NumberOfFrames length, so the grid is rectangular even
                // though it is declared jagged.
                m_thresholdStatisticList[flow] = new ThresholdStatisticModelElement[NumberOfFrames];

                for (int index = 0; index < NumberOfFrames; index++)
                {
                    m_thresholdStatisticList[flow][index] = new ThresholdStatisticModelElement(true, m_cloneAccessKey);
                }
            }
        }

        /// <summary>
        /// After the base setup, setters are registered first and then getter callbacks are
        /// attached. Both rely on elements and the grid created in the constructor, so OnInitialize
        /// must run after construction.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            RegisterSetter();
            RegisterGetter();
        }

        /// <summary>
        /// Pairs each element with the method that writes its new value into the live test-level
        /// injection instance. Two elements write Layer, and three write Unit or ResultUnit, so the
        /// same interop member can be changed from more than one element.
        /// </summary>
        private void RegisterSetter()
        {
            RegisterModelElement(m_layer, SetLayer);
            RegisterModelElement(m_resultType, SetResultType);
            RegisterModelElement(m_rfc2544Layer, SetRFCLayer);
            // The result-unit list and the typed unit both end in ResultUnit, while the unit list
            // writes Unit.
            RegisterModelElement(m_rfc2544BackToBackResultUnit, SetRFC2544BackToBackResultUnit);
            RegisterModelElement(m_rfc2544BackToBackUnit, SetRFC2544BackToBackUnit);
            RegisterModelElement(m_unit, SetResultUnit);

            // Average, Current, Minimum and Maximum each set every threshold of their result type
            // in one call. The remote average instead goes through a per-flow call.
            RegisterModelElement(m_globalThresholdAverage, SetGlobalThresholdAverage);
            RegisterModelElement(m_globalThresholdAverageRemote, SetGlobalThresholdRemoteAverage);
            RegisterModelElement(m_globalThresholdCurrent, SetGlobalThresholdCurrent);
            RegisterModelElement(m_globalThresholdMinimum, SetGlobalThresholdMinimum);
            RegisterModelElement(m_globalThresholdMaximum, SetGlobalThresholdMaximum);
        }

        /// <summary>
        /// Attaches the read side: a display state and value callback for each element, plus min
        /// and max limit callbacks for each threshold element, taken from the interop member's
        /// bounds.
        /// </summary>
        private void RegisterGetter()
        {
            m_layer.DisplayStateCallback = GetLayerDisplayState;
            m_layer.ValueGetterCallback = GetLayer;

            m_resultType.DisplayStateCallback = GetResultTypeDisplayState;
            m_resultType.ValueGetterCallback = GetResultType;

            m_unit.DisplayStateCallback = GetUnitDisplayState;
            m_unit.ValueGetterCallback = GetUnit;

            // The average element reads from the flow 1, frame size 1 injection under the member
            // name "Average", not from the test-level instance its setter writes to.
            m_globalThresholdAverage.DisplayStateCallback = GetGlobalThresholdAverageDisplayState;
            m_globalThresholdAverage.GetThresholdMinValueCallback = GetGlobalThresholdAverageMin;
            m_globalThresholdAverage.GetThresholdMaxValueCallback = GetGlobalThresholdAverageMax;
            m_globalThresholdAverage.GetThresholdValueCallback = GetGlobalThresholdAverage;

            // The remote average element reads the same "Average" member, but from the flow 2,
            // frame size 1 injection.
            m_globalThresholdAverageRemote.DisplayStateCallback = GetGlobalThresholdRemoteAverageDisplayState;
            m_globalThresholdAverageRemote.GetThresholdMinValueCallback = GetGlobalThresholdRemoteAverageMin;
            m_globalThresholdAverageRemote.GetThresholdMaxValueCallback = GetGlobalThresholdRemoteAverageMax;
            m_globalThresholdAverageRemote.GetThresholdValueCallback = GetGlobalThresholdRemoteAverage;

            // Current, Minimum and Maximum read bounds and display state from the test-level
            // injection by member name, and their value by result type.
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

            // Fixed indices into the statistic grid. Rows 0 and 1 carry the flow 1 and flow 2
            // callbacks, and columns 0 to 6 carry frame sizes 1 to 7. These indices need at least
            // two rows and seven columns, or the indexing throws IndexOutOfRangeException.
            Int32 rfc2544FlowDirection1 = 0;
            Int32 rfc2544FlowDirection2 = 1;
            Int32 rfc2544FrameSize1 = 0;

            // A cell is wired only when its element exists. It gets a display state callback and
            // an alarm value callback, both fixed to that cell's flow and frame size, because the
            // callbacks receive only a member name.
            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize1] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize1].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize1;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize1].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize1;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize1] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize1].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize1;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize1].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize1;
            }

            // Second column: frame size 2 for both flows.
            Int32 rfc2544FrameSize2 = 1;
            
            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize2] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize2].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize2;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize2].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize2;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize2] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize2].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize2;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize2].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize2;
            }

            // Third column: frame size 3 for both flows.
            Int32 rfc2544FrameSize3 = 2;

            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize3] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize3].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize3;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize3].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize3;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize3] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize3].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize3;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize3].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize3;
            }

            // Fourth column: frame size 4 for both flows.
            Int32 rfc2544FrameSize4 = 3;

            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize4] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize4].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize4;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize4].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize4;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize4] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize4].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize4;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize4].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize4;
            }

            // Fifth column: frame size 5 for both flows.
            Int32 rfc2544FrameSize5 = 4;

            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize5] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize5].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize5;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize5].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize5;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize5] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize5].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize5;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize5].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize5;
            }

            // Sixth column: frame size 6 for both flows.
            Int32 rfc2544FrameSize6 = 5;

            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize6] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize6].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize6;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize6].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize6;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize6] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize6].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize6;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize6].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize6;
            }

            // Seventh column: frame size 7 for both flows. Any further columns allocated from
            // NumberOfFrames get no callbacks here.
            Int32 rfc2544FrameSize7 = 6;

            if (m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize7] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize7].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow1FrameSize7;
                m_thresholdStatisticList[rfc2544FlowDirection1][rfc2544FrameSize7].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow1FrameSize7;
            }

            if (m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize7] != null)
            {
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize7].ThresholdStatisticDisplayStateCallback = GetThresholdStatisticStateFlow2FrameSize7;
                m_thresholdStatisticList[rfc2544FlowDirection2][rfc2544FrameSize7].ThresholdStatisticValueCallback = GetThresholdStatisticValueFlow2FrameSize7;
            }
                        
            // List elements get a selected-value getter instead of a value getter. Each reads
            // Layer, Unit or ResultUnit from the test-level injection.
            m_rfc2544Layer.DisplayStateCallback = GetRFCLayerDisplayState;
            m_rfc2544Layer.SelectedValueGetterCallback = GetRFCLayer;

            m_rfc2544BackToBackUnit.DisplayStateCallback = GetRFCBackToBackUnitDisplayState;
            m_rfc2544BackToBackUnit.SelectedValueGetterCallback = GetRFCBackToBackUnit;

            m_rfc2544BackToBackResultUnit.DisplayStateCallback = GetRFCBackToBackResultUnitDisplayState;
            m_rfc2544BackToBackResultUnit.SelectedValueGetterCallback = GetRFCBackToBackResultUnit;
        }

        /// <summary>
        /// Registers the interop instances this page reads, after the base connect. Only the
        /// test-level instance gets a notification handler, which refills the choice lists. The
        /// flow 1 and flow 2 injections at frame size 1 are registered because the two average
        /// elements read from them.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            RegisterWrapperInstance(InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance, OnRFC2544BackToBackTestThresholdInjectionNotify);

            RegisterWrapperInstance(InterfaceLoader.GetRFC2544BackToBackThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));
            RegisterWrapperInstance(InterfaceLoader.GetRFC2544BackToBackThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1));

            // Registers one statistic wrapper for every grid cell, casting the loop counters to
            // the enums. For example, flow 1 and index 3 register the flow-direction value 1 with
            // frame-size value 3. The bounds match those used to build the grid.
            int numberOfFlow = InterfaceLoader.NumberOfFlowDirection;

            for (int flow = 0; flow < numberOfFlow; flow++)
            {
                for (uint index = 0; index < NumberOfFrames; index++)
                {
                    RegisterWrapperInstance(InterfaceLoader.GetRFC2544BackToBackThresholdStatisticInstance((Rfc2544FlowDirection)flow, (Rfc2544UserFrameSize)index));
                }
            }

            // Seeds the typed unit with percent as the last step of connecting, after all wrappers
            // are registered.
            UnitTyped.Value = Rfc2544BackToBackUnit.Rfc2544BackToBackUnitPercent;
        }
      
        /// <summary>
        /// Shared by all fourteen display-state adapters. It fetches the cell's clone, or the live
        /// instance, and casts the member state to DisplayState. When neither exists, it throws
        /// NullReferenceException naming the flow and frame size.
        /// </summary>
        private DisplayState GetThresholdStatisticState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            IRFC2544BackToBackThresholdStatistic thresholdStatistic = GetRFC2544BackToBackThresholdStatisticClone(flowDirection, frameSizeIndex);

            if (thresholdStatistic != null)
            {
                return (DisplayState)(thresholdStatistic.GetMemberState(memberName));
            }
            else
            {
                throw new NullReferenceException(string.Format("RFC2544BackToBackThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
            }
        }

        /// <summary>
        /// Same lookup as the state helper, but returns the member's threshold crossing indication
        /// cast to EAlarmState, and throws the same way when no instance exists.
        /// </summary>
        private EAlarmState GetThresholdStatisticValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, string memberName)
        {
            IRFC2544BackToBackThresholdStatistic thresholdStatistic = GetRFC2544BackToBackThresholdStatisticClone( flowDirection, frameSizeIndex);

            if (thresholdStatistic != null)
            {
                return (global::Ralsanex.Protocol.Instrument.Interop.EAlarmState)(thresholdStatistic.GetThresholdCrossingIndication(memberName));
            }
            else
            {
                throw new NullReferenceException(string.Format("RFC2544BackToBackThresholdStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
            }
        }

        /// <summary>
        /// Display state of the unit list, taken from the test-level member named "Unit".
        /// </summary>
        public DisplayState GetRFCBackToBackUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Unit"));
        }

        /// <summary>
        /// Display state of the result unit list, taken from the test-level member named
        /// "ResultUnit".
        /// </summary>
        public DisplayState GetRFCBackToBackResultUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("ResultUnit"));
        }
        
        /// <summary>
        /// Selected unit for the list element, returned as the raw interop enum.
        /// </summary>
        public ERFC2544BackToBackUnit GetRFCBackToBackUnit()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().Unit;
        }

        /// <summary>
        /// Selected result unit for the list element, returned as the raw interop enum.
        /// </summary>
        public ERFC2544BackToBackUnit GetRFCBackToBackResultUnit()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().ResultUnit;
        }

        /// <summary>
        /// Converts the available unit integers from the test-level injection into a typed list, in
        /// the same order. An empty available set gives an empty list, and duplicates are kept as
        /// they come. The Int32 loop variable converts each element before the enum cast.
        /// </summary>
        public List<ERFC2544BackToBackUnit> GetRFCBackToBackResultUnitList()
        {
            List<ERFC2544BackToBackUnit> result = new List<ERFC2544BackToBackUnit>();
            foreach (Int32 erfc2544BackToBackUnit in GetRFC2544BackToBackTestThresholdInjectionClone().GetAvailableRFC2544UnitType())
            {
                result.Add((ERFC2544BackToBackUnit)erfc2544BackToBackUnit);
            }
            return result;
        }

        /// <summary>
        /// Display state of the layer list, from the member named "Layer". GetLayerDisplayState
        /// reads the same member for the typed element.
        /// </summary>
        public DisplayState GetRFCLayerDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Layer"));
        }

        /// <summary>
        /// Selected layer for the list element, with no conversion.
        /// </summary>
        public ERFC2544Layer GetRFCLayer()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().Layer;
        }

        private DisplayState GetLayerDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Layer"));
        }

        /// <summary>
        /// Casts the interop layer to the presentation enum by underlying value.
        /// </summary>
        private Rfc2544Layer GetLayer()
        {
            return (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544Layer)(GetRFC2544BackToBackTestThresholdInjectionClone().Layer);
        }
        
        private DisplayState GetResultTypeDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("ResultType"));
        }

        /// <summary>
        /// Result type goes through ConvertToRfcDisplayedResults, unlike layer and unit, which use
        /// plain casts.
        /// </summary>
        private RfcDisplayedResults GetResultType()
        {
            return Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToRfcDisplayedResults(GetRFC2544BackToBackTestThresholdInjectionClone().ResultType);
        }

        private DisplayState GetUnitDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Unit"));
        }

        /// <summary>
        /// Typed unit value, cast from the interop Unit member by underlying value.
        /// </summary>
        private Rfc2544BackToBackUnit GetUnit()
        {
            return (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544BackToBackUnit)(GetRFC2544BackToBackTestThresholdInjectionClone().Unit);
        }

        /// <summary>
        /// Fourteen per-cell adapters follow, seven for flow 1 and seven for flow 2. Each fixes one
        /// flow and frame size so a statistic element's single-argument callback can reach the
        /// shared helpers.
        /// </summary>
        private DisplayState GetThresholdStatisticStateFlow1FrameSize1(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow1FrameSize1(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }
        
        private DisplayState GetThresholdStatisticStateFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow1FrameSize2(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }

        private DisplayState GetThresholdStatisticStateFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow1FrameSize3(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }
        
        private EAlarmState GetThresholdStatisticValueFlow1FrameSize4(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }

        private DisplayState GetThresholdStatisticStateFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow1FrameSize5(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }
        
        private EAlarmState GetThresholdStatisticValueFlow1FrameSize6(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow1FrameSize7(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow1FrameSize7(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        /// <summary>
        /// Flow 2 adapters, bound to grid row 1 in RegisterGetter.
        /// </summary>
        private DisplayState GetThresholdStatisticStateFlow2FrameSize1(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }
        private EAlarmState GetThresholdStatisticValueFlow2FrameSize1(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow2FrameSize2(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }
                
        private EAlarmState GetThresholdStatisticValueFlow2FrameSize2(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow2FrameSize3(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow2FrameSize3(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow2FrameSize4(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow2FrameSize4(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, memberName);
        }
        private DisplayState GetThresholdStatisticStateFlow2FrameSize5(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow2FrameSize5(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, memberName);
        }

        private DisplayState GetThresholdStatisticStateFlow2FrameSize6(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow2FrameSize6(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, memberName);
        }

        private DisplayState GetThresholdStatisticStateFlow2FrameSize7(string memberName)
        {
            return GetThresholdStatisticState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        private EAlarmState GetThresholdStatisticValueFlow2FrameSize7(string memberName)
        {
            return GetThresholdStatisticValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, memberName);
        }

        /// <summary>
        /// Average state, bounds and value all come from the flow 1, frame size 1 injection's
        /// "Average" member.
        /// </summary>
        private DisplayState GetGlobalThresholdAverageDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average"));
        }
        /// <summary>
        /// Bounds are converted to double for the threshold element's limit callbacks.
        /// </summary>
        private double GetGlobalThresholdAverageMin()
        {
            return (double)GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average");
        }

        private double GetGlobalThresholdAverageMax()
        {
            return (double)GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average");
        }

        /// <summary>
        /// GetThresholdValue is already used as a double here, so no cast is applied.
        /// </summary>
        private double GetGlobalThresholdAverage()
        {
            return GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average");
        }

        /// <summary>
        /// Remote average state, bounds and value come from the flow 2, frame size 1 injection's
        /// "Average" member.
        /// </summary>
        private DisplayState GetGlobalThresholdRemoteAverageDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberState("Average"));
        }

        private double GetGlobalThresholdRemoteAverageMin()
        {
            return (double)GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMinValue("Average");
        }

        private double GetGlobalThresholdRemoteAverageMax()
        {
            return (double)GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetMemberMaxValue("Average");
        }

        private double GetGlobalThresholdRemoteAverage()
        {
            return GetRFC2544BackToBackThresholdInjectionClone(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1).GetThresholdValue("Average");
        }

        /// <summary>
        /// Current state and bounds are read from the test-level injection under the member name
        /// "Current".
        /// </summary>
        private DisplayState GetGlobalThresholdCurrentDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Current"));
        }

        private double GetGlobalThresholdCurrentMin()
        {
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMinValue("Current");
        }

        private double GetGlobalThresholdCurrentMax()
        {
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMaxValue("Current");
        }

        /// <summary>
        /// The value is read by result type with GetAllThresholdToValue, the read-side counterpart
        /// of the SetAllThresholdToValue call in SetGlobalThresholdCurrent.
        /// </summary>
        private double GetGlobalThresholdCurrent()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent);
        }

        /// <summary>
        /// Minimum state, bounds and value come from the test-level injection, under member name
        /// "Minimum" and result type minimum.
        /// </summary>
        private DisplayState GetGlobalThresholdMinimumDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Minimum"));
        }

        private double GetGlobalThresholdMinimumMin()
        {
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMinValue("Minimum");
        }

        private double GetGlobalThresholdMinimumMax()
        {
            
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMaxValue("Minimum");
        }

        private double GetGlobalThresholdMinimum()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum);
        }

        /// <summary>
        /// Maximum state, bounds and value come from the test-level injection, under member name
        /// "Maximum" and result type maximum.
        /// </summary>
        private DisplayState GetGlobalThresholdMaximumDisplayState()
        {
            return (DisplayState)(GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberState("Maximum"));
        }

        private double GetGlobalThresholdMaximumMin()
        {
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMinValue("Maximum");
        }

        private double GetGlobalThresholdMaximumMax()
        {
            return (double)GetRFC2544BackToBackTestThresholdInjectionClone().GetMemberMaxValue("Maximum");
        }

        private double GetGlobalThresholdMaximum()
        {
            return GetRFC2544BackToBackTestThresholdInjectionClone().GetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum);
        }

        /// <summary>
        /// Casts the presentation layer to the interop enum by underlying value. It writes to the
        /// live instance, not a clone, so the next read through a clone may not show the change
        /// yet.
        /// </summary>
        private void SetLayer(ISetterArgs setterArgs)
        {
            SetterArgs<Rfc2544Layer> setter = (SetterArgs<Rfc2544Layer>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.Layer = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544Layer)(setter.Value);
        }

        /// <summary>
        /// Converts the displayed result type with ConvertToERFC2544ResultType before writing it to
        /// the live instance.
        /// </summary>
        private void SetResultType(ISetterArgs setterArgs)
        {
            SetterArgs<RfcDisplayedResults> setter = (SetterArgs<RfcDisplayedResults>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.ResultType = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.ConvertToERFC2544ResultType(setter.Value);
        }

        /// <summary>
        /// Setter for the typed unit element. It writes the cast value to ResultUnit on the live
        /// instance.
        /// </summary>
        private void SetResultUnit(ISetterArgs setterArgs)
        {
            SetterArgs<Rfc2544BackToBackUnit> setter = (SetterArgs<Rfc2544BackToBackUnit>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.ResultUnit = (global::Ralsanex.Protocol.Instrument.Interop.ERFC2544BackToBackUnit)(setter.Value);
        }

        /// <summary>
        /// Sets every average threshold of the test at once, across all flows and frame sizes that
        /// the test-level call covers.
        /// </summary>
        private void SetGlobalThresholdAverage(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeAverage, setter.Value);
        }

        /// <summary>
        /// Flow index 1, passed as a short, limits the write to the row that RegisterGetter wires
        /// to the flow 2 callbacks, which is where the remote average element reads its value.
        /// </summary>
        private void SetGlobalThresholdRemoteAverage(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;
            short FlowDirection2 = 1;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.SetAllThresholdToValueOfFlow(FlowDirection2, ERFC2544ResultType.RFC2544ResultTypeAverage, setter.Value);
        }

        /// <summary>
        /// Sets every current-result threshold through the test-level instance.
        /// </summary>
        private void SetGlobalThresholdCurrent(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeCurrent, setter.Value);
        }

        /// <summary>
        /// Sets every minimum-result threshold through the test-level instance.
        /// </summary>
        private void SetGlobalThresholdMinimum(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMinimum, setter.Value);
        }

        /// <summary>
        /// Sets every maximum-result threshold through the test-level instance.
        /// </summary>
        private void SetGlobalThresholdMaximum(ISetterArgs setterArgs)
        {
            SetterArgs<double> setter = (SetterArgs<double>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.SetAllThresholdToValue(ERFC2544ResultType.RFC2544ResultTypeMaximum, setter.Value);
        }

        /// <summary>
        /// The list setters take the interop enum directly, so no conversion happens before the
        /// write.
        /// </summary>
        private void SetRFC2544BackToBackUnit(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544BackToBackUnit> setter = (SetterArgs<ERFC2544BackToBackUnit>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.Unit = setter.Value;
        }

        /// <summary>
        /// Writes the result unit chosen from the list to the live instance.
        /// </summary>
        private void SetRFC2544BackToBackResultUnit(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544BackToBackUnit> setter = (SetterArgs<ERFC2544BackToBackUnit>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.ResultUnit = setter.Value;
        }

        /// <summary>
        /// Writes the layer chosen from the list to the same Layer member that SetLayer writes.
        /// </summary>
        private void SetRFCLayer(ISetterArgs setterArgs)
        {
            SetterArgs<ERFC2544Layer> setter = (SetterArgs<ERFC2544Layer>)setterArgs;
            InterfaceLoader.RFC2544BackToBackTestThresholdInjectionInstance.Layer = setter.Value;
        }
    }
}
