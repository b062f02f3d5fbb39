/*
 * Presents a cable test's settings and per-pair results to the UI as model elements tied to
 * interop instances supplied by the interface loader. The constructor builds scalar elements and
 * per-pair arrays sized by InterfaceLoader.NumberOfPair, then lets an optional configuration
 * loader act on the finished page. OnInitialize routes writes from the editable elements to setter
 * methods and gives elements getter callbacks for value, range and display state. OnConnect
 * registers the interop instances as wrappers and fills the wiring standard list. Reads go through
 * helpers that prefer a clone from GetCloneForWrapper and fall back to the live instance, while
 * writes and the restore action go straight to the live instances.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.CableTest.Presentation
{
    /// <summary>
    /// The generic arguments bind the base page model to the cable test string loader and interface
    /// loader, which the code below reaches as StringLoader and InterfaceLoader.
    /// </summary>
    public class CableTestPageModel : InstrumentPageModel<ICableTestStringLoader, ICableTestInterfaceLoader>
    {
        /// <summary>
        /// Double view of the instrument member LengthThreshold; m_lengthThresholdFeet reads the
        /// same member and converts it to Int32, so the two elements show one stored threshold.
        /// </summary>
        private readonly Ralsanex.Protocol.Design.Presentation.DoubleModelElement m_lengthThreshold;
        private readonly Ralsanex.Protocol.Design.Presentation.Int32ModelElement m_lengthThresholdFeet;
        private readonly Ralsanex.Protocol.Design.Presentation.BoolModelElement m_passFailStatus;
        private readonly Ralsanex.Protocol.Design.Presentation.Int64ModelElement m_propDelayThreshold;
        private readonly Ralsanex.Protocol.Design.Presentation.ActionModelElement m_restoreCableTestDefaults;
        /// <summary>
        /// Unit for the length threshold; OnInitialize takes its display state from the
        /// LengthThreshold member rather than from a member of its own.
        /// </summary>
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<ThresholdUnit> m_selectedLengthUnit;
        private readonly Ralsanex.Protocol.Design.Presentation.Int64ModelElement m_skewDelayThreshold;
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<ResultStatus> m_skewDelayVerdict;
        /// <summary>
        /// Filled with the available wiring standards in OnConnect; the selected standard also
        /// decides which pin colour string each pair shows.
        /// </summary>
        private readonly Ralsanex.Protocol.Design.Presentation.ListValueModelElement<EWiringStandardsTypes> m_wireStandard;
        /// <summary>
        /// The worst-pair elements hold an EPairId read from the cable test statistic, not a
        /// measured value.
        /// </summary>
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<EPairId> m_worstLength;
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<EPairId> m_worstPropDelay;
        private readonly Ralsanex.Protocol.Design.Presentation.Int32ModelElement m_worstSkewDelay;
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<EPairId> m_worstSkewDelayPair;
        private readonly Ralsanex.Protocol.Design.Presentation.ValueModelElement<EPairId> m_worstWireMap;
        /// <summary>
        /// Per-pair arrays are indexed by (int)EPairId and sized from InterfaceLoader.NumberOfPair
        /// in InitializePairStatistics, so they stay null until the constructor has run it.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.LengthModelElement[] m_length;
        /// <summary>
        /// Distance-to-fault elements take display state from the DistanceToFault member but read
        /// their value through the same GetLengthPairN methods as m_length.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.LengthModelElement[] m_distanceToFault;
        /// <summary>
        /// The verdict and pin colour arrays are built in InitializePairThresholdStatic and read
        /// from the per-pair threshold statistic or the configuration.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.ValueModelElement<ResultStatus>[] m_lengthVerdict;
        private Ralsanex.Protocol.Design.Presentation.ValueModelElement<string>[] m_pinColor;
        private Ralsanex.Protocol.Design.Presentation.Int32ModelElement[] m_propDelay;
        private Ralsanex.Protocol.Design.Presentation.ValueModelElement<ResultStatus>[] m_propDelayVerdict;
        private Ralsanex.Protocol.Design.Presentation.ValueModelElement<EWireMapResults>[] m_wireMapValue;
        private Ralsanex.Protocol.Design.Presentation.ValueModelElement<ResultStatus>[] m_wireMapVerdict;

        /// <summary>
        /// Builds every element before any callbacks exist; callbacks are attached later in
        /// OnInitialize and instances are registered in OnConnect.
        /// </summary>
        public CableTestPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, ICableTestStringLoader stringLoader, IConfigurationLoader<CableTestPageModel, ProtocolInstrument> configurationLoader, ICableTestInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader, 500)
        {
            // Each element is created with the base class's m_cloneAccessKey; all but the
            // LengthModelElement ones also take true as their first argument.
            m_wireStandard = new ListValueModelElement<EWiringStandardsTypes>(true, m_cloneAccessKey);
            m_lengthThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_lengthThresholdFeet = new Int32ModelElement(true, m_cloneAccessKey);
            m_selectedLengthUnit = new ValueModelElement<ThresholdUnit>(true, m_cloneAccessKey);
            m_skewDelayThreshold = new Int64ModelElement(true, m_cloneAccessKey);
            m_propDelayThreshold = new Int64ModelElement(true, m_cloneAccessKey);
            m_passFailStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_restoreCableTestDefaults = new ActionModelElement(true, m_cloneAccessKey);
            m_worstLength = new ValueModelElement<EPairId>(true, m_cloneAccessKey);
            m_worstPropDelay = new ValueModelElement<EPairId>(true, m_cloneAccessKey);
            m_worstSkewDelay = new Int32ModelElement(true, m_cloneAccessKey);
            m_worstWireMap = new ValueModelElement<EPairId>(true, m_cloneAccessKey);
            m_skewDelayVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_worstSkewDelayPair = new ValueModelElement<EPairId>(true, m_cloneAccessKey);
            // These two calls come after the base constructor because their array sizes depend on
            // InterfaceLoader, which the base receives; they do not depend on each other.
            InitializePairStatistics();
            InitializePairThresholdStatic();
            // A null loader is allowed and skips configuration; otherwise it runs last so every
            // scalar and per-pair element already exists when it acts on the page.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Exposed as a string range element although it wraps an Int64 element; its value, min and
        /// max come from the PropagationDelayThreshold member once OnInitialize attaches the
        /// callbacks.
        /// </summary>
        public IRangeValueModelElement<string> PropDelayThreshold
        {
            get
            {
                return m_propDelayThreshold;
            }
        }

        /// <summary>
        /// Same shape as PropDelayThreshold, backed by the SkewDelayThreshold member of the
        /// threshold injection instance.
        /// </summary>
        public IRangeValueModelElement<string> SkewDelayThreshold
        {
            get
            {
                return m_skewDelayThreshold;
            }
        }

        /// <summary>
        /// Length threshold in its double form; LengthThresholdFeet exposes the same member in
        /// whole numbers.
        /// </summary>
        public IRangeValueModelElement<string> LengthThreshold
        {
            get
            {
                return m_lengthThreshold;
            }
        }

        /// <summary>
        /// Int32 view of LengthThreshold; OnInitialize gives it value, min and max callbacks but no
        /// display state callback.
        /// </summary>
        public IRangeValueModelElement<string> LengthThresholdFeet
        {
            get
            {
                return m_lengthThresholdFeet;
            }
        }

        /// <summary>
        /// Unit selector for the length threshold; writes go to SetLengthThresholdUnit, which
        /// converts the value to EThresholdUnit.
        /// </summary>
        public IValueModelElement<ThresholdUnit> LengthThresholdUnitTyped
        {
            get
            {
                return m_selectedLengthUnit;
            }
        }

        public IValueModelElement<EPairId> PropDelayTyped
        {
            get
            {
                return m_worstPropDelay;
            }
        }

        public IValueModelElement<EPairId> SkewDelayPairTyped
        {
            get
            {
                return m_worstSkewDelayPair;
            }
        }

        /// <summary>
        /// Name kept as spelled; returns the skew verdict element, whose value is the statistic's
        /// SkewDelayVerdict cast to ResultStatus.
        /// </summary>
        public IValueModelElement<ResultStatus> SkewDelayVedict
        {
            get
            {
                return m_skewDelayVerdict;
            }
        }

        /// <summary>
        /// Despite the Typed suffix this returns the Int32 worst skew value; the pair that produced
        /// it is exposed by SkewDelayPairTyped.
        /// </summary>
        public IRangeValueModelElement<string> SkewDelayTyped
        {
            get
            {
                return m_worstSkewDelay;
            }
        }

        public IValueModelElement<EPairId> WireMapTyped
        {
            get
            {
                return m_worstWireMap;
            }
        }

        public IValueModelElement<EPairId> LengthTyped
        {
            get
            {
                return m_worstLength;
            }
        }

        /// <summary>
        /// Exposed through the non-generic list interface; the selected value comes from
        /// GetWiringStandard and writes go to SetWiringStandard.
        /// </summary>
        public IListValueModelElement WiringStandard
        {
            get
            {
                return m_wireStandard;
            }
        }

        /// <summary>
        /// Exposes the Boolean pass/fail element through the string range interface.
        /// </summary>
        public IRangeValueModelElement<string> PassFailVerdict
        {
            get
            {
                return m_passFailStatus;
            }
        }

        /// <summary>
        /// Invoking this action calls SendActionRestoreCableTestDefaults, which resets the live
        /// configuration instance.
        /// </summary>
        public IActionModelElement RestoreDefaultsAction
        {
            get
            {
                return m_restoreCableTestDefaults;
            }
        }

        /// <summary>
        /// Returns the clone GetCloneForWrapper yields for the configuration instance, or the live
        /// instance when it yields null; the four helpers below follow the same pattern for their
        /// instances.
        /// </summary>
        private ICableTestConfiguration GetCableTestConfigurationClone()
        {
            ICableTestConfiguration result = GetCloneForWrapper<ICableTestConfiguration>(InterfaceLoader.CableTestConfigurationInstance);
            if (result != null)
                return result;
            return InterfaceLoader.CableTestConfigurationInstance;
        }

        /// <summary>
        /// The pair id selects which per-pair instance is looked up; on the fallback path
        /// InterfaceLoader is asked for that instance a second time.
        /// </summary>
        private ICableTestPairStatistic GetCableTestPairStatisticClone(EPairId pairId)
        {
            ICableTestPairStatistic result = GetCloneForWrapper<ICableTestPairStatistic>(InterfaceLoader.GetCableTestPairStatisticInstance(pairId));
            if (result != null)
                return result;
            return InterfaceLoader.GetCableTestPairStatisticInstance(pairId);
        }

        private ICableTestPairThresholdStatistic GetCableTestPairThresholdStatisticClone(EPairId pairId)
        {
            ICableTestPairThresholdStatistic result = GetCloneForWrapper<ICableTestPairThresholdStatistic>(InterfaceLoader.GetCableTestPairThresholdStatisticInstance(pairId));
            if (result != null)
                return result;
            return InterfaceLoader.GetCableTestPairThresholdStatisticInstance(pairId);
        }

        private ICableTestStatistic GetCableTestStatisticClone()
        {
            ICableTestStatistic result = GetCloneForWrapper<ICableTestStatistic>(InterfaceLoader.CableTestStatisticInstance);
            if (result != null)
                return result;
            return InterfaceLoader.CableTestStatisticInstance;
        }

        private ICableTestThresholdInjection GetCableTestThresholdInjectionClone()
        {
            ICableTestThresholdInjection result = GetCloneForWrapper<ICableTestThresholdInjection>(InterfaceLoader.CableTestThresholdInjectionInstance);
            if (result != null)
                return result;
            return InterfaceLoader.CableTestThresholdInjectionInstance;
        }

        /// <summary>
        /// Allocates the four result arrays with one slot per pair; with NumberOfPair of 4 the
        /// indexes are 0 to 3, matching the fixed indexes OnInitialize wires, and any slot beyond 3
        /// gets no callbacks.
        /// </summary>
        private void InitializePairStatistics()
        {
            m_propDelay = new Int32ModelElement[InterfaceLoader.NumberOfPair];
            m_wireMapValue = new ValueModelElement<EWireMapResults>[InterfaceLoader.NumberOfPair];
            m_length = new LengthModelElement[InterfaceLoader.NumberOfPair];
            m_distanceToFault = new LengthModelElement[InterfaceLoader.NumberOfPair];
            for (int i = 0; i < InterfaceLoader.NumberOfPair; i++)
            {
                // Result elements are filled eagerly so the getters below never hand out a null
                // slot for an index inside the array.
                m_propDelay[i] = new Int32ModelElement(true, m_cloneAccessKey);
                m_wireMapValue[i] = new ValueModelElement<EWireMapResults>(true, m_cloneAccessKey);
                m_length[i] = new LengthModelElement(m_cloneAccessKey);
                m_distanceToFault[i] = new LengthModelElement(m_cloneAccessKey);
            }
        }

        /// <summary>
        /// Builds the verdict and pin colour arrays the same way, again sized by NumberOfPair.
        /// </summary>
        private void InitializePairThresholdStatic()
        {
            m_wireMapVerdict = new ValueModelElement<ResultStatus>[InterfaceLoader.NumberOfPair];
            m_lengthVerdict = new ValueModelElement<ResultStatus>[InterfaceLoader.NumberOfPair];
            m_propDelayVerdict = new ValueModelElement<ResultStatus>[InterfaceLoader.NumberOfPair];
            m_pinColor = new ValueModelElement<string>[InterfaceLoader.NumberOfPair];
            for (int i = 0; i < InterfaceLoader.NumberOfPair; i++)
            {
                m_wireMapVerdict[i] = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
                m_pinColor[i] = new ValueModelElement<string>(true, m_cloneAccessKey);
                m_lengthVerdict[i] = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
                m_propDelayVerdict[i] = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            }
        }

        /// <summary>
        /// The pair id is cast to int and used as the array index, so it must lie in 0 to
        /// NumberOfPair - 1, otherwise the lookup throws IndexOutOfRangeException; the getters
        /// below share this rule.
        /// </summary>
        public IRangeValueModelElement<string> GetPairPropagationDelayModelElement(EPairId pairId)
        {
            return m_propDelay[(int) pairId];
        }

        public ILengthModelElement GetPairLengthModelElement(EPairId pairId)
        {
            return m_length[(int) pairId];
        }

        /// <summary>
        /// The returned element shows DistanceToFault display state but its value comes from the
        /// pair's Length reading, as wired in OnInitialize.
        /// </summary>
        public ILengthModelElement GetPairDistanceToFaultModelElement(EPairId pairId)
        {
            return m_distanceToFault[(int) pairId];
        }

        public IValueModelElement<EWireMapResults> GetPairWireMapModelElement(EPairId pairId)
        {
            return m_wireMapValue[(int) pairId];
        }

        public IValueModelElement<ResultStatus> GetPairWireMapVerdictModelElementTyped(EPairId pairId)
        {
            return m_wireMapVerdict[(int) pairId];
        }

        public IValueModelElement<ResultStatus> GetPairLengthVerdictModelElementTyped(EPairId pairId)
        {
            return m_lengthVerdict[(int) pairId];
        }

        public IValueModelElement<ResultStatus> GetPairPropDelayVerdictModelElementTyped(EPairId pairId)
        {
            return m_propDelayVerdict[(int) pairId];
        }

        /// <summary>
        /// The colour string is rebuilt on each read from the current wiring standard, so it
        /// follows a change of standard without extra wiring.
        /// </summary>
        public IValueModelElement<string> GetPinColorModelElement(EPairId pairId)
        {
            return m_pinColor[(int) pairId];
        }

        /// <summary>
        /// Reads the available standards from the configuration and lets FillFromList turn each
        /// into an item via StringLoader.GetWiringStandardItem; OnConnect calls it after
        /// registering the wrappers.
        /// </summary>
        private void GetCableTestWiringListItems()
        {
            ICableTestConfiguration _configuration = GetCableTestConfigurationClone();
            m_wireStandard.FillFromList(_configuration.GetAvailableWiringStandardList(), StringLoader.GetWiringStandardItem);
        }

        /// <summary>
        /// Base strings load first; labels are set only on scalar elements here, so
        /// m_lengthThresholdFeet, the worst skew pair, the skew verdict and all per-pair elements
        /// get no label in this method.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_lengthThreshold.SetLabel(StringLoader.LengthThreshold);
            m_propDelayThreshold.SetLabel(StringLoader.PropDelayThreshold);
            m_skewDelayThreshold.SetLabel(StringLoader.DelaySkewThreshold);
            m_passFailStatus.SetLabel(StringLoader.PassFailStatusType);
            m_wireStandard.SetLabel(StringLoader.WiringStd);
            m_selectedLengthUnit.SetLabel(StringLoader.LengthUnit);
            m_restoreCableTestDefaults.SetLabel(StringLoader.RestoreThresholdDefaults);
            m_worstLength.SetLabel(StringLoader.Length);
            m_worstPropDelay.SetLabel(StringLoader.PropDelay);
            m_worstSkewDelay.SetLabel(StringLoader.DelaySkew);
            m_worstWireMap.SetLabel(StringLoader.Wiremap);
        }

        /// <summary>
        /// Calls the base first, then pairs each editable element with its setter and attaches the
        /// read callbacks that pull values, limits and display state from the instrument.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Writes from the editable elements go to the live interop instances through these
            // setters; both length threshold elements share SetLengthThresholdValue.
            RegisterModelElement(m_propDelayThreshold, SetPropDelayThreshold);
            RegisterModelElement(m_skewDelayThreshold, SetSkewDelayThreshold);
            RegisterModelElement(m_lengthThreshold, SetLengthThresholdValue);
            RegisterModelElement(m_lengthThresholdFeet, SetLengthThresholdValue);
            RegisterModelElement(m_selectedLengthUnit, SetLengthThresholdUnit);
            RegisterModelElement(m_wireStandard, SetWiringStandard);
            RegisterModelElement(m_restoreCableTestDefaults, SendActionRestoreCableTestDefaults);
            // Each threshold element gets display state, value, max and min from the same named
            // member, so the UI range always matches what the instrument reports.
            m_propDelayThreshold.DisplayStateCallback = GetPropDelayThresholdDisplayState;
            m_propDelayThreshold.ValueGetterCallback = GetPropDelayThreshold;
            m_propDelayThreshold.MaxGetterCallback = GetPropDelayThresholdMax;
            m_propDelayThreshold.MinGetterCallback = GetPropDelayThresholdMin;
            m_skewDelayThreshold.DisplayStateCallback = GetSkewDelayThresholdDisplayState;
            m_skewDelayThreshold.ValueGetterCallback = GetSkewDelayThreshold;
            m_skewDelayThreshold.MaxGetterCallback = GetSkewDelayThresholdMax;
            m_skewDelayThreshold.MinGetterCallback = GetSkewDelayThresholdMin;
            m_lengthThreshold.DisplayStateCallback = GetLengthThresholdDisplayState;
            m_lengthThreshold.ValueGetterCallback = GetLengthThreshold;
            m_lengthThreshold.MaxGetterCallback = GetLengthThresholdMax;
            m_lengthThreshold.MinGetterCallback = GetLengthThresholdMin;
            // The feet element reuses the LengthThreshold member for value and limits, converted
            // to Int32, and is given no display state callback.
            m_lengthThresholdFeet.ValueGetterCallback = GetLengthThresholdFeet;
            m_lengthThresholdFeet.MaxGetterCallback = GetLengthThresholFeetdMax;
            m_lengthThresholdFeet.MinGetterCallback = GetLengthThresholdFeetMin;
            m_wireStandard.DisplayStateCallback = GetWiringStandardDisplayState;
            m_wireStandard.SelectedValueGetterCallback = GetWiringStandard;
            // The unit element shares the LengthThreshold display state, so it is shown or hidden
            // together with the threshold.
            m_selectedLengthUnit.DisplayStateCallback = GetLengthUnitDisplayState;
            m_selectedLengthUnit.ValueGetterCallback = GetLengthUnit;
            // Indexes 0 to 3 are wired one by one, so the arrays must hold at least four entries;
            // a NumberOfPair below four throws IndexOutOfRangeException here.
            m_propDelay[0].DisplayStateCallback = GetPropagationDelayPair1DisplayState;
            m_propDelay[0].ValueGetterCallback = GetPropagationDelayPair1;
            m_propDelay[1].DisplayStateCallback = GetPropagationDelayPair2DisplayState;
            m_propDelay[1].ValueGetterCallback = GetPropagationDelayPair2;
            m_propDelay[2].DisplayStateCallback = GetPropagationDelayPair3DisplayState;
            m_propDelay[2].ValueGetterCallback = GetPropagationDelayPair3;
            m_propDelay[3].DisplayStateCallback = GetPropagationDelayPair4DisplayState;
            m_propDelay[3].ValueGetterCallback = GetPropagationDelayPair4;
            m_wireMapValue[0].DisplayStateCallback = GetWireMapPair1DisplayState;
            m_wireMapValue[0].ValueGetterCallback = GetWireMapValuePair1;
            m_wireMapValue[1].DisplayStateCallback = GetWireMapPair2DisplayState;
            m_wireMapValue[1].ValueGetterCallback = GetWireMapValuePair2;
            m_wireMapValue[2].DisplayStateCallback = GetWireMapPair3DisplayState;
            m_wireMapValue[2].ValueGetterCallback = GetWireMapValuePair3;
            m_wireMapValue[3].DisplayStateCallback = GetWireMapPair4DisplayState;
            m_wireMapValue[3].ValueGetterCallback = GetWireMapValuePair4;
            m_length[0].DisplayStateCallback = GetLengthPair1DisplayState;
            m_length[0].ValueGetterCallback = GetLengthPair1;
            m_length[1].DisplayStateCallback = GetLengthPair2DisplayState;
            m_length[1].ValueGetterCallback = GetLengthPair2;
            m_length[2].DisplayStateCallback = GetLengthPair3DisplayState;
            m_length[2].ValueGetterCallback = GetLengthPair3;
            m_length[3].DisplayStateCallback = GetLengthPair4DisplayState;
            m_length[3].ValueGetterCallback = GetLengthPair4;
            // Distance to fault takes its display state from its own member but its value from
            // GetLengthPairN, the same readers used for m_length.
            m_distanceToFault[0].DisplayStateCallback = GetDistanceToFaultPair1DisplayState;
            m_distanceToFault[0].ValueGetterCallback = GetLengthPair1;
            m_distanceToFault[1].DisplayStateCallback = GetDistanceToFaultPair2DisplayState;
            m_distanceToFault[1].ValueGetterCallback = GetLengthPair2;
            m_distanceToFault[2].DisplayStateCallback = GetDistanceToFaultPair3DisplayState;
            m_distanceToFault[2].ValueGetterCallback = GetLengthPair3;
            m_distanceToFault[3].DisplayStateCallback = GetDistanceToFaultPair4DisplayState;
            m_distanceToFault[3].ValueGetterCallback = GetLengthPair4;
            // Every pin colour element borrows the wiring standard's display state, since the
            // colour only has meaning under a selected standard.
            m_pinColor[0].DisplayStateCallback = GetWiringStandardDisplayState;
            m_pinColor[0].ValueGetterCallback = GetPinColorPair1;
            m_pinColor[1].DisplayStateCallback = GetWiringStandardDisplayState;
            m_pinColor[1].ValueGetterCallback = GetPinColorPair2;
            m_pinColor[2].DisplayStateCallback = GetWiringStandardDisplayState;
            m_pinColor[2].ValueGetterCallback = GetPinColorPair3;
            m_pinColor[3].DisplayStateCallback = GetWiringStandardDisplayState;
            m_pinColor[3].ValueGetterCallback = GetPinColorPair4;
            // Each wire map verdict shares the display state of the same pair's wire map value,
            // while the verdict itself comes from the threshold statistic.
            m_wireMapVerdict[0].DisplayStateCallback = GetWireMapPair1DisplayState;
            m_wireMapVerdict[0].ValueGetterCallback = GetThresholdWireMapVerdictPair1;
            m_wireMapVerdict[1].DisplayStateCallback = GetWireMapPair2DisplayState;
            m_wireMapVerdict[1].ValueGetterCallback = GetThresholdWireMapVerdictPair2;
            m_wireMapVerdict[2].DisplayStateCallback = GetWireMapPair3DisplayState;
            m_wireMapVerdict[2].ValueGetterCallback = GetThresholdWireMapVerdictPair3;
            m_wireMapVerdict[3].DisplayStateCallback = GetWireMapPair4DisplayState;
            m_wireMapVerdict[3].ValueGetterCallback = GetThresholdWireMapVerdictPair4;
            // Length and propagation delay verdicts take display state from the threshold
            // statistic members of the same name as the threshold they check.
            m_lengthVerdict[0].DisplayStateCallback = GetThresholdLengthPair1DisplayState;
            m_lengthVerdict[0].ValueGetterCallback = GetThresholdLengthVerdictPair1;
            m_lengthVerdict[1].DisplayStateCallback = GetThresholdLengthPair2DisplayState;
            m_lengthVerdict[1].ValueGetterCallback = GetThresholdLengthVerdictPair2;
            m_lengthVerdict[2].DisplayStateCallback = GetThresholdLengthPair3DisplayState;
            m_lengthVerdict[2].ValueGetterCallback = GetThresholdLengthVerdictPair3;
            m_lengthVerdict[3].DisplayStateCallback = GetThresholdLengthPair4DisplayState;
            m_lengthVerdict[3].ValueGetterCallback = GetThresholdLengthVerdictPair4;
            m_propDelayVerdict[0].DisplayStateCallback = GetThresholdPropagationDelayPair1DisplayState;
            m_propDelayVerdict[0].ValueGetterCallback = GetThresholdPropagationDelayVerdictPair1;
            m_propDelayVerdict[1].DisplayStateCallback = GetThresholdPropagationDelayPair2DisplayState;
            m_propDelayVerdict[1].ValueGetterCallback = GetThresholdPropagationDelayVerdictPair2;
            m_propDelayVerdict[2].DisplayStateCallback = GetThresholdPropagationDelayPair3DisplayState;
            m_propDelayVerdict[2].ValueGetterCallback = GetThresholdPropagationDelayVerdictPair3;
            m_propDelayVerdict[3].DisplayStateCallback = GetThresholdPropagationDelayPair4DisplayState;
            m_propDelayVerdict[3].ValueGetterCallback = GetThresholdPropagationDelayVerdictPair4;
            // Worst-pair and skew elements read the cable-wide statistic instance rather than any
            // per-pair instance.
            m_worstLength.DisplayStateCallback = GetWorstLengthPairDisplayState;
            m_worstLength.ValueGetterCallback = GetWorstLengthPair;
            m_worstPropDelay.DisplayStateCallback = GetWorstPropDelayPairDisplayState;
            m_worstPropDelay.ValueGetterCallback = GetWorstPropDelayPair;
            m_worstSkewDelay.DisplayStateCallback = GetSkewDelayDisplayState;
            m_worstSkewDelay.ValueGetterCallback = GetSkewDelay;
            m_worstSkewDelayPair.DisplayStateCallback = GetSkewDelayPairDisplayState;
            m_worstSkewDelayPair.ValueGetterCallback = GetSkewDelayPair;
            m_skewDelayVerdict.DisplayStateCallback = GetSkewDelayVerdictDisplayState;
            m_skewDelayVerdict.ValueGetterCallback = GetSkewDelayVerdict;
            m_worstWireMap.DisplayStateCallback = GetWorstWireMapPairDisplayState;
            m_worstWireMap.ValueGetterCallback = GetWorstWireMapPair;
        }

        /// <summary>
        /// Registers the cable-wide instances and then every pair's two instances with the base
        /// class; these are the instances the clone helpers pass to GetCloneForWrapper.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.CableTestConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.CableTestStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.CableTestThresholdInjectionInstance);
            // Casts the loop index to EPairId, so pair ids are assumed to run from 0 to
            // NumberOfPair - 1 with no gaps.
            for (int i = 0; i < InterfaceLoader.NumberOfPair; i++)
            {
                RegisterWrapperInstance(InterfaceLoader.GetCableTestPairStatisticInstance((EPairId) i));
                RegisterWrapperInstance(InterfaceLoader.GetCableTestPairThresholdStatisticInstance((EPairId) i));
            }
            // The wiring list is filled only after registration, so its read through
            // GetCableTestConfigurationClone sees the registered instance.
            GetCableTestWiringListItems();
        }

        /// <summary>
        /// Feeds the selected value of the wiring standard list; SetWiringStandard writes the other
        /// way.
        /// </summary>
        private EWiringStandardsTypes GetWiringStandard()
        {
            return GetCableTestConfigurationClone().WiringStandard;
        }

        /// <summary>
        /// The threshold comes back as an object keyed by member name and is converted with
        /// Convert.ToInt64, which returns 0 for null and rounds a fractional value to nearest with
        /// ties to even, for example 2.5 gives 2.
        /// </summary>
        private long GetPropDelayThreshold()
        {
            object thresholdValue = GetCableTestThresholdInjectionClone().GetThresholdValue("PropagationDelayThreshold");
            return Convert.ToInt64(thresholdValue);
        }

        private long GetSkewDelayThreshold()
        {
            object thresholdValue = GetCableTestThresholdInjectionClone().GetThresholdValue("SkewDelayThreshold");
            return Convert.ToInt64(thresholdValue);
        }

        /// <summary>
        /// Unlike the feet variant, this returns the LengthThreshold value without any conversion
        /// step.
        /// </summary>
        private double GetLengthThreshold()
        {
            return GetCableTestThresholdInjectionClone().GetThresholdValue("LengthThreshold");
        }

        /// <summary>
        /// Convert.ToInt32 rounds a fractional threshold to nearest with ties to even, so 30.5
        /// shows as 30 and 31.5 as 32 in the feet element.
        /// </summary>
        private int GetLengthThresholdFeet()
        {
            object thresholdValue = GetCableTestThresholdInjectionClone().GetThresholdValue("LengthThreshold");
            return Convert.ToInt32(thresholdValue);
        }

        /// <summary>
        /// Min and max limits are fetched by the same member names as the values, converted to
        /// Int64 for the delay thresholds.
        /// </summary>
        private long GetPropDelayThresholdMin()
        {
            object minValue = GetCableTestThresholdInjectionClone().GetMemberMinValue("PropagationDelayThreshold");
            return Convert.ToInt64(minValue);
        }

        private long GetPropDelayThresholdMax()
        {
            object maxValue = GetCableTestThresholdInjectionClone().GetMemberMaxValue("PropagationDelayThreshold");
            return Convert.ToInt64(maxValue);
        }

        private long GetSkewDelayThresholdMin()
        {
            object minValue = GetCableTestThresholdInjectionClone().GetMemberMinValue("SkewDelayThreshold");
            return Convert.ToInt64(minValue);
        }

        private long GetSkewDelayThresholdMax()
        {
            object maxValue = GetCableTestThresholdInjectionClone().GetMemberMaxValue("SkewDelayThreshold");
            return Convert.ToInt64(maxValue);
        }

        /// <summary>
        /// Length limits are cast straight to double instead of going through Convert as the other
        /// limits do.
        /// </summary>
        private double GetLengthThresholdMin()
        {
            return (double) GetCableTestThresholdInjectionClone().GetMemberMinValue("LengthThreshold");
        }

        private double GetLengthThresholdMax()
        {
            return (double) GetCableTestThresholdInjectionClone().GetMemberMaxValue("LengthThreshold");
        }

        /// <summary>
        /// Feet limits are derived from the LengthThreshold limits by Convert.ToInt32, with the
        /// same rounding as the value.
        /// </summary>
        private int GetLengthThresholdFeetMin()
        {
            object minValue = GetCableTestThresholdInjectionClone().GetMemberMinValue("LengthThreshold");
            return Convert.ToInt32(minValue);
        }

        private int GetLengthThresholFeetdMax()
        {
            object maxValue = GetCableTestThresholdInjectionClone().GetMemberMaxValue("LengthThreshold");
            return Convert.ToInt32(maxValue);
        }

        /// <summary>
        /// GetMemberState's result is cast to DisplayState, so the numeric state values the
        /// instrument reports must line up with the DisplayState members; every display state
        /// getter below relies on this.
        /// </summary>
        private DisplayState GetPropDelayThresholdDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestThresholdInjectionClone().GetMemberState("PropagationDelayThreshold"));
            return displayState;
        }

        private DisplayState GetSkewDelayThresholdDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestThresholdInjectionClone().GetMemberState("SkewDelayThreshold"));
            return displayState;
        }

        private DisplayState GetLengthThresholdDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestThresholdInjectionClone().GetMemberState("LengthThreshold"));
            return displayState;
        }

        /// <summary>
        /// Also used as the display state of all four pin colour elements.
        /// </summary>
        private DisplayState GetWiringStandardDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestConfigurationClone().GetMemberState("WiringStandard"));
            return displayState;
        }

        /// <summary>
        /// Reads the LengthThreshold member's state, so the unit element follows the visibility of
        /// the threshold it qualifies.
        /// </summary>
        private DisplayState GetLengthUnitDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestThresholdInjectionClone().GetMemberState("LengthThreshold"));
            return displayState;
        }

        /// <summary>
        /// The worst-pair getters return an EPairId from the cable-wide statistic; the UI maps it
        /// to a pair.
        /// </summary>
        private EPairId GetWorstLengthPair()
        {
            return GetCableTestStatisticClone().WorstLengthPair;
        }

        private EPairId GetWorstPropDelayPair()
        {
            return GetCableTestStatisticClone().WorstPropDelayPair;
        }

        private EPairId GetSkewDelayPair()
        {
            return GetCableTestStatisticClone().SkewDelayPair;
        }

        /// <summary>
        /// Worst skew value across pairs, as an Int32; the pair it belongs to comes from
        /// GetSkewDelayPair.
        /// </summary>
        private int GetSkewDelay()
        {
            return GetCableTestStatisticClone().SkewDelay;
        }

        /// <summary>
        /// The statistic's verdict is cast to the UI ResultStatus, so the two enums' numeric values
        /// must correspond; the threshold verdict getters below depend on the same match.
        /// </summary>
        private ResultStatus GetSkewDelayVerdict()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestStatisticClone().SkewDelayVerdict);
        }

        private EPairId GetWorstWireMapPair()
        {
            return GetCableTestStatisticClone().WorstWireMapPair;
        }

        private DisplayState GetWorstLengthPairDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("WorstLengthPair"));
            return displayState;
        }

        private DisplayState GetWorstPropDelayPairDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("WorstPropDelayPair"));
            return displayState;
        }

        private DisplayState GetWorstWireMapPairDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("WorstWireMapPair"));
            return displayState;
        }

        private DisplayState GetSkewDelayDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("SkewDelay"));
            return displayState;
        }

        private DisplayState GetSkewDelayPairDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("SkewDelayPair"));
            return displayState;
        }

        private DisplayState GetSkewDelayVerdictDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetCableTestStatisticClone().GetMemberState("SkewDelayVerdict"));
            return displayState;
        }

        /// <summary>
        /// Pair getters are hard-coded to pair ids 0 to 3 to match the fixed indexes OnInitialize
        /// wires.
        /// </summary>
        private EWireMapResults GetWireMapValuePair1()
        {
            return GetCableTestPairStatisticClone((EPairId)0).WireMapValue;
        }

        private EWireMapResults GetWireMapValuePair2()
        {
            return GetCableTestPairStatisticClone((EPairId)1).WireMapValue;
        }

        private EWireMapResults GetWireMapValuePair3()
        {
            return GetCableTestPairStatisticClone((EPairId)2).WireMapValue;
        }

        private EWireMapResults GetWireMapValuePair4()
        {
            return GetCableTestPairStatisticClone((EPairId)3).WireMapValue;
        }

        /// <summary>
        /// Display state is read from the WireMapValue member of the same pair instance that
        /// provides the value.
        /// </summary>
        private DisplayState GetWireMapPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)0).GetMemberState("WireMapValue"));
        }

        private DisplayState GetWireMapPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)1).GetMemberState("WireMapValue"));
        }

        private DisplayState GetWireMapPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)2).GetMemberState("WireMapValue"));
        }

        private DisplayState GetWireMapPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)3).GetMemberState("WireMapValue"));
        }

        /// <summary>
        /// These length readers also supply the value of the distance-to-fault elements for the
        /// same pair.
        /// </summary>
        private ComLength GetLengthPair1()
        {
            return GetCableTestPairStatisticClone((EPairId)0).Length;
        }

        private ComLength GetLengthPair2()
        {
            return GetCableTestPairStatisticClone((EPairId)1).Length;
        }

        private ComLength GetLengthPair3()
        {
            return GetCableTestPairStatisticClone((EPairId)2).Length;
        }

        private ComLength GetLengthPair4()
        {
            return GetCableTestPairStatisticClone((EPairId)3).Length;
        }

        private DisplayState GetLengthPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)0).GetMemberState("Length"));
        }

        private DisplayState GetLengthPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)1).GetMemberState("Length"));
        }

        private DisplayState GetLengthPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)2).GetMemberState("Length"));
        }

        private DisplayState GetLengthPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)3).GetMemberState("Length"));
        }

        /// <summary>
        /// Distance-to-fault state comes from the pair statistic's DistanceToFault member, while
        /// its value comes from GetLengthPairN.
        /// </summary>
        private DisplayState GetDistanceToFaultPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)0).GetMemberState("DistanceToFault"));
        }

        private DisplayState GetDistanceToFaultPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)1).GetMemberState("DistanceToFault"));
        }

        private DisplayState GetDistanceToFaultPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)2).GetMemberState("DistanceToFault"));
        }

        private DisplayState GetDistanceToFaultPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)3).GetMemberState("DistanceToFault"));
        }

        /// <summary>
        /// Reads the unit stored for LengthThreshold and casts it to ThresholdUnit;
        /// SetLengthThresholdUnit casts back to EThresholdUnit, so the two enums must share numeric
        /// values.
        /// </summary>
        private ThresholdUnit GetLengthUnit()
        {
            return (global::Ralsanex.Protocol.CableTest.Presentation.ThresholdUnit)(GetCableTestThresholdInjectionClone().GetThresholdUnit("LengthThreshold"));
        }

        /// <summary>
        /// Propagation delay per pair as an Int32, read from the pair's statistic clone.
        /// </summary>
        private int GetPropagationDelayPair1()
        {
            return GetCableTestPairStatisticClone((EPairId)0).PropagationDelay;
        }

        private int GetPropagationDelayPair2()
        {
            return GetCableTestPairStatisticClone((EPairId)1).PropagationDelay;
        }

        private int GetPropagationDelayPair3()
        {
            return GetCableTestPairStatisticClone((EPairId)2).PropagationDelay;
        }

        private int GetPropagationDelayPair4()
        {
            return GetCableTestPairStatisticClone((EPairId)3).PropagationDelay;
        }

        private DisplayState GetPropagationDelayPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)0).GetMemberState("PropagationDelay"));
        }

        private DisplayState GetPropagationDelayPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)1).GetMemberState("PropagationDelay"));
        }

        private DisplayState GetPropagationDelayPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)2).GetMemberState("PropagationDelay"));
        }

        private DisplayState GetPropagationDelayPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairStatisticClone((EPairId)3).GetMemberState("PropagationDelay"));
        }

        /// <summary>
        /// Verdicts ask the pair's threshold statistic whether the named threshold was crossed and
        /// cast the indication to ResultStatus.
        /// </summary>
        private ResultStatus GetThresholdPropagationDelayVerdictPair1()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId) 0).GetThresholdCrossingIndication(
                "PropagationDelayThreshold"));
        }

        private ResultStatus GetThresholdPropagationDelayVerdictPair2()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)1).GetThresholdCrossingIndication(
                "PropagationDelayThreshold"));
        }

        private ResultStatus GetThresholdPropagationDelayVerdictPair3()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)2).GetThresholdCrossingIndication(
                "PropagationDelayThreshold"));
        }

        private ResultStatus GetThresholdPropagationDelayVerdictPair4()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)3).GetThresholdCrossingIndication(
                "PropagationDelayThreshold"));
        }

        /// <summary>
        /// Propagation delay verdict visibility follows the threshold statistic's
        /// PropagationDelayThreshold member for that pair.
        /// </summary>
        private DisplayState GetThresholdPropagationDelayPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId) 0).GetMemberState("PropagationDelayThreshold"));
        }

        private DisplayState GetThresholdPropagationDelayPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId)1).GetMemberState("PropagationDelayThreshold"));
        }

        private DisplayState GetThresholdPropagationDelayPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId)2).GetMemberState("PropagationDelayThreshold"));
        }

        private DisplayState GetThresholdPropagationDelayPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId)3).GetMemberState("PropagationDelayThreshold"));
        }

        /// <summary>
        /// The wire map verdict checks WireMapValueThreshold, a name used only by the per-pair
        /// threshold statistic, not by the threshold injection instance.
        /// </summary>
        private ResultStatus GetThresholdWireMapVerdictPair1()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId) 0).GetThresholdCrossingIndication(
                "WireMapValueThreshold"));
        }

        private ResultStatus GetThresholdWireMapVerdictPair2()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)1).GetThresholdCrossingIndication(
                "WireMapValueThreshold"));
        }

        private ResultStatus GetThresholdWireMapVerdictPair3()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)2).GetThresholdCrossingIndication(
                "WireMapValueThreshold"));
        }

        private ResultStatus GetThresholdWireMapVerdictPair4()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)3).GetThresholdCrossingIndication(
                "WireMapValueThreshold"));
        }

        /// <summary>
        /// The length verdict checks the same LengthThreshold name that the injection instance uses
        /// for the editable threshold.
        /// </summary>
        private ResultStatus GetThresholdLengthVerdictPair1()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId) 0).GetThresholdCrossingIndication(
                "LengthThreshold"));
        }

        private ResultStatus GetThresholdLengthVerdictPair2()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)1).GetThresholdCrossingIndication(
                "LengthThreshold"));
        }

        private ResultStatus GetThresholdLengthVerdictPair3()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)2).GetThresholdCrossingIndication("LengthThreshold"));
        }

        private ResultStatus GetThresholdLengthVerdictPair4()
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetCableTestPairThresholdStatisticClone((EPairId)3).GetThresholdCrossingIndication("LengthThreshold"));
        }

        /// <summary>
        /// Length verdict visibility follows the threshold statistic's LengthThreshold member for
        /// that pair.
        /// </summary>
        private DisplayState GetThresholdLengthPair1DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId) 0).GetMemberState("LengthThreshold"));
        }

        private DisplayState GetThresholdLengthPair2DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId) 1).GetMemberState("LengthThreshold"));
        }

        private DisplayState GetThresholdLengthPair3DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId) 2).GetMemberState("LengthThreshold"));
        }

        private DisplayState GetThresholdLengthPair4DisplayState()
        {
            return (DisplayState)(GetCableTestPairThresholdStatisticClone((EPairId) 3).GetMemberState("LengthThreshold"));
        }

        /// <summary>
        /// Picks a pair colour from the current wiring standard; for pair 1 both T568A and T568B
        /// and the default give Pin45colorWBLBL.
        /// </summary>
        private string GetPinColorPair1()
        {
            // Default used when the standard is neither T568A nor T568B.
            PinsColor pinColor = PinsColor.Pin45colorWBLBL;
            if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568A)
            {
                pinColor = PinsColor.Pin45colorWBLBL;
            }
            else if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568B)
            {
                pinColor = PinsColor.Pin45colorWBLBL;
            }
            // StringLoader turns the chosen PinsColor into the displayed text.
            return StringLoader.GetPairColor(pinColor);
        }

        /// <summary>
        /// Pair 2 differs between standards: T568A gives Pin36colorWOO, T568B gives Pin12colorWOO,
        /// anything else keeps Pin45colorWBLBL.
        /// </summary>
        private string GetPinColorPair2()
        {
            PinsColor pinColor = PinsColor.Pin45colorWBLBL;
            // The configuration clone is fetched again for each comparison, so the two checks read
            // the standard separately.
            if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568A)
            {
                pinColor = PinsColor.Pin36colorWOO;
            }
            else if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568B)
            {
                pinColor = PinsColor.Pin12colorWOO;
            }
            return StringLoader.GetPairColor(pinColor);
        }

        /// <summary>
        /// Pair 3 mirrors pair 2: T568A gives Pin12colorWGG, T568B gives Pin36colorWGG, anything
        /// else keeps Pin45colorWBLBL.
        /// </summary>
        private string GetPinColorPair3()
        {
            PinsColor pinColor = PinsColor.Pin45colorWBLBL;
            if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568A)
            {
                pinColor = PinsColor.Pin12colorWGG;
            }
            else if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568B)
            {
                pinColor = PinsColor.Pin36colorWGG;
            }
            return StringLoader.GetPairColor(pinColor);
        }

        /// <summary>
        /// Pair 4 gives Pin78colorWBRBR under both T568A and T568B and Pin45colorWBLBL otherwise.
        /// </summary>
        private string GetPinColorPair4()
        {
            PinsColor pinColor = PinsColor.Pin45colorWBLBL;
            if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568A)
            {
                pinColor = PinsColor.Pin78colorWBRBR;
            }
            else if (GetCableTestConfigurationClone().WiringStandard == EWiringStandardsTypes.WiringStandardT568B)
            {
                pinColor = PinsColor.Pin78colorWBRBR;
            }
            return StringLoader.GetPairColor(pinColor);
        }

        /// <summary>
        /// Ignores its arguments and resets the live configuration instance, not the clone used for
        /// reads.
        /// </summary>
        private void SendActionRestoreCableTestDefaults(ISetterArgs setterArgs)
        {
            InterfaceLoader.CableTestConfigurationInstance.ResetConfiguration();
        }

        /// <summary>
        /// The base hands a general ISetterArgs, which is cast to the typed form matching the
        /// element; a different runtime type would throw InvalidCastException.
        /// </summary>
        private void SetPropDelayThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<long> args = (SetterArgs<long>)setterArgs;
            // Writes go to the live threshold injection instance under the same member name the
            // getters read.
            InterfaceLoader.CableTestThresholdInjectionInstance.SetThresholdValue("PropagationDelayThreshold", args.Value);
        }

        private void SetSkewDelayThreshold(ISetterArgs setterArgs)
        {
            SetterArgs<long> args = (SetterArgs<long>)setterArgs;
            InterfaceLoader.CableTestThresholdInjectionInstance.SetThresholdValue("SkewDelayThreshold", args.Value);
        }

        /// <summary>
        /// Registered for both length threshold elements; it writes the value as a double to
        /// LengthThreshold.
        /// </summary>
        private void SetLengthThresholdValue(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.CableTestThresholdInjectionInstance.SetThresholdValue("LengthThreshold", args.Value);
        }

        /// <summary>
        /// Setting the standard on the live configuration changes what the pin colour getters
        /// return on their next read.
        /// </summary>
        private void SetWiringStandard(ISetterArgs setterArgs)
        {
            SetterArgs<EWiringStandardsTypes> args = (SetterArgs<EWiringStandardsTypes>)setterArgs;
            InterfaceLoader.CableTestConfigurationInstance.WiringStandard = args.Value;
        }

        /// <summary>
        /// Converts the UI ThresholdUnit to the interop EThresholdUnit by numeric cast before
        /// storing it for LengthThreshold.
        /// </summary>
        private void SetLengthThresholdUnit(ISetterArgs setterArgs)
        {
            SetterArgs<ThresholdUnit> args = (SetterArgs<ThresholdUnit>)setterArgs;
            InterfaceLoader.CableTestThresholdInjectionInstance.SetThresholdUnit("LengthThreshold", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(args.Value));
        }
    }
}
