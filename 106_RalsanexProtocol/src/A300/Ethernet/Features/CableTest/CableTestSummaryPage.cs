/*
 * Displays cable test results on a Windows Forms page. It has a cable section for one pair chosen
 * by the model, a table with fixed rows for four pairs, an overall test status and an expert-mode
 * verdict. OnInitializeView fetches three page models and requests each with a filter method
 * listing the interop objects it should supply. It then reads the length unit setting once and
 * fills every control. Once RegisterForEvents subscribes, each model's ModelChanged event
 * refreshes only the controls that model feeds, through an update/set method pair. Dispose
 * releases the three models that initialization requested.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.CableTest.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using System.Drawing;

namespace Ralsanex.Protocol.A300.Ethernet.Features.CableTest
{
    #region CableTestSummaryPage

    /// <summary>
    /// ToolboxItem(false) keeps the page out of the designer toolbox. Every refresh and LoadStrings
    /// method reads model fields that only OnInitializeView assigns, so none of them may run before
    /// it.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(false)]
    public class CableTestSummaryPage : ProtocolPage
    {
        #region private_variable

        /// <summary>
        /// Supplies the cable and per-pair values, their display states and verdicts. Its
        /// StringLoader provides nearly every localized string on the page, including the Idle and
        /// Pending status texts.
        /// </summary>
        private CableTestPageModel m_cableTestPageModel;
        /// <summary>
        /// Source of the overall verdict shown in m_PassFailVerdict.
        /// </summary>
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Assigned only in OnInitializeView from the CableTest_LengthUnit setting, so a later
        /// change of that setting reaches this page only when it is initialized again.
        /// </summary>
        private LengthUnit m_lengthUnit;
        /// <summary>
        /// Supplies TestCondition, which gives the global status box its text, label and display
        /// state.
        /// </summary>
        private TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Used only for the two group box titles in LoadStrings; all other strings come from the
        /// cable model's StringLoader.
        /// </summary>
        private IGlobalizationServices m_globalization;
        /// <summary>
        /// Separator between the parts of the wire map fault text built in setWireMapValue.
        /// </summary>
        private const string SPACE = @" ";
        
        #endregion //private_variable

        #region contructor

        /// <summary>
        /// Builds the controls only; the model fields stay null until OnInitializeView.
        /// </summary>
        public CableTestSummaryPage()
        {
            InitializeComponent();
        }

        #endregion //contructor

        #region IProtocolPageView Members

        /// <summary>
        /// Registers the shown values, labels and indicators of both group boxes with the base
        /// class for automation, then lets the base register its own controls.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            #region One Test

            base.RegisterControl(m_labelDelaySkew);
            base.RegisterControl(m_labelLength);
            base.RegisterControl(m_labelPropDelay);
            base.RegisterControl(m_labelWireMap);
            base.RegisterControl(m_txtDelaySkewValue);
            base.RegisterControl(m_txtLengthValue);
            base.RegisterControl(m_txtPropDelayValue);
            base.RegisterControl(m_txtWireMapResult);
            base.RegisterControl(m_statusGlobal);
            base.RegisterControl(m_passFailIndicatorDelaySkew);
            base.RegisterControl(m_passFailIndicatorLength);
            base.RegisterControl(m_passFailIndicatorPropDelay);
            base.RegisterControl(m_passFailIndicatorWireMap);

            #endregion //One Test

            #region Pairs

            base.RegisterControl(m_labelFaultDist);
            base.RegisterControl(m_labelPair);
            base.RegisterControl(m_labelPins);
            base.RegisterControl(m_labelWireMapTestResult);
            base.RegisterControl(m_passFailWireMapPair1);
            base.RegisterControl(m_passFailWireMapPair2);
            base.RegisterControl(m_passFailWireMapPair3);
            base.RegisterControl(m_passFailWireMapPair4);
            base.RegisterControl(m_txtFaultDistPair1);
            base.RegisterControl(m_txtFaultDistPair2);
            base.RegisterControl(m_txtFaultDistPair3);
            base.RegisterControl(m_txtFaultDistPair4);
            base.RegisterControl(m_txtPair1);
            base.RegisterControl(m_txtPair2);
            base.RegisterControl(m_txtPair3);
            base.RegisterControl(m_txtPair4);
            base.RegisterControl(m_txtPinsPair1);
            base.RegisterControl(m_txtPinsPair2);
            base.RegisterControl(m_txtPinsPair3);
            base.RegisterControl(m_txtPinsPair4);
            base.RegisterControl(m_txtWireMapTestResultsPair1);
            base.RegisterControl(m_txtWireMapTestResultsPair2);
            base.RegisterControl(m_txtWireMapTestResultsPair3);
            base.RegisterControl(m_txtWireMapTestResultsPair4);

            base.RegisterControl(m_labelPair);
            base.RegisterControl(m_labelPins);
            base.RegisterControl(m_labelPropDelayForPairs);
            base.RegisterControl(m_labelLengthForPairs);
            base.RegisterControl(m_txtLengthPair1);
            base.RegisterControl(m_txtLengthPair2);
            base.RegisterControl(m_txtLengthPair3);
            base.RegisterControl(m_txtLengthPair4);
            base.RegisterControl(m_txtPair1);
            base.RegisterControl(m_txtPair2);
            base.RegisterControl(m_txtPair3);
            base.RegisterControl(m_txtPair4);
            base.RegisterControl(m_txtPinsPair1);
            base.RegisterControl(m_txtPinsPair2);
            base.RegisterControl(m_txtPinsPair3);
            base.RegisterControl(m_txtPinsPair4);
            base.RegisterControl(m_txtPropDelayPair1);
            base.RegisterControl(m_txtPropDelayPair2);
            base.RegisterControl(m_txtPropDelayPair3);
            base.RegisterControl(m_txtPropDelayPair4);
            base.RegisterControl(m_passFailIndicatorLengthPair1);
            base.RegisterControl(m_passFailIndicatorLengthPair2);
            base.RegisterControl(m_passFailIndicatorLengthPair3);
            base.RegisterControl(m_passFailIndicatorLengthPair4);
            base.RegisterControl(m_passFailIndicatorPropDelayPair1);
            base.RegisterControl(m_passFailIndicatorPropDelayPair2);
            base.RegisterControl(m_passFailIndicatorPropDelayPair3);
            base.RegisterControl(m_passFailIndicatorPropDelayPair4);
            


            #endregion //Pairs

            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            #region forceRefresh

            // Invalidate marks the whole page dirty and Update paints it at once, so the page is
            // redrawn before model events start arriving.
            Invalidate();
            Update();

            #endregion //forceRefresh

            // Each subscription is undone in UnregisterForEvents. Removing with a newly built
            // delegate works because delegates for the same instance method on the same target
            // compare equal.
            m_cableTestPageModel.ModelChanged += new EventHandler(m_cableTestPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged += new EventHandler(m_testStatisticsPageModel_ModelChanged);
            m_expertModePageModel.ModelChanged += new EventHandler(m_expertModePageModel_ModelChanged);
        }

        protected override void UnregisterForEvents()
        {
            m_cableTestPageModel.ModelChanged -= new EventHandler(m_cableTestPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged -= new EventHandler(m_testStatisticsPageModel_ModelChanged);
            m_expertModePageModel.ModelChanged -= new EventHandler(m_expertModePageModel_ModelChanged);
        }

        /// <summary>
        /// The type parameter named IBaseObject hides the interop interface of that name, and
        /// OnInitializeView passes the interop type for it. The cast through object is needed
        /// because C# allows no direct cast from a concrete type to an unconstrained type
        /// parameter. At run time it throws InvalidCastException if the instance does not implement
        /// the supplied type.
        /// </summary>
        public void GetExpertModePageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            List<IBaseObject> resultList = new List<IBaseObject>();
            resultList.Add((IBaseObject)(object)m_expertModePageModel.InterfaceLoader.ExpertModeStatisticInstance);
            filterObjectList = resultList;
        }

        /// <summary>
        /// Lists the cable configuration and statistic objects first, then two objects per pair in
        /// statistic-then-threshold order. Example: with NumberOfPair equal to 4 the list holds 2 +
        /// 4 × 2 = 10 entries.
        /// </summary>
        public void GetCableTestPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            List<IBaseObject> resultList = new List<IBaseObject>();

            #region Cable

            resultList.Add((IBaseObject)(object)m_cableTestPageModel.InterfaceLoader.CableTestConfigurationInstance);
            resultList.Add((IBaseObject)(object)m_cableTestPageModel.InterfaceLoader.CableTestStatisticInstance);
            #endregion //Cable

            #region Pair Pair/Threshold
            // Each counter value is cast straight to EPairId, so the pairs requested are the enum
            // values 0 through NumberOfPair - 1. A NumberOfPair of zero or less adds no pair
            // entries.
            for (int pairCounter = 0; pairCounter < m_cableTestPageModel.InterfaceLoader.NumberOfPair; pairCounter++)
            {
                resultList.Add((IBaseObject)(object)m_cableTestPageModel.InterfaceLoader.GetCableTestPairStatisticInstance((EPairId)pairCounter));
                resultList.Add((IBaseObject)(object)m_cableTestPageModel.InterfaceLoader.GetCableTestPairThresholdStatisticInstance((EPairId)pairCounter));
            }
            #endregion // Pair Pair/Threshold

            filterObjectList = resultList;
        }

        /// <summary>
        /// Only the test condition object is requested, which is all setTestControls reads from
        /// this model.
        /// </summary>
        public void GetTestStatisticsPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            List<IBaseObject> resultList = new List<IBaseObject>();
            resultList.Add((IBaseObject)(object)m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance);
            filterObjectList = resultList;
        }

        /// <summary>
        /// Any change of the cable model redraws every cable and pair control, not only the value
        /// that changed.
        /// </summary>
        void m_cableTestPageModel_ModelChanged(object sender, EventArgs e)
        {
            updateCableTestControls();
        }

        void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            updateTestControls();
        }

        void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            updateExpertModeControls();
        }

        /// <summary>
        /// The update methods only delegate to their set counterparts. Both the event handlers and
        /// OnInitializeView go through them, so a change to a set method affects both paths.
        /// </summary>
        private void updateCableTestControls()
        {
            setCableTestControls();
        }
        private void setCableTestControls()
        {
            // The unit is turned into its display string once here. Every later feet-versus-metres
            // choice compares that string with the feet string, so any unit whose string differs
            // from feet takes the metre branch.
            String unit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);

            #region OneTest
            #region PropDelay
            // The cable section shows one pair: PropDelayTyped.Value, LengthTyped.Value and
            // WireMapTyped.Value each name the pair whose element is read. The display state is
            // kept in a local because it also gates the prop delay verdict further down.
            DisplayState displayPropDelayState = m_cableTestPageModel.PropDelayTyped.DisplayState;
            m_txtPropDelayValue.DisplayState = displayPropDelayState;
            // The value is parsed to a double and the limit is strict. Example: 1000 shows as
            // 1000, while 1000.5 shows the MoreThan1000 string. Because the double is reformatted
            // with ToString, a model value of 12.50 shows as 12.5.
            Double PropDelay = Convert.ToDouble(m_cableTestPageModel.GetPairPropagationDelayModelElement(m_cableTestPageModel.PropDelayTyped.Value).Value);
            m_txtPropDelayValue.Text = (PropDelay > 1000) ? m_cableTestPageModel.StringLoader.MoreThan1000 : PropDelay.ToString(); //MoreThan1000
            #endregion //PropDelay

            // Writes the wire map box itself and must run after unit is known, since the fault
            // distance suffix depends on it.
            setWireMapValue(unit);

            DisplayState displayLengthState = m_cableTestPageModel.LengthTyped.DisplayState;
            m_txtLengthValue.DisplayState = displayLengthState;
            // setLengthValue returns the clamped text and the assignment happens here.
            m_txtLengthValue.Text = setLengthValue(unit);

            m_txtDelaySkewValue.DisplayState = m_cableTestPageModel.SkewDelayTyped.DisplayState;
            // The skew value is converted to an integer before the limit check. Example: 120 shows
            // as 120, 121 shows MoreThan120.
            int DDF = Convert.ToInt32(m_cableTestPageModel.SkewDelayTyped.Value);
            m_txtDelaySkewValue.Text = (DDF > 120) ? m_cableTestPageModel.StringLoader.MoreThan120 : DDF.ToString(); //MoreThan120

            // LED Display on screen
            m_passFailIndicatorWireMap.DisplayState = m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(m_cableTestPageModel.WireMapTyped.Value).DisplayState;
            // The wire map indicator takes both state and verdict from the verdict element of the
            // pair chosen by WireMapTyped, with no display state gate.
            m_passFailIndicatorWireMap.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(m_cableTestPageModel.WireMapTyped.Value).Value);

            m_passFailIndicatorPropDelay.DisplayState = m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(m_cableTestPageModel.PropDelayTyped.Value).DisplayState;
            // The prop delay verdict is shown only while its value box is Editable or ReadOnly. In
            // any other state the indicator is forced to NONE, so it shows neither pass nor fail.
            if ((displayPropDelayState == DisplayState.Editable) || (displayPropDelayState == DisplayState.ReadOnly))
            {
                m_passFailIndicatorPropDelay.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(m_cableTestPageModel.PropDelayTyped.Value).Value);
            }
            else
            {
                m_passFailIndicatorPropDelay.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(ResultStatus.NONE);
            }

            m_passFailIndicatorLength.DisplayState = m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(m_cableTestPageModel.LengthTyped.Value).DisplayState;
            // Same gate as prop delay, keyed on the length display state captured above.
            if ((displayLengthState == DisplayState.Editable) || (displayLengthState == DisplayState.ReadOnly))
            {
                m_passFailIndicatorLength.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(m_cableTestPageModel.LengthTyped.Value).Value);
            }
            else
            {
                m_passFailIndicatorLength.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(ResultStatus.NONE);
            }
            // Skew state and verdict both come from SkewDelayVedict and are applied without a
            // gate.
            m_passFailIndicatorDelaySkew.DisplayState = m_cableTestPageModel.SkewDelayVedict.DisplayState;
            m_passFailIndicatorDelaySkew.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.SkewDelayVedict.Value);

            #endregion //OneTest

            #region Pairs Controls

            #region Pair 1


            // Pin text is the pin color element's value copied as is, with its own display state.
            m_txtPinsPair1.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtPinsPair1.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value;


            #endregion //Pair 1

            #region Pair 2

            m_txtPinsPair2.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtPinsPair2.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value;


            #endregion //Pair 2

            #region Pair 3

            m_txtPinsPair3.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtPinsPair3.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value;

            #endregion //Pair 3

            #region Pair 4

            m_txtPinsPair4.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState;
            m_txtPinsPair4.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value;

            #endregion //Pair 4

            #region Length

            // Fault distance boxes take their display state from the distance-to-fault elements;
            // the text below is read from the pair length elements in the page unit.
            m_txtFaultDistPair1.DisplayState = m_cableTestPageModel.GetPairDistanceToFaultModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtFaultDistPair2.DisplayState = m_cableTestPageModel.GetPairDistanceToFaultModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtFaultDistPair3.DisplayState = m_cableTestPageModel.GetPairDistanceToFaultModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtFaultDistPair4.DisplayState = m_cableTestPageModel.GetPairDistanceToFaultModelElement(EPairId.PairIdPair4).DisplayState;


            // Example: in feet a pair value of 400 shows MoreThan394 and 394 shows 394; in metres
            // the limit is 120.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
            {
                m_txtFaultDistPair1.Text = checkFaultDistanceFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtFaultDistPair2.Text = checkFaultDistanceFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtFaultDistPair3.Text = checkFaultDistanceFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtFaultDistPair4.Text = checkFaultDistanceFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet));
            }
            else
            {
                m_txtFaultDistPair1.Text = checkFaultDistanceMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtFaultDistPair2.Text = checkFaultDistanceMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtFaultDistPair3.Text = checkFaultDistanceMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtFaultDistPair4.Text = checkFaultDistanceMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter));
            }
            #endregion //Length

            #region WireMapDisplayResult

            // Per-pair wire map text is the StringLoader mapping of each pair's result, without
            // the distance suffix the cable box can get.
            m_txtWireMapTestResultsPair1.DisplayState = m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtWireMapTestResultsPair1.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).Value);
            m_txtWireMapTestResultsPair2.DisplayState = m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtWireMapTestResultsPair2.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).Value);
            m_txtWireMapTestResultsPair3.DisplayState = m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtWireMapTestResultsPair3.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).Value);
            m_txtWireMapTestResultsPair4.DisplayState = m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).DisplayState;
            m_txtWireMapTestResultsPair4.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).Value);

            // LED Display on screen
            m_passFailWireMapPair1.DisplayState = m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState;
            // Each pair indicator copies state and verdict from that pair's verdict element, with
            // no display state gate.
            m_passFailWireMapPair1.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).Value);

            m_passFailWireMapPair2.DisplayState = m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState;
            m_passFailWireMapPair2.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).Value);

            m_passFailWireMapPair3.DisplayState = m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState;
            m_passFailWireMapPair3.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).Value);

            m_passFailWireMapPair4.DisplayState = m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState;
            m_passFailWireMapPair4.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).Value);

            #endregion //WireMapDisplayResult

            #region Pair 1

            m_txtPinsPair1.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtPinsPair1.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value;
            #endregion //Pair 1

            #region Pair 2

            m_txtPinsPair2.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtPinsPair2.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value;

            #endregion //Pair 2

            #region Pair 3

            m_txtPinsPair3.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtPinsPair3.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value;

            #endregion //Pair 3

            #region Pair 4

            m_txtPinsPair4.DisplayState = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).DisplayState;
            m_txtPinsPair4.Text = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value;

            #endregion //Pair 4

            #region Length

            // Length boxes take their display state from the same length elements whose values
            // fill them.
            m_txtLengthPair1.DisplayState = m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtLengthPair2.DisplayState = m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtLengthPair3.DisplayState = m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtLengthPair4.DisplayState = m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState;

            // Unlike the cable length box, these keep the model string unchanged when within
            // limits, because the check methods return their input as given.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
            {
                m_txtLengthPair1.Text = checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtLengthPair2.Text = checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtLengthPair3.Text = checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitFeet));
                m_txtLengthPair4.Text = checkLengthFeetValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitFeet));
            }
            else
            {
                m_txtLengthPair1.Text = checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtLengthPair2.Text = checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtLengthPair3.Text = checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(LengthUnit.ThresholdUnitMeter));
                m_txtLengthPair4.Text = checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(LengthUnit.ThresholdUnitMeter));

            }

            // Per-pair length verdicts are copied without the display state gate used in the cable
            // section.
            m_passFailIndicatorLengthPair1.DisplayState = m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState;
            m_passFailIndicatorLengthPair1.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).Value);

            m_passFailIndicatorLengthPair2.DisplayState = m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState;
            m_passFailIndicatorLengthPair2.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).Value);

            m_passFailIndicatorLengthPair3.DisplayState = m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState;
            m_passFailIndicatorLengthPair3.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).Value);

            m_passFailIndicatorLengthPair4.DisplayState = m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState;
            m_passFailIndicatorLengthPair4.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).Value);

            #endregion //Length
            #region Prop Delay
            // checkPropDelayValue keeps the model string for values up to 1000 and substitutes
            // MoreThan1000 above that.
            m_txtPropDelayPair1.DisplayState = m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).DisplayState;
            m_txtPropDelayPair1.Text = checkPropDelayValue(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).Value);

            m_txtPropDelayPair2.DisplayState = m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).DisplayState;
            m_txtPropDelayPair2.Text = checkPropDelayValue(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).Value);

            m_txtPropDelayPair3.DisplayState = m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).DisplayState;
            m_txtPropDelayPair3.Text = checkPropDelayValue(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).Value);

            m_txtPropDelayPair4.DisplayState = m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).DisplayState;
            m_txtPropDelayPair4.Text = checkPropDelayValue(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).Value);

            // Per-pair prop delay indicators are likewise set straight from each pair's verdict
            // element.
            m_passFailIndicatorPropDelayPair1.DisplayState = m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState;
            m_passFailIndicatorPropDelayPair1.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).Value);

            m_passFailIndicatorPropDelayPair2.DisplayState = m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState;
            m_passFailIndicatorPropDelayPair2.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).Value);

            m_passFailIndicatorPropDelayPair3.DisplayState = m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState;
            m_passFailIndicatorPropDelayPair3.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).Value);

            m_passFailIndicatorPropDelayPair4.DisplayState = m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState;
            m_passFailIndicatorPropDelayPair4.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).Value);
            #endregion //Prop Delay
            #endregion //Pairs Controls
        }

        /// <summary>
        /// Builds the cable wire map text. For a short between pairs, an open, or shorted wires it
        /// appends result, SPACE, At, SPACE, distance, SPACE, unit name, e.g. "&lt;result&gt;
        /// &lt;At&gt; 12.5 &lt;feet&gt;". Any other result shows the result text alone.
        /// </summary>
        private void setWireMapValue(String unit)
        {
            // Reads the result of the pair named by WireMapTyped.Value; the text branches below
            // fetch the same element again.
            var WireMapResult = m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value;
            m_txtWireMapResult.DisplayState = m_cableTestPageModel.WireMapTyped.DisplayState;
            if (WireMapResult == EWireMapResults.WireMapvalueShortBetweenPair || WireMapResult == EWireMapResults.WireMapvalueOpen || WireMapResult == EWireMapResults.WireMapvalueShortWires)
            {
                // The unit name appended matches the unit getDistanceToFault reads, so number and
                // name always agree.
                if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
                {
                    m_txtWireMapResult.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value)
                        + SPACE + m_cableTestPageModel.StringLoader.At + SPACE + getDistanceToFault(unit) + SPACE + m_cableTestPageModel.StringLoader.GetStringFeet();
                }
                else
                {
                    m_txtWireMapResult.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value)
                        + SPACE + m_cableTestPageModel.StringLoader.At + SPACE + getDistanceToFault(unit) + SPACE + m_cableTestPageModel.StringLoader.GetStringMeter();
                }
            }
            else
            {
                m_txtWireMapResult.Text = m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value);
            }
        }

        /// <summary>
        /// Returns the cable length text for the pair chosen by LengthTyped in the page unit.
        /// Example in metres: 120 shows 120 and 120.4 shows MoreThan120; in feet the limit is 394.
        /// </summary>
        private String setLengthValue(String unit)
        {
            String LengthResult;
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
            {
                Double Length = Convert.ToDouble(m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.LengthTyped.Value).GetValue(LengthUnit.ThresholdUnitFeet));
                LengthResult = (Length > 394) ? m_cableTestPageModel.StringLoader.MoreThan394 : Length.ToString(); //MoreThan394
            }
            else
            {
                Double Length = Convert.ToDouble(m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.LengthTyped.Value).GetValue(LengthUnit.ThresholdUnitMeter));
                LengthResult = (Length > 120) ? m_cableTestPageModel.StringLoader.MoreThan120 : Length.ToString(); //MoreThan120

            }
            return LengthResult;
        }

        /// <summary>
        /// Returns the raw length string of the wire map pair in the page unit. No limit is
        /// applied, so no MoreThan string can appear in the wire map text.
        /// </summary>
        private String getDistanceToFault(String unit)
        {
            String distanceToFault;
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
            {
                distanceToFault = m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.WireMapTyped.Value).GetValue(LengthUnit.ThresholdUnitFeet);
            }
            else
            {
                distanceToFault = m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.WireMapTyped.Value).GetValue(LengthUnit.ThresholdUnitMeter);
            }
            return distanceToFault;
        }

        private void updateTestControls()
        {
            setTestControls();
        }

        /// <summary>
        /// Shows the test condition value, except that a value equal to the Idle string is shown as
        /// the Pending string. The comparison is exact, case-sensitive string equality.
        /// </summary>
        private void setTestControls()
        {
            m_statusGlobal.DisplayState = m_testStatisticsPageModel.TestCondition.DisplayState;
            m_statusGlobal.Text = (m_testStatisticsPageModel.TestCondition.Value == m_cableTestPageModel.StringLoader.Idle)
                                        ? m_cableTestPageModel.StringLoader.Pending
                                        : m_testStatisticsPageModel.TestCondition.Value;
        }

        private void updateExpertModeControls()
        {
            setExpertModeControls();
        }

        /// <summary>
        /// Sets state and verdict first, then colors the text red for FAIL and green for PASS.
        /// Other verdicts leave the ForeColor as last set, which starts as Black from
        /// InitializeComponent.
        /// </summary>
        private void setExpertModeControls()
        {
            m_PassFailVerdict.DisplayState = m_expertModePageModel.ExpertModeVerdictTyped.DisplayState;
            m_PassFailVerdict.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_expertModePageModel.ExpertModeVerdictTyped.Value);
            switch (m_expertModePageModel.ExpertModeVerdictTyped.Value)
            {
                case ResultStatus.FAIL:
                    {
                        m_PassFailVerdict.ForeColor = Color.Red;
                    } break;
                case ResultStatus.PASS:
                    {
                        m_PassFailVerdict.ForeColor = Color.Green;
                    } break;
                default:
                    {
                        break;
                    }
            }
            
        }

        /// <summary>
        /// Fills labels and captions from the models, so the model fields and m_globalization must
        /// already be set. The three top value boxes take their label text from the model elements
        /// themselves.
        /// </summary>
        protected override void LoadStrings()
        {
            #region OneTest
            m_txtWireMapResult.LabelText = m_cableTestPageModel.WireMapTyped.Label;
            m_txtPropDelayValue.LabelText = m_cableTestPageModel.PropDelayTyped.Label;
            m_txtDelaySkewValue.LabelText = m_cableTestPageModel.SkewDelayTyped.Label;

            // Same unit string as in setCableTestControls, derived from m_lengthUnit.
            String unit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);
            // Produces "<Length> (<feet>)" or "<Length> (<metre>)", matching the unit the length
            // values are read in.
            m_txtLengthValue.LabelText = (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit) ?
                String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.Length, m_cableTestPageModel.StringLoader.GetStringFeet())
                : String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.Length, m_cableTestPageModel.StringLoader.GetStringMeter());

            m_statusGlobal.LabelText = m_testStatisticsPageModel.TestCondition.Label;
            #endregion //OneTest

            #region Pairs

            #region label & text
            m_labelPair.Text = m_cableTestPageModel.StringLoader.Pair;
            // Pair id texts come from StringLoader per EPairId, so each row stays tied to the same
            // pair that its values are read from.
            m_txtPair1.Text = m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair1);
            m_txtPair2.Text = m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair2);
            m_txtPair3.Text = m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair3);
            m_txtPair4.Text = m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair4);

            // Fault distance and pair length headers carry the same unit suffix as the cable
            // length label.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == unit)
            {
                m_labelFaultDist.Text = String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.FaultDist, m_cableTestPageModel.StringLoader.GetStringFeet());
                m_labelLengthForPairs.Text = String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.Length, m_cableTestPageModel.StringLoader.GetStringFeet());
            }
            else
            {
                m_labelFaultDist.Text = String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.FaultDist, m_cableTestPageModel.StringLoader.GetStringMeter());
                m_labelLengthForPairs.Text = String.Format(@"{0} ({1})", m_cableTestPageModel.StringLoader.Length, m_cableTestPageModel.StringLoader.GetStringMeter());
            }

            m_labelWireMapTestResult.Text = m_cableTestPageModel.StringLoader.WiremapTestResult;
            m_labelPropDelayForPairs.Text = m_cableTestPageModel.PropDelayTyped.Label;
            m_labelPair.Text = m_cableTestPageModel.StringLoader.Pair;
            m_labelPins.Text = m_cableTestPageModel.StringLoader.Pins;

            #endregion //label & text

            #region Groupbox

            // Group box titles come from the globalization service under LanguageCableTest.ID and
            // replace the designer texts Cable and Pairs.
            m_gbCable.Text = m_globalization.GetString(LanguageCableTest.ID, "CableTest.Cable");
            m_gbPairs.Text = m_globalization.GetString(LanguageCableTest.ID, "CableTest.Pairs");

            #endregion //Groupbox

            #endregion //Pairs
        }

        private String checkPropDelayValue(String propDelay)
        {
            if (Convert.ToDouble(propDelay) > 1000)
            {
                propDelay = m_cableTestPageModel.StringLoader.MoreThan1000;
            }
            return propDelay;
        }

        /// <summary>
        /// Feet limit: 394 stays as given, 394.1 becomes MoreThan394.
        /// </summary>
        private String checkLengthFeetValue(String length)
        {
            if (Convert.ToDouble(length) > 394)
            {
                length = m_cableTestPageModel.StringLoader.MoreThan394;
            }
            return length;
        }

        /// <summary>
        /// Metre limit: 120 stays as given, 120.1 becomes MoreThan120.
        /// </summary>
        private String checkLengthMeterValue(String length)
        {
            if (Convert.ToDouble(length) > 120)
            {
                length = m_cableTestPageModel.StringLoader.MoreThan120;
            }
            return length;
        }

        /// <summary>
        /// Applies the same limits as the length checks to the fault distance text.
        /// </summary>
        private String checkFaultDistanceFeetValue(String length)
        {
            if (Convert.ToDouble(length) > 394)
            {
                length = m_cableTestPageModel.StringLoader.MoreThan394;
            }
            return length;
        }

        private String checkFaultDistanceMeterValue(String length)
        {
            if (Convert.ToDouble(length) > 120)
            {
                length = m_cableTestPageModel.StringLoader.MoreThan120;
            }
            return length;
        }

        protected override void OnInitializeView()
        {
            // All three page models are fetched with instance id 1. They must match the models
            // that Dispose releases.
            m_cableTestPageModel = (CableTestPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(CableTestPageModel), 1));
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModePageModel), 1));

            // Each Request passes the filter method that lists the interop objects the model
            // should supply. These Request calls pair with the Release calls in Dispose.
            m_cableTestPageModel.Request(GetCableTestPageModelFilteredObjectList<Ralsanex.Protocol.Instrument.Interop.IBaseObject>);
            m_testStatisticsPageModel.Request(GetTestStatisticsPageModelFilteredObjectList<Ralsanex.Protocol.Instrument.Interop.IBaseObject>);
            m_expertModePageModel.Request(GetExpertModePageModelFilteredObjectList<Ralsanex.Protocol.Instrument.Interop.IBaseObject>);
            // The globalization service is looked up here and used only in LoadStrings.
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();

            // The setting is read as an integer and cast to LengthUnit; this is the only place
            // m_lengthUnit is assigned.
            m_lengthUnit = (LengthUnit)((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("CableTest_LengthUnit")).Value;

            // Models, service and unit are all assigned before the base initialization, so any
            // override it invokes finds them set.
            base.OnInitializeView();

            // Fills all three areas now so the page shows current values without waiting for a
            // ModelChanged event.
            updateCableTestControls();
            updateTestControls();
            updateExpertModeControls();
        }

        #endregion //IProtocolPageView Members

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so after it alone this check finds
            // null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A non-null cable model means OnInitializeView ran, so the three Release calls apply.
            // Nulling the field makes a repeated Dispose skip them.
            if (disposing && m_cableTestPageModel != null)
            {
                m_cableTestPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_expertModePageModel.Release();
                m_cableTestPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control and puts it in the cable group, the pairs group
        /// or directly on the page. It sets design-time texts such as "--" and "Length (ft)", which
        /// the refresh methods and LoadStrings overwrite. ControlIDString gives each control its
        /// automation id. Layout is suspended on both groups and the page while controls are added,
        /// then resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbCable = new A200CompUIGroupBox();
            m_passFailIndicatorLength = new A200CompUIPassFailIndicator();
            m_passFailIndicatorDelaySkew = new A200CompUIPassFailIndicator();
            m_passFailIndicatorPropDelay = new A200CompUIPassFailIndicator();
            m_passFailIndicatorWireMap = new A200CompUIPassFailIndicator();
            m_txtLengthValue = new A200CompUIReadOnlyTextBox();
            m_labelLength = new A200CompUILabel();
            m_labelWireMap = new A200CompUILabel();
            m_txtDelaySkewValue = new A200CompUIReadOnlyTextBox();
            m_labelDelaySkew = new A200CompUILabel();
            m_labelPropDelay = new A200CompUILabel();
            m_txtPropDelayValue = new A200CompUIReadOnlyTextBox();
            m_txtWireMapResult = new A200CompUIReadOnlyTextBox();
            m_gbPairs = new A200CompUIGroupBox();
            m_passFailIndicatorLengthPair4 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorPropDelayPair4 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorLengthPair3 = new A200CompUIPassFailIndicator();
            m_passFailWireMapPair4 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorPropDelayPair3 = new A200CompUIPassFailIndicator();
            m_passFailWireMapPair3 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorLengthPair2 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorPropDelayPair2 = new A200CompUIPassFailIndicator();
            m_passFailWireMapPair2 = new A200CompUIPassFailIndicator();
            m_labelLengthForPairs = new A200CompUILabel();
            m_passFailIndicatorPropDelayPair1 = new A200CompUIPassFailIndicator();
            m_passFailWireMapPair1 = new A200CompUIPassFailIndicator();
            m_passFailIndicatorLengthPair1 = new A200CompUIPassFailIndicator();
            m_txtPinsPair2 = new A200CompUIReadOnlyTextBox();
            m_labelPair = new A200CompUILabel();
            m_txtLengthPair1 = new A200CompUIReadOnlyTextBox();
            m_txtLengthPair4 = new A200CompUIReadOnlyTextBox();
            m_txtFaultDistPair4 = new A200CompUIReadOnlyTextBox();
            m_labelPins = new A200CompUILabel();
            m_txtLengthPair2 = new A200CompUIReadOnlyTextBox();
            m_txtFaultDistPair3 = new A200CompUIReadOnlyTextBox();
            m_labelWireMapTestResult = new A200CompUILabel();
            m_txtLengthPair3 = new A200CompUIReadOnlyTextBox();
            m_txtFaultDistPair2 = new A200CompUIReadOnlyTextBox();
            m_labelFaultDist = new A200CompUILabel();
            m_txtPropDelayPair4 = new A200CompUIReadOnlyTextBox();
            m_txtFaultDistPair1 = new A200CompUIReadOnlyTextBox();
            m_txtPropDelayPair3 = new A200CompUIReadOnlyTextBox();
            m_txtPair1 = new A200CompUIReadOnlyTextBox();
            m_txtPropDelayPair2 = new A200CompUIReadOnlyTextBox();
            m_txtWireMapTestResultsPair4 = new A200CompUIReadOnlyTextBox();
            m_txtPropDelayPair1 = new A200CompUIReadOnlyTextBox();
            m_txtPair2 = new A200CompUIReadOnlyTextBox();
            m_txtWireMapTestResultsPair3 = new A200CompUIReadOnlyTextBox();
            m_txtPair3 = new A200CompUIReadOnlyTextBox();
            m_txtWireMapTestResultsPair2 = new A200CompUIReadOnlyTextBox();
            m_txtPair4 = new A200CompUIReadOnlyTextBox();
            m_txtWireMapTestResultsPair1 = new A200CompUIReadOnlyTextBox();
            m_txtPinsPair1 = new A200CompUIReadOnlyTextBox();
            m_txtPinsPair4 = new A200CompUIReadOnlyTextBox();
            m_txtPinsPair3 = new A200CompUIReadOnlyTextBox();
            m_labelPropDelayForPairs = new A200CompUILabel();
            m_PassFailVerdict = new A200CompUIPassFailIndicator();
            m_lblStatus = new A200CompUILabel();
            m_statusGlobal = new A200CompUIReadOnlyTextBox();
            m_gbCable.SuspendLayout();
            m_gbPairs.SuspendLayout();
            SuspendLayout();
            // 
            // m_gbCable
            // 
            this.m_gbCable.AvsRegistrationName = null;
            this.m_gbCable.ControlIDString = "CableGroup";
            this.m_gbCable.Controls.Add(this.m_passFailIndicatorLength);
            this.m_gbCable.Controls.Add(this.m_passFailIndicatorDelaySkew);
            this.m_gbCable.Controls.Add(this.m_passFailIndicatorPropDelay);
            this.m_gbCable.Controls.Add(this.m_passFailIndicatorWireMap);
            this.m_gbCable.Controls.Add(this.m_txtLengthValue);
            this.m_gbCable.Controls.Add(this.m_labelWireMap);
            this.m_gbCable.Controls.Add(this.m_txtDelaySkewValue);
            this.m_gbCable.Controls.Add(this.m_labelPropDelay);
            this.m_gbCable.Controls.Add(this.m_labelDelaySkew);
            this.m_gbCable.Controls.Add(this.m_txtPropDelayValue);
            this.m_gbCable.Controls.Add(this.m_labelLength);
            this.m_gbCable.Controls.Add(this.m_txtWireMapResult);
            this.m_gbCable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;

            this.m_gbCable.Location = new System.Drawing.Point(5, 34);
            this.m_gbCable.Name = "m_gbCable";
            this.m_gbCable.Size = new System.Drawing.Size(376, 126);
            this.m_gbCable.TabIndex = 73;
            this.m_gbCable.TabStop = false;
            this.m_gbCable.Text = "Cable";
            // 
            // m_passFailIndicatorLength
            // 
            this.m_passFailIndicatorLength.AvsRegistrationName = null;
            this.m_passFailIndicatorLength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorLength.ControlIDString = "PassFailIndicatorLength";
            this.m_passFailIndicatorLength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailIndicatorLength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorLength.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorLength.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorLength.ImageVisible = true;
            this.m_passFailIndicatorLength.Location = new System.Drawing.Point(347, 98);
            this.m_passFailIndicatorLength.Name = "m_passFailIndicatorLength";
            this.m_passFailIndicatorLength.Result = false;
            this.m_passFailIndicatorLength.ResultFailText = "";
            this.m_passFailIndicatorLength.ResultNoneText = "";
            this.m_passFailIndicatorLength.ResultPassText = "";
            this.m_passFailIndicatorLength.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorLength.Size = new System.Drawing.Size(21, 16);
            this.m_passFailIndicatorLength.TabIndex = 86;
            this.m_passFailIndicatorLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorLength.TextVisible = true;
            // 
            // m_passFailIndicatorDelaySkew
            // 
            this.m_passFailIndicatorDelaySkew.AvsRegistrationName = null;
            this.m_passFailIndicatorDelaySkew.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorDelaySkew.ControlIDString = "PassFailIndicatorDelaySkew";
            this.m_passFailIndicatorDelaySkew.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorDelaySkew.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailIndicatorDelaySkew.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorDelaySkew.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorDelaySkew.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorDelaySkew.ImageVisible = true;
            this.m_passFailIndicatorDelaySkew.Location = new System.Drawing.Point(347, 73);
            this.m_passFailIndicatorDelaySkew.Name = "m_passFailIndicatorDelaySkew";
            this.m_passFailIndicatorDelaySkew.Result = false;
            this.m_passFailIndicatorDelaySkew.ResultFailText = "";
            this.m_passFailIndicatorDelaySkew.ResultNoneText = "";
            this.m_passFailIndicatorDelaySkew.ResultPassText = "";
            this.m_passFailIndicatorDelaySkew.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorDelaySkew.Size = new System.Drawing.Size(21, 16);
            this.m_passFailIndicatorDelaySkew.TabIndex = 85;
            this.m_passFailIndicatorDelaySkew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorDelaySkew.TextVisible = true;
            // 
            // m_passFailIndicatorPropDelay
            // 
            this.m_passFailIndicatorPropDelay.AvsRegistrationName = null;
            this.m_passFailIndicatorPropDelay.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorPropDelay.ControlIDString = "PassFailIndicatorPropDelay";
            this.m_passFailIndicatorPropDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorPropDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailIndicatorPropDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorPropDelay.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorPropDelay.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorPropDelay.ImageVisible = true;
            this.m_passFailIndicatorPropDelay.Location = new System.Drawing.Point(347, 51);
            this.m_passFailIndicatorPropDelay.Name = "m_passFailIndicatorPropDelay";
            this.m_passFailIndicatorPropDelay.Result = false;
            this.m_passFailIndicatorPropDelay.ResultFailText = "";
            this.m_passFailIndicatorPropDelay.ResultNoneText = "";
            this.m_passFailIndicatorPropDelay.ResultPassText = "";
            this.m_passFailIndicatorPropDelay.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorPropDelay.Size = new System.Drawing.Size(21, 16);
            this.m_passFailIndicatorPropDelay.TabIndex = 84;
            this.m_passFailIndicatorPropDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorPropDelay.TextVisible = true;
            // 
            // m_passFailIndicatorWireMap
            // 
            this.m_passFailIndicatorWireMap.AvsRegistrationName = null;
            this.m_passFailIndicatorWireMap.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorWireMap.ControlIDString = "PassFailIndicatorWireMap";
            this.m_passFailIndicatorWireMap.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorWireMap.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_passFailIndicatorWireMap.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorWireMap.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorWireMap.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorWireMap.ImageVisible = true;
            this.m_passFailIndicatorWireMap.Location = new System.Drawing.Point(347, 27);
            this.m_passFailIndicatorWireMap.Name = "m_passFailIndicatorWireMap";
            this.m_passFailIndicatorWireMap.Result = false;
            this.m_passFailIndicatorWireMap.ResultFailText = "";
            this.m_passFailIndicatorWireMap.ResultNoneText = "";
            this.m_passFailIndicatorWireMap.ResultPassText = "";
            this.m_passFailIndicatorWireMap.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorWireMap.Size = new System.Drawing.Size(21, 16);
            this.m_passFailIndicatorWireMap.TabIndex = 83;
            this.m_passFailIndicatorWireMap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorWireMap.TextVisible = true;
            // 
            // m_txtLengthValue
            // 
            this.m_txtLengthValue.AvsRegistrationName = null;
            this.m_txtLengthValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtLengthValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtLengthValue.ControlIDString = "LengthValue";
            this.m_txtLengthValue.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLengthValue.Label = this.m_labelLength;
            this.m_txtLengthValue.Location = new System.Drawing.Point(159, 95);
            this.m_txtLengthValue.Multiline = true;
            this.m_txtLengthValue.Name = "m_txtLengthValue";
            this.m_txtLengthValue.ReadOnly = true;
            this.m_txtLengthValue.Size = new System.Drawing.Size(185, 22);
            this.m_txtLengthValue.TabIndex = 82;
            this.m_txtLengthValue.TabStop = false;
            this.m_txtLengthValue.Text = "--";
            this.m_txtLengthValue.TextInputManager = null;
            // 
            // m_labelLength
            // 
            this.m_labelLength.AvsRegistrationName = null;
            this.m_labelLength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_labelLength.ControlIDString = "LengthLabel";
            this.m_labelLength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelLength.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelLength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_labelLength.Location = new System.Drawing.Point(4, 95);
            this.m_labelLength.Name = "m_labelLength";
            this.m_labelLength.Size = new System.Drawing.Size(154, 22);
            this.m_labelLength.TabIndex = 78;
            this.m_labelLength.Text = "Length (ft)";
            // 
            // m_labelWireMap
            // 
            this.m_labelWireMap.AvsRegistrationName = null;
            this.m_labelWireMap.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_labelWireMap.ControlIDString = "WireMapLabel";
            this.m_labelWireMap.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelWireMap.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelWireMap.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_labelWireMap.Location = new System.Drawing.Point(4, 24);
            this.m_labelWireMap.Name = "m_labelWireMap";
            this.m_labelWireMap.Size = new System.Drawing.Size(154, 22);
            this.m_labelWireMap.TabIndex = 75;
            this.m_labelWireMap.Text = "Wire Map";
            // 
            // m_txtDelaySkewValue
            // 
            this.m_txtDelaySkewValue.AvsRegistrationName = null;
            this.m_txtDelaySkewValue.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtDelaySkewValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtDelaySkewValue.ControlIDString = "DelaySkewValue";
            this.m_txtDelaySkewValue.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtDelaySkewValue.Label = this.m_labelDelaySkew;
            this.m_txtDelaySkewValue.Location = new System.Drawing.Point(159, 70);
            this.m_txtDelaySkewValue.Multiline = true;
            this.m_txtDelaySkewValue.Name = "m_txtDelaySkewValue";
            this.m_txtDelaySkewValue.ReadOnly = true;
            this.m_txtDelaySkewValue.Size = new System.Drawing.Size(185, 22);
            this.m_txtDelaySkewValue.TabIndex = 81;
            this.m_txtDelaySkewValue.TabStop = false;
            this.m_txtDelaySkewValue.Text = "--";
            this.m_txtDelaySkewValue.TextInputManager = null;
            // 
            // m_labelDelaySkew
            // 
            this.m_labelDelaySkew.AvsRegistrationName = null;
            this.m_labelDelaySkew.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_labelDelaySkew.ControlIDString = "DelaySkewLabel";
            this.m_labelDelaySkew.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelDelaySkew.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelDelaySkew.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_labelDelaySkew.Location = new System.Drawing.Point(4, 70);
            this.m_labelDelaySkew.Name = "m_labelDelaySkew";
            this.m_labelDelaySkew.Size = new System.Drawing.Size(154, 22);
            this.m_labelDelaySkew.TabIndex = 77;
            this.m_labelDelaySkew.Text = "Delay Skew (ns)";
            // 
            // m_labelPropDelay
            // 
            this.m_labelPropDelay.AvsRegistrationName = null;
            this.m_labelPropDelay.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_labelPropDelay.ControlIDString = "PropDelayLabel";
            this.m_labelPropDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelPropDelay.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelPropDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_labelPropDelay.Location = new System.Drawing.Point(4, 48);
            this.m_labelPropDelay.Name = "m_labelPropDelay";
            this.m_labelPropDelay.Size = new System.Drawing.Size(154, 22);
            this.m_labelPropDelay.TabIndex = 76;
            this.m_labelPropDelay.Text = "Prop. Delay (ns)";
            // 
            // m_txtPropDelayValue
            // 
            this.m_txtPropDelayValue.AvsRegistrationName = null;
            this.m_txtPropDelayValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPropDelayValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPropDelayValue.ControlIDString = "PropDelayValue";
            this.m_txtPropDelayValue.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPropDelayValue.Label = this.m_labelPropDelay;
            this.m_txtPropDelayValue.Location = new System.Drawing.Point(159, 48);
            this.m_txtPropDelayValue.Multiline = true;
            this.m_txtPropDelayValue.Name = "m_txtPropDelayValue";
            this.m_txtPropDelayValue.ReadOnly = true;
            this.m_txtPropDelayValue.Size = new System.Drawing.Size(185, 22);
            this.m_txtPropDelayValue.TabIndex = 80;
            this.m_txtPropDelayValue.TabStop = false;
            this.m_txtPropDelayValue.Text = "--";
            this.m_txtPropDelayValue.TextInputManager = null;
            // 
            // m_txtWireMapResult
            // 
            this.m_txtWireMapResult.AvsRegistrationName = null;
            this.m_txtWireMapResult.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtWireMapResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWireMapResult.ControlIDString = "WireMapResult";
            this.m_txtWireMapResult.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWireMapResult.Label = this.m_labelWireMap;
            this.m_txtWireMapResult.Location = new System.Drawing.Point(159, 24);
            this.m_txtWireMapResult.Multiline = true;
            this.m_txtWireMapResult.Name = "m_txtWireMapResult";
            this.m_txtWireMapResult.ReadOnly = true;
            this.m_txtWireMapResult.Size = new System.Drawing.Size(185, 22);
            this.m_txtWireMapResult.TabIndex = 79;
            this.m_txtWireMapResult.TabStop = false;
            this.m_txtWireMapResult.Text = "--";
            this.m_txtWireMapResult.TextInputManager = null;
            // 
            // m_gbPairs
            // 
            this.m_gbPairs.AvsRegistrationName = null;
            this.m_gbPairs.ControlIDString = "PairsGroup";
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorLengthPair4);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorPropDelayPair4);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorLengthPair3);
            this.m_gbPairs.Controls.Add(this.m_passFailWireMapPair4);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorPropDelayPair3);
            this.m_gbPairs.Controls.Add(this.m_passFailWireMapPair3);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorLengthPair2);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorPropDelayPair2);
            this.m_gbPairs.Controls.Add(this.m_passFailWireMapPair2);
            this.m_gbPairs.Controls.Add(this.m_labelLengthForPairs);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorPropDelayPair1);
            this.m_gbPairs.Controls.Add(this.m_passFailWireMapPair1);
            this.m_gbPairs.Controls.Add(this.m_passFailIndicatorLengthPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPinsPair2);
            this.m_gbPairs.Controls.Add(this.m_labelPair);
            this.m_gbPairs.Controls.Add(this.m_txtLengthPair1);
            this.m_gbPairs.Controls.Add(this.m_txtLengthPair4);
            this.m_gbPairs.Controls.Add(this.m_txtFaultDistPair4);
            this.m_gbPairs.Controls.Add(this.m_labelPins);
            this.m_gbPairs.Controls.Add(this.m_txtLengthPair2);
            this.m_gbPairs.Controls.Add(this.m_txtFaultDistPair3);
            this.m_gbPairs.Controls.Add(this.m_labelWireMapTestResult);
            this.m_gbPairs.Controls.Add(this.m_txtLengthPair3);
            this.m_gbPairs.Controls.Add(this.m_txtFaultDistPair2);
            this.m_gbPairs.Controls.Add(this.m_labelFaultDist);
            this.m_gbPairs.Controls.Add(this.m_txtPropDelayPair4);
            this.m_gbPairs.Controls.Add(this.m_txtFaultDistPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPropDelayPair3);
            this.m_gbPairs.Controls.Add(this.m_txtPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPropDelayPair2);
            this.m_gbPairs.Controls.Add(this.m_txtWireMapTestResultsPair4);
            this.m_gbPairs.Controls.Add(this.m_txtPropDelayPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPair2);
            this.m_gbPairs.Controls.Add(this.m_txtWireMapTestResultsPair3);
            this.m_gbPairs.Controls.Add(this.m_txtPair3);
            this.m_gbPairs.Controls.Add(this.m_txtWireMapTestResultsPair2);
            this.m_gbPairs.Controls.Add(this.m_txtPair4);
            this.m_gbPairs.Controls.Add(this.m_txtWireMapTestResultsPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPinsPair1);
            this.m_gbPairs.Controls.Add(this.m_txtPinsPair4);
            this.m_gbPairs.Controls.Add(this.m_txtPinsPair3);
            this.m_gbPairs.Controls.Add(this.m_labelPropDelayForPairs);
            this.m_gbPairs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbPairs.Location = new System.Drawing.Point(5, 164);
            this.m_gbPairs.Name = "m_gbPairs";
            this.m_gbPairs.Size = new System.Drawing.Size(659, 144);
            this.m_gbPairs.TabIndex = 74;
            this.m_gbPairs.TabStop = false;
            this.m_gbPairs.Text = "Pairs";
            // 
            // m_passFailIndicatorLengthPair4
            // 
            this.m_passFailIndicatorLengthPair4.AvsRegistrationName = null;
            this.m_passFailIndicatorLengthPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorLengthPair4.ControlIDString = "passFailIndicatorLengthPair4";
            this.m_passFailIndicatorLengthPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorLengthPair4.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorLengthPair4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorLengthPair4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorLengthPair4.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorLengthPair4.ImageVisible = true;
            this.m_passFailIndicatorLengthPair4.Location = new System.Drawing.Point(632, 114);
            this.m_passFailIndicatorLengthPair4.Name = "m_passFailIndicatorLengthPair4";
            this.m_passFailIndicatorLengthPair4.Result = false;
            this.m_passFailIndicatorLengthPair4.ResultFailText = "";
            this.m_passFailIndicatorLengthPair4.ResultNoneText = "";
            this.m_passFailIndicatorLengthPair4.ResultPassText = "";
            this.m_passFailIndicatorLengthPair4.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorLengthPair4.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorLengthPair4.TabIndex = 175;
            this.m_passFailIndicatorLengthPair4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorLengthPair4.TextVisible = true;
            // 
            // m_passFailIndicatorPropDelayPair4
            // 
            this.m_passFailIndicatorPropDelayPair4.AvsRegistrationName = null;
            this.m_passFailIndicatorPropDelayPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorPropDelayPair4.ControlIDString = "passFailIndicatorPropDelayPair4";
            this.m_passFailIndicatorPropDelayPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorPropDelayPair4.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorPropDelayPair4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorPropDelayPair4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorPropDelayPair4.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorPropDelayPair4.ImageVisible = true;
            this.m_passFailIndicatorPropDelayPair4.Location = new System.Drawing.Point(518, 114);
            this.m_passFailIndicatorPropDelayPair4.Name = "m_passFailIndicatorPropDelayPair4";
            this.m_passFailIndicatorPropDelayPair4.Result = false;
            this.m_passFailIndicatorPropDelayPair4.ResultFailText = "";
            this.m_passFailIndicatorPropDelayPair4.ResultNoneText = "";
            this.m_passFailIndicatorPropDelayPair4.ResultPassText = "";
            this.m_passFailIndicatorPropDelayPair4.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorPropDelayPair4.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorPropDelayPair4.TabIndex = 179;
            this.m_passFailIndicatorPropDelayPair4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorPropDelayPair4.TextVisible = true;
            // 
            // m_passFailIndicatorLengthPair3
            // 
            this.m_passFailIndicatorLengthPair3.AvsRegistrationName = null;
            this.m_passFailIndicatorLengthPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailIndicatorLengthPair3.ControlIDString = "passFailIndicatorLengthPair3";
            this.m_passFailIndicatorLengthPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorLengthPair3.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorLengthPair3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorLengthPair3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorLengthPair3.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorLengthPair3.ImageVisible = true;
            this.m_passFailIndicatorLengthPair3.Location = new System.Drawing.Point(632, 90);
            this.m_passFailIndicatorLengthPair3.Name = "m_passFailIndicatorLengthPair3";
            this.m_passFailIndicatorLengthPair3.Result = false;
            this.m_passFailIndicatorLengthPair3.ResultFailText = "";
            this.m_passFailIndicatorLengthPair3.ResultNoneText = "";
            this.m_passFailIndicatorLengthPair3.ResultPassText = "";
            this.m_passFailIndicatorLengthPair3.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorLengthPair3.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorLengthPair3.TabIndex = 174;
            this.m_passFailIndicatorLengthPair3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorLengthPair3.TextVisible = true;
            // 
            // m_passFailWireMapPair4
            // 
            this.m_passFailWireMapPair4.AvsRegistrationName = null;
            this.m_passFailWireMapPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailWireMapPair4.ControlIDString = "passFailWireMapPair4";
            this.m_passFailWireMapPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailWireMapPair4.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailWireMapPair4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailWireMapPair4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailWireMapPair4.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailWireMapPair4.ImageVisible = true;
            this.m_passFailWireMapPair4.Location = new System.Drawing.Point(276, 115);
            this.m_passFailWireMapPair4.Name = "m_passFailWireMapPair4";
            this.m_passFailWireMapPair4.Result = false;
            this.m_passFailWireMapPair4.ResultFailText = "";
            this.m_passFailWireMapPair4.ResultNoneText = "";
            this.m_passFailWireMapPair4.ResultPassText = "";
            this.m_passFailWireMapPair4.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailWireMapPair4.Size = new System.Drawing.Size(23, 22);
            this.m_passFailWireMapPair4.TabIndex = 161;
            this.m_passFailWireMapPair4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailWireMapPair4.TextVisible = true;
            // 
            // m_passFailIndicatorPropDelayPair3
            // 
            this.m_passFailIndicatorPropDelayPair3.AvsRegistrationName = null;
            this.m_passFailIndicatorPropDelayPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailIndicatorPropDelayPair3.ControlIDString = "passFailIndicatorPropDelayPair3";
            this.m_passFailIndicatorPropDelayPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorPropDelayPair3.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorPropDelayPair3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorPropDelayPair3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorPropDelayPair3.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorPropDelayPair3.ImageVisible = true;
            this.m_passFailIndicatorPropDelayPair3.Location = new System.Drawing.Point(518, 90);
            this.m_passFailIndicatorPropDelayPair3.Name = "m_passFailIndicatorPropDelayPair3";
            this.m_passFailIndicatorPropDelayPair3.Result = false;
            this.m_passFailIndicatorPropDelayPair3.ResultFailText = "";
            this.m_passFailIndicatorPropDelayPair3.ResultNoneText = "";
            this.m_passFailIndicatorPropDelayPair3.ResultPassText = "";
            this.m_passFailIndicatorPropDelayPair3.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorPropDelayPair3.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorPropDelayPair3.TabIndex = 178;
            this.m_passFailIndicatorPropDelayPair3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorPropDelayPair3.TextVisible = true;
            // 
            // m_passFailWireMapPair3
            // 
            this.m_passFailWireMapPair3.AvsRegistrationName = null;
            this.m_passFailWireMapPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailWireMapPair3.ControlIDString = "passFailWireMapPair3";
            this.m_passFailWireMapPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailWireMapPair3.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailWireMapPair3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailWireMapPair3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailWireMapPair3.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailWireMapPair3.ImageVisible = true;
            this.m_passFailWireMapPair3.Location = new System.Drawing.Point(276, 90);
            this.m_passFailWireMapPair3.Name = "m_passFailWireMapPair3";
            this.m_passFailWireMapPair3.Result = false;
            this.m_passFailWireMapPair3.ResultFailText = "";
            this.m_passFailWireMapPair3.ResultNoneText = "";
            this.m_passFailWireMapPair3.ResultPassText = "";
            this.m_passFailWireMapPair3.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailWireMapPair3.Size = new System.Drawing.Size(23, 22);
            this.m_passFailWireMapPair3.TabIndex = 160;
            this.m_passFailWireMapPair3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailWireMapPair3.TextVisible = true;
            // 
            // m_passFailIndicatorLengthPair2
            // 
            this.m_passFailIndicatorLengthPair2.AvsRegistrationName = null;
            this.m_passFailIndicatorLengthPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorLengthPair2.ControlIDString = "passFailIndicatorLengthPair2";
            this.m_passFailIndicatorLengthPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorLengthPair2.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorLengthPair2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorLengthPair2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorLengthPair2.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorLengthPair2.ImageVisible = true;
            this.m_passFailIndicatorLengthPair2.Location = new System.Drawing.Point(632, 67);
            this.m_passFailIndicatorLengthPair2.Name = "m_passFailIndicatorLengthPair2";
            this.m_passFailIndicatorLengthPair2.Result = false;
            this.m_passFailIndicatorLengthPair2.ResultFailText = "";
            this.m_passFailIndicatorLengthPair2.ResultNoneText = "";
            this.m_passFailIndicatorLengthPair2.ResultPassText = "";
            this.m_passFailIndicatorLengthPair2.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorLengthPair2.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorLengthPair2.TabIndex = 173;
            this.m_passFailIndicatorLengthPair2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorLengthPair2.TextVisible = true;
            // 
            // m_passFailIndicatorPropDelayPair2
            // 
            this.m_passFailIndicatorPropDelayPair2.AvsRegistrationName = null;
            this.m_passFailIndicatorPropDelayPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorPropDelayPair2.ControlIDString = "passFailIndicatorPropDelayPair2";
            this.m_passFailIndicatorPropDelayPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorPropDelayPair2.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorPropDelayPair2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorPropDelayPair2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorPropDelayPair2.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorPropDelayPair2.ImageVisible = true;
            this.m_passFailIndicatorPropDelayPair2.Location = new System.Drawing.Point(518, 67);
            this.m_passFailIndicatorPropDelayPair2.Name = "m_passFailIndicatorPropDelayPair2";
            this.m_passFailIndicatorPropDelayPair2.Result = false;
            this.m_passFailIndicatorPropDelayPair2.ResultFailText = "";
            this.m_passFailIndicatorPropDelayPair2.ResultNoneText = "";
            this.m_passFailIndicatorPropDelayPair2.ResultPassText = "";
            this.m_passFailIndicatorPropDelayPair2.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorPropDelayPair2.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorPropDelayPair2.TabIndex = 177;
            this.m_passFailIndicatorPropDelayPair2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorPropDelayPair2.TextVisible = true;
            // 
            // m_passFailWireMapPair2
            // 
            this.m_passFailWireMapPair2.AvsRegistrationName = null;
            this.m_passFailWireMapPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailWireMapPair2.ControlIDString = "passFailWireMapPair2";
            this.m_passFailWireMapPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailWireMapPair2.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailWireMapPair2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailWireMapPair2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailWireMapPair2.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailWireMapPair2.ImageVisible = true;
            this.m_passFailWireMapPair2.Location = new System.Drawing.Point(276, 67);
            this.m_passFailWireMapPair2.Name = "m_passFailWireMapPair2";
            this.m_passFailWireMapPair2.Result = false;
            this.m_passFailWireMapPair2.ResultFailText = "";
            this.m_passFailWireMapPair2.ResultNoneText = "";
            this.m_passFailWireMapPair2.ResultPassText = "";
            this.m_passFailWireMapPair2.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailWireMapPair2.Size = new System.Drawing.Size(23, 22);
            this.m_passFailWireMapPair2.TabIndex = 159;
            this.m_passFailWireMapPair2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailWireMapPair2.TextVisible = true;
            // 
            // m_labelLengthForPairs
            // 
            this.m_labelLengthForPairs.AvsRegistrationName = null;
            this.m_labelLengthForPairs.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelLengthForPairs.ControlIDString = "Length";
            this.m_labelLengthForPairs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelLengthForPairs.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelLengthForPairs.ForeColor = System.Drawing.Color.White;
            this.m_labelLengthForPairs.Location = new System.Drawing.Point(543, 22);
            this.m_labelLengthForPairs.Name = "m_labelLengthForPairs";
            this.m_labelLengthForPairs.Size = new System.Drawing.Size(113, 22);
            this.m_labelLengthForPairs.TabIndex = 163;
            this.m_labelLengthForPairs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_passFailIndicatorPropDelayPair1
            // 
            this.m_passFailIndicatorPropDelayPair1.AvsRegistrationName = null;
            this.m_passFailIndicatorPropDelayPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailIndicatorPropDelayPair1.ControlIDString = "passFailIndicatorPropDelayPair1";
            this.m_passFailIndicatorPropDelayPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorPropDelayPair1.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorPropDelayPair1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorPropDelayPair1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorPropDelayPair1.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorPropDelayPair1.ImageVisible = true;
            this.m_passFailIndicatorPropDelayPair1.Location = new System.Drawing.Point(518, 45);
            this.m_passFailIndicatorPropDelayPair1.Name = "m_passFailIndicatorPropDelayPair1";
            this.m_passFailIndicatorPropDelayPair1.Result = false;
            this.m_passFailIndicatorPropDelayPair1.ResultFailText = "";
            this.m_passFailIndicatorPropDelayPair1.ResultNoneText = "";
            this.m_passFailIndicatorPropDelayPair1.ResultPassText = "";
            this.m_passFailIndicatorPropDelayPair1.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorPropDelayPair1.Size = new System.Drawing.Size(23, 22);
            this.m_passFailIndicatorPropDelayPair1.TabIndex = 176;
            this.m_passFailIndicatorPropDelayPair1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorPropDelayPair1.TextVisible = true;
            // 
            // m_passFailWireMapPair1
            // 
            this.m_passFailWireMapPair1.AvsRegistrationName = null;
            this.m_passFailWireMapPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailWireMapPair1.ControlIDString = "passFailWireMapPair1";
            this.m_passFailWireMapPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailWireMapPair1.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailWireMapPair1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailWireMapPair1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailWireMapPair1.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailWireMapPair1.ImageVisible = true;
            this.m_passFailWireMapPair1.Location = new System.Drawing.Point(276, 45);
            this.m_passFailWireMapPair1.Name = "m_passFailWireMapPair1";
            this.m_passFailWireMapPair1.Result = false;
            this.m_passFailWireMapPair1.ResultFailText = "";
            this.m_passFailWireMapPair1.ResultNoneText = "";
            this.m_passFailWireMapPair1.ResultPassText = "";
            this.m_passFailWireMapPair1.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailWireMapPair1.Size = new System.Drawing.Size(23, 22);
            this.m_passFailWireMapPair1.TabIndex = 158;
            this.m_passFailWireMapPair1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailWireMapPair1.TextVisible = true;
            // 
            // m_passFailIndicatorLengthPair1
            // 
            this.m_passFailIndicatorLengthPair1.AvsRegistrationName = null;
            this.m_passFailIndicatorLengthPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_passFailIndicatorLengthPair1.ControlIDString = "passFailIndicatorLengthPair1";
            this.m_passFailIndicatorLengthPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_passFailIndicatorLengthPair1.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_passFailIndicatorLengthPair1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorLengthPair1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorLengthPair1.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorLengthPair1.ImageVisible = true;
            this.m_passFailIndicatorLengthPair1.Location = new System.Drawing.Point(632, 45);
            this.m_passFailIndicatorLengthPair1.Name = "m_passFailIndicatorLengthPair1";
            this.m_passFailIndicatorLengthPair1.Result = false;
            this.m_passFailIndicatorLengthPair1.ResultFailText = "";
            this.m_passFailIndicatorLengthPair1.ResultNoneText = "";
            this.m_passFailIndicatorLengthPair1.ResultPassText = "";
            this.m_passFailIndicatorLengthPair1.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorLengthPair1.Size = new System.Drawing.Size(23, 21);
            this.m_passFailIndicatorLengthPair1.TabIndex = 172;
            this.m_passFailIndicatorLengthPair1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailIndicatorLengthPair1.TextVisible = true;
            // 
            // m_txtPinsPair2
            // 
            this.m_txtPinsPair2.AvsRegistrationName = null;
            this.m_txtPinsPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPinsPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPinsPair2.ControlIDString = "PinsPair2";
            this.m_txtPinsPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPinsPair2.Label = null;
            this.m_txtPinsPair2.Location = new System.Drawing.Point(48, 67);
            this.m_txtPinsPair2.Multiline = true;
            this.m_txtPinsPair2.Name = "m_txtPinsPair2";
            this.m_txtPinsPair2.ReadOnly = true;
            this.m_txtPinsPair2.Size = new System.Drawing.Size(89, 22);
            this.m_txtPinsPair2.TabIndex = 147;
            this.m_txtPinsPair2.TabStop = false;
            this.m_txtPinsPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPinsPair2.TextInputManager = null;
            // 
            // m_labelPair
            // 
            this.m_labelPair.AvsRegistrationName = null;
            this.m_labelPair.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelPair.ControlIDString = "PairId";
            this.m_labelPair.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelPair.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelPair.ForeColor = System.Drawing.Color.White;
            this.m_labelPair.Location = new System.Drawing.Point(5, 22);
            this.m_labelPair.Name = "m_labelPair";
            this.m_labelPair.Size = new System.Drawing.Size(42, 22);
            this.m_labelPair.TabIndex = 138;
            this.m_labelPair.Text = "Pair";
            this.m_labelPair.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtLengthPair1
            // 
            this.m_txtLengthPair1.AvsRegistrationName = null;
            this.m_txtLengthPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtLengthPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtLengthPair1.ControlIDString = "LengthPair1";
            this.m_txtLengthPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLengthPair1.Label = null;
            this.m_txtLengthPair1.Location = new System.Drawing.Point(543, 45);
            this.m_txtLengthPair1.Multiline = true;
            this.m_txtLengthPair1.Name = "m_txtLengthPair1";
            this.m_txtLengthPair1.ReadOnly = true;
            this.m_txtLengthPair1.Size = new System.Drawing.Size(113, 22);
            this.m_txtLengthPair1.TabIndex = 168;
            this.m_txtLengthPair1.TabStop = false;
            this.m_txtLengthPair1.Text = "--";
            this.m_txtLengthPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtLengthPair1.TextInputManager = null;
            // 
            // m_txtLengthPair4
            // 
            this.m_txtLengthPair4.AvsRegistrationName = null;
            this.m_txtLengthPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtLengthPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtLengthPair4.ControlIDString = "LengthPair4";
            this.m_txtLengthPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLengthPair4.Label = null;
            this.m_txtLengthPair4.Location = new System.Drawing.Point(543, 114);
            this.m_txtLengthPair4.Multiline = true;
            this.m_txtLengthPair4.Name = "m_txtLengthPair4";
            this.m_txtLengthPair4.ReadOnly = true;
            this.m_txtLengthPair4.Size = new System.Drawing.Size(113, 22);
            this.m_txtLengthPair4.TabIndex = 171;
            this.m_txtLengthPair4.TabStop = false;
            this.m_txtLengthPair4.Text = "--";
            this.m_txtLengthPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtLengthPair4.TextInputManager = null;
            // 
            // m_txtFaultDistPair4
            // 
            this.m_txtFaultDistPair4.AvsRegistrationName = null;
            this.m_txtFaultDistPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtFaultDistPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtFaultDistPair4.ControlIDString = "FaultDistPair4";
            this.m_txtFaultDistPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFaultDistPair4.Label = null;
            this.m_txtFaultDistPair4.Location = new System.Drawing.Point(305, 114);
            this.m_txtFaultDistPair4.Multiline = true;
            this.m_txtFaultDistPair4.Name = "m_txtFaultDistPair4";
            this.m_txtFaultDistPair4.ReadOnly = true;
            this.m_txtFaultDistPair4.Size = new System.Drawing.Size(135, 22);
            this.m_txtFaultDistPair4.TabIndex = 157;
            this.m_txtFaultDistPair4.TabStop = false;
            this.m_txtFaultDistPair4.Text = "--";
            this.m_txtFaultDistPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFaultDistPair4.TextInputManager = null;
            // 
            // m_labelPins
            // 
            this.m_labelPins.AvsRegistrationName = null;
            this.m_labelPins.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelPins.ControlIDString = "Pins";
            this.m_labelPins.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelPins.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelPins.ForeColor = System.Drawing.Color.White;
            this.m_labelPins.Location = new System.Drawing.Point(48, 22);
            this.m_labelPins.Name = "m_labelPins";
            this.m_labelPins.Size = new System.Drawing.Size(89, 22);
            this.m_labelPins.TabIndex = 139;
            this.m_labelPins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtLengthPair2
            // 
            this.m_txtLengthPair2.AvsRegistrationName = null;
            this.m_txtLengthPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtLengthPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtLengthPair2.ControlIDString = "LengthPair2";
            this.m_txtLengthPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLengthPair2.Label = null;
            this.m_txtLengthPair2.Location = new System.Drawing.Point(543, 67);
            this.m_txtLengthPair2.Multiline = true;
            this.m_txtLengthPair2.Name = "m_txtLengthPair2";
            this.m_txtLengthPair2.ReadOnly = true;
            this.m_txtLengthPair2.Size = new System.Drawing.Size(113, 22);
            this.m_txtLengthPair2.TabIndex = 169;
            this.m_txtLengthPair2.TabStop = false;
            this.m_txtLengthPair2.Text = "--";
            this.m_txtLengthPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtLengthPair2.TextInputManager = null;
            // 
            // m_txtFaultDistPair3
            // 
            this.m_txtFaultDistPair3.AvsRegistrationName = null;
            this.m_txtFaultDistPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtFaultDistPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtFaultDistPair3.ControlIDString = "FaultDistPair3";
            this.m_txtFaultDistPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFaultDistPair3.Label = null;
            this.m_txtFaultDistPair3.Location = new System.Drawing.Point(305, 90);
            this.m_txtFaultDistPair3.Multiline = true;
            this.m_txtFaultDistPair3.Name = "m_txtFaultDistPair3";
            this.m_txtFaultDistPair3.ReadOnly = true;
            this.m_txtFaultDistPair3.Size = new System.Drawing.Size(135, 22);
            this.m_txtFaultDistPair3.TabIndex = 156;
            this.m_txtFaultDistPair3.TabStop = false;
            this.m_txtFaultDistPair3.Text = "--";
            this.m_txtFaultDistPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFaultDistPair3.TextInputManager = null;
            // 
            // m_labelWireMapTestResult
            // 
            this.m_labelWireMapTestResult.AvsRegistrationName = null;
            this.m_labelWireMapTestResult.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelWireMapTestResult.ControlIDString = "Length";
            this.m_labelWireMapTestResult.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelWireMapTestResult.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelWireMapTestResult.ForeColor = System.Drawing.Color.White;
            this.m_labelWireMapTestResult.Location = new System.Drawing.Point(139, 22);
            this.m_labelWireMapTestResult.Name = "m_labelWireMapTestResult";
            this.m_labelWireMapTestResult.Size = new System.Drawing.Size(164, 22);
            this.m_labelWireMapTestResult.TabIndex = 140;
            this.m_labelWireMapTestResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtLengthPair3
            // 
            this.m_txtLengthPair3.AvsRegistrationName = null;
            this.m_txtLengthPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtLengthPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtLengthPair3.ControlIDString = "LengthPair3";
            this.m_txtLengthPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtLengthPair3.Label = null;
            this.m_txtLengthPair3.Location = new System.Drawing.Point(543, 90);
            this.m_txtLengthPair3.Multiline = true;
            this.m_txtLengthPair3.Name = "m_txtLengthPair3";
            this.m_txtLengthPair3.ReadOnly = true;
            this.m_txtLengthPair3.Size = new System.Drawing.Size(113, 22);
            this.m_txtLengthPair3.TabIndex = 170;
            this.m_txtLengthPair3.TabStop = false;
            this.m_txtLengthPair3.Text = "--";
            this.m_txtLengthPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtLengthPair3.TextInputManager = null;
            // 
            // m_txtFaultDistPair2
            // 
            this.m_txtFaultDistPair2.AvsRegistrationName = null;
            this.m_txtFaultDistPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtFaultDistPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtFaultDistPair2.ControlIDString = "FaultDistPair2";
            this.m_txtFaultDistPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFaultDistPair2.Label = null;
            this.m_txtFaultDistPair2.Location = new System.Drawing.Point(305, 67);
            this.m_txtFaultDistPair2.Multiline = true;
            this.m_txtFaultDistPair2.Name = "m_txtFaultDistPair2";
            this.m_txtFaultDistPair2.ReadOnly = true;
            this.m_txtFaultDistPair2.Size = new System.Drawing.Size(135, 22);
            this.m_txtFaultDistPair2.TabIndex = 155;
            this.m_txtFaultDistPair2.TabStop = false;
            this.m_txtFaultDistPair2.Text = "--";
            this.m_txtFaultDistPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFaultDistPair2.TextInputManager = null;
            // 
            // m_labelFaultDist
            // 
            this.m_labelFaultDist.AvsRegistrationName = null;
            this.m_labelFaultDist.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelFaultDist.ControlIDString = "PropDelay";
            this.m_labelFaultDist.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelFaultDist.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelFaultDist.ForeColor = System.Drawing.Color.White;
            this.m_labelFaultDist.Location = new System.Drawing.Point(305, 22);
            this.m_labelFaultDist.Name = "m_labelFaultDist";
            this.m_labelFaultDist.Size = new System.Drawing.Size(135, 22);
            this.m_labelFaultDist.TabIndex = 141;
            this.m_labelFaultDist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_txtPropDelayPair4
            // 
            this.m_txtPropDelayPair4.AvsRegistrationName = null;
            this.m_txtPropDelayPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPropDelayPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPropDelayPair4.ControlIDString = "PropDelayPair4";
            this.m_txtPropDelayPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPropDelayPair4.Label = null;
            this.m_txtPropDelayPair4.Location = new System.Drawing.Point(441, 114);
            this.m_txtPropDelayPair4.Multiline = true;
            this.m_txtPropDelayPair4.Name = "m_txtPropDelayPair4";
            this.m_txtPropDelayPair4.ReadOnly = true;
            this.m_txtPropDelayPair4.Size = new System.Drawing.Size(100, 22);
            this.m_txtPropDelayPair4.TabIndex = 167;
            this.m_txtPropDelayPair4.TabStop = false;
            this.m_txtPropDelayPair4.Text = "--";
            this.m_txtPropDelayPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPropDelayPair4.TextInputManager = null;
            // 
            // m_txtFaultDistPair1
            // 
            this.m_txtFaultDistPair1.AvsRegistrationName = null;
            this.m_txtFaultDistPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtFaultDistPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtFaultDistPair1.ControlIDString = "FaultDistPair1";
            this.m_txtFaultDistPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFaultDistPair1.Label = null;
            this.m_txtFaultDistPair1.Location = new System.Drawing.Point(305, 45);
            this.m_txtFaultDistPair1.Multiline = true;
            this.m_txtFaultDistPair1.Name = "m_txtFaultDistPair1";
            this.m_txtFaultDistPair1.ReadOnly = true;
            this.m_txtFaultDistPair1.Size = new System.Drawing.Size(135, 22);
            this.m_txtFaultDistPair1.TabIndex = 154;
            this.m_txtFaultDistPair1.TabStop = false;
            this.m_txtFaultDistPair1.Text = "--";
            this.m_txtFaultDistPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtFaultDistPair1.TextInputManager = null;
            // 
            // m_txtPropDelayPair3
            // 
            this.m_txtPropDelayPair3.AvsRegistrationName = null;
            this.m_txtPropDelayPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPropDelayPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPropDelayPair3.ControlIDString = "PropDelayPair3";
            this.m_txtPropDelayPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPropDelayPair3.Label = null;
            this.m_txtPropDelayPair3.Location = new System.Drawing.Point(441, 90);
            this.m_txtPropDelayPair3.Multiline = true;
            this.m_txtPropDelayPair3.Name = "m_txtPropDelayPair3";
            this.m_txtPropDelayPair3.ReadOnly = true;
            this.m_txtPropDelayPair3.Size = new System.Drawing.Size(100, 22);
            this.m_txtPropDelayPair3.TabIndex = 166;
            this.m_txtPropDelayPair3.TabStop = false;
            this.m_txtPropDelayPair3.Text = "--";
            this.m_txtPropDelayPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPropDelayPair3.TextInputManager = null;
            // 
            // m_txtPair1
            // 
            this.m_txtPair1.AvsRegistrationName = null;
            this.m_txtPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPair1.ControlIDString = "txtPair1";
            this.m_txtPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPair1.Label = null;
            this.m_txtPair1.Location = new System.Drawing.Point(5, 44);
            this.m_txtPair1.Multiline = true;
            this.m_txtPair1.Name = "m_txtPair1";
            this.m_txtPair1.ReadOnly = true;
            this.m_txtPair1.Size = new System.Drawing.Size(42, 22);
            this.m_txtPair1.TabIndex = 142;
            this.m_txtPair1.TabStop = false;
            this.m_txtPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPair1.TextInputManager = null;
            // 
            // m_txtPropDelayPair2
            // 
            this.m_txtPropDelayPair2.AvsRegistrationName = null;
            this.m_txtPropDelayPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPropDelayPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPropDelayPair2.ControlIDString = "PropDelayPair2";
            this.m_txtPropDelayPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPropDelayPair2.Label = null;
            this.m_txtPropDelayPair2.Location = new System.Drawing.Point(441, 67);
            this.m_txtPropDelayPair2.Multiline = true;
            this.m_txtPropDelayPair2.Name = "m_txtPropDelayPair2";
            this.m_txtPropDelayPair2.ReadOnly = true;
            this.m_txtPropDelayPair2.Size = new System.Drawing.Size(100, 22);
            this.m_txtPropDelayPair2.TabIndex = 165;
            this.m_txtPropDelayPair2.TabStop = false;
            this.m_txtPropDelayPair2.Text = "--";
            this.m_txtPropDelayPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPropDelayPair2.TextInputManager = null;
            // 
            // m_txtWireMapTestResultsPair4
            // 
            this.m_txtWireMapTestResultsPair4.AvsRegistrationName = null;
            this.m_txtWireMapTestResultsPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtWireMapTestResultsPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWireMapTestResultsPair4.ControlIDString = "WireMapTestResultsPair4";
            this.m_txtWireMapTestResultsPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWireMapTestResultsPair4.Label = null;
            this.m_txtWireMapTestResultsPair4.Location = new System.Drawing.Point(139, 114);
            this.m_txtWireMapTestResultsPair4.Multiline = true;
            this.m_txtWireMapTestResultsPair4.Name = "m_txtWireMapTestResultsPair4";
            this.m_txtWireMapTestResultsPair4.ReadOnly = true;
            this.m_txtWireMapTestResultsPair4.Size = new System.Drawing.Size(164, 22);
            this.m_txtWireMapTestResultsPair4.TabIndex = 153;
            this.m_txtWireMapTestResultsPair4.TabStop = false;
            this.m_txtWireMapTestResultsPair4.Text = "--";
            this.m_txtWireMapTestResultsPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtWireMapTestResultsPair4.TextInputManager = null;
            // 
            // m_txtPropDelayPair1
            // 
            this.m_txtPropDelayPair1.AvsRegistrationName = null;
            this.m_txtPropDelayPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPropDelayPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPropDelayPair1.ControlIDString = "PropDelayPair1";
            this.m_txtPropDelayPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPropDelayPair1.Label = null;
            this.m_txtPropDelayPair1.Location = new System.Drawing.Point(441, 45);
            this.m_txtPropDelayPair1.Multiline = true;
            this.m_txtPropDelayPair1.Name = "m_txtPropDelayPair1";
            this.m_txtPropDelayPair1.ReadOnly = true;
            this.m_txtPropDelayPair1.Size = new System.Drawing.Size(100, 22);
            this.m_txtPropDelayPair1.TabIndex = 164;
            this.m_txtPropDelayPair1.TabStop = false;
            this.m_txtPropDelayPair1.Text = "--";
            this.m_txtPropDelayPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPropDelayPair1.TextInputManager = null;
            // 
            // m_txtPair2
            // 
            this.m_txtPair2.AvsRegistrationName = null;
            this.m_txtPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPair2.ControlIDString = "Pair2";
            this.m_txtPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPair2.Label = null;
            this.m_txtPair2.Location = new System.Drawing.Point(5, 67);
            this.m_txtPair2.Multiline = true;
            this.m_txtPair2.Name = "m_txtPair2";
            this.m_txtPair2.ReadOnly = true;
            this.m_txtPair2.Size = new System.Drawing.Size(42, 22);
            this.m_txtPair2.TabIndex = 143;
            this.m_txtPair2.TabStop = false;
            this.m_txtPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPair2.TextInputManager = null;
            // 
            // m_txtWireMapTestResultsPair3
            // 
            this.m_txtWireMapTestResultsPair3.AvsRegistrationName = null;
            this.m_txtWireMapTestResultsPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtWireMapTestResultsPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWireMapTestResultsPair3.ControlIDString = "WireMapTestResultsPair3";
            this.m_txtWireMapTestResultsPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWireMapTestResultsPair3.Label = null;
            this.m_txtWireMapTestResultsPair3.Location = new System.Drawing.Point(139, 90);
            this.m_txtWireMapTestResultsPair3.Multiline = true;
            this.m_txtWireMapTestResultsPair3.Name = "m_txtWireMapTestResultsPair3";
            this.m_txtWireMapTestResultsPair3.ReadOnly = true;
            this.m_txtWireMapTestResultsPair3.Size = new System.Drawing.Size(164, 22);
            this.m_txtWireMapTestResultsPair3.TabIndex = 152;
            this.m_txtWireMapTestResultsPair3.TabStop = false;
            this.m_txtWireMapTestResultsPair3.Text = "--";
            this.m_txtWireMapTestResultsPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtWireMapTestResultsPair3.TextInputManager = null;
            // 
            // m_txtPair3
            // 
            this.m_txtPair3.AvsRegistrationName = null;
            this.m_txtPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPair3.ControlIDString = "Pair3";
            this.m_txtPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPair3.Label = null;
            this.m_txtPair3.Location = new System.Drawing.Point(5, 90);
            this.m_txtPair3.Multiline = true;
            this.m_txtPair3.Name = "m_txtPair3";
            this.m_txtPair3.ReadOnly = true;
            this.m_txtPair3.Size = new System.Drawing.Size(42, 22);
            this.m_txtPair3.TabIndex = 144;
            this.m_txtPair3.TabStop = false;
            this.m_txtPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPair3.TextInputManager = null;
            // 
            // m_txtWireMapTestResultsPair2
            // 
            this.m_txtWireMapTestResultsPair2.AvsRegistrationName = null;
            this.m_txtWireMapTestResultsPair2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtWireMapTestResultsPair2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWireMapTestResultsPair2.ControlIDString = "WireMapTestResultsPair2";
            this.m_txtWireMapTestResultsPair2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWireMapTestResultsPair2.Label = null;
            this.m_txtWireMapTestResultsPair2.Location = new System.Drawing.Point(139, 67);
            this.m_txtWireMapTestResultsPair2.Multiline = true;
            this.m_txtWireMapTestResultsPair2.Name = "m_txtWireMapTestResultsPair2";
            this.m_txtWireMapTestResultsPair2.ReadOnly = true;
            this.m_txtWireMapTestResultsPair2.Size = new System.Drawing.Size(164, 22);
            this.m_txtWireMapTestResultsPair2.TabIndex = 151;
            this.m_txtWireMapTestResultsPair2.TabStop = false;
            this.m_txtWireMapTestResultsPair2.Text = "--";
            this.m_txtWireMapTestResultsPair2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtWireMapTestResultsPair2.TextInputManager = null;
            // 
            // m_txtPair4
            // 
            this.m_txtPair4.AvsRegistrationName = null;
            this.m_txtPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPair4.ControlIDString = "Pair4";
            this.m_txtPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPair4.Label = null;
            this.m_txtPair4.Location = new System.Drawing.Point(5, 114);
            this.m_txtPair4.Multiline = true;
            this.m_txtPair4.Name = "m_txtPair4";
            this.m_txtPair4.ReadOnly = true;
            this.m_txtPair4.Size = new System.Drawing.Size(42, 22);
            this.m_txtPair4.TabIndex = 145;
            this.m_txtPair4.TabStop = false;
            this.m_txtPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPair4.TextInputManager = null;
            // 
            // m_txtWireMapTestResultsPair1
            // 
            this.m_txtWireMapTestResultsPair1.AvsRegistrationName = null;
            this.m_txtWireMapTestResultsPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtWireMapTestResultsPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWireMapTestResultsPair1.ControlIDString = "WireMapTestResultsPair1";
            this.m_txtWireMapTestResultsPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWireMapTestResultsPair1.Label = null;
            this.m_txtWireMapTestResultsPair1.Location = new System.Drawing.Point(139, 45);
            this.m_txtWireMapTestResultsPair1.Multiline = true;
            this.m_txtWireMapTestResultsPair1.Name = "m_txtWireMapTestResultsPair1";
            this.m_txtWireMapTestResultsPair1.ReadOnly = true;
            this.m_txtWireMapTestResultsPair1.Size = new System.Drawing.Size(164, 22);
            this.m_txtWireMapTestResultsPair1.TabIndex = 150;
            this.m_txtWireMapTestResultsPair1.TabStop = false;
            this.m_txtWireMapTestResultsPair1.Text = "--";
            this.m_txtWireMapTestResultsPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtWireMapTestResultsPair1.TextInputManager = null;
            // 
            // m_txtPinsPair1
            // 
            this.m_txtPinsPair1.AvsRegistrationName = null;
            this.m_txtPinsPair1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPinsPair1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPinsPair1.ControlIDString = "PinsPair1";
            this.m_txtPinsPair1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPinsPair1.Label = null;
            this.m_txtPinsPair1.Location = new System.Drawing.Point(48, 45);
            this.m_txtPinsPair1.Multiline = true;
            this.m_txtPinsPair1.Name = "m_txtPinsPair1";
            this.m_txtPinsPair1.ReadOnly = true;
            this.m_txtPinsPair1.Size = new System.Drawing.Size(89, 22);
            this.m_txtPinsPair1.TabIndex = 146;
            this.m_txtPinsPair1.TabStop = false;
            this.m_txtPinsPair1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPinsPair1.TextInputManager = null;
            // 
            // m_txtPinsPair4
            // 
            this.m_txtPinsPair4.AvsRegistrationName = null;
            this.m_txtPinsPair4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPinsPair4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPinsPair4.ControlIDString = "PinsPair4";
            this.m_txtPinsPair4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPinsPair4.Label = null;
            this.m_txtPinsPair4.Location = new System.Drawing.Point(48, 114);
            this.m_txtPinsPair4.Multiline = true;
            this.m_txtPinsPair4.Name = "m_txtPinsPair4";
            this.m_txtPinsPair4.ReadOnly = true;
            this.m_txtPinsPair4.Size = new System.Drawing.Size(89, 22);
            this.m_txtPinsPair4.TabIndex = 149;
            this.m_txtPinsPair4.TabStop = false;
            this.m_txtPinsPair4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPinsPair4.TextInputManager = null;
            // 
            // m_txtPinsPair3
            // 
            this.m_txtPinsPair3.AvsRegistrationName = null;
            this.m_txtPinsPair3.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtPinsPair3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPinsPair3.ControlIDString = "PinsPair3";
            this.m_txtPinsPair3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPinsPair3.Label = null;
            this.m_txtPinsPair3.Location = new System.Drawing.Point(48, 90);
            this.m_txtPinsPair3.Multiline = true;
            this.m_txtPinsPair3.Name = "m_txtPinsPair3";
            this.m_txtPinsPair3.ReadOnly = true;
            this.m_txtPinsPair3.Size = new System.Drawing.Size(89, 22);
            this.m_txtPinsPair3.TabIndex = 148;
            this.m_txtPinsPair3.TabStop = false;
            this.m_txtPinsPair3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtPinsPair3.TextInputManager = null;
            // 
            // m_labelPropDelayForPairs
            // 
            this.m_labelPropDelayForPairs.AvsRegistrationName = null;
            this.m_labelPropDelayForPairs.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_labelPropDelayForPairs.ControlIDString = "PropDelay";
            this.m_labelPropDelayForPairs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_labelPropDelayForPairs.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_labelPropDelayForPairs.ForeColor = System.Drawing.Color.White;
            this.m_labelPropDelayForPairs.Location = new System.Drawing.Point(441, 22);
            this.m_labelPropDelayForPairs.Name = "m_labelPropDelayForPairs";
            this.m_labelPropDelayForPairs.Size = new System.Drawing.Size(100, 22);
            this.m_labelPropDelayForPairs.TabIndex = 162;
            this.m_labelPropDelayForPairs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_PassFailVerdict
            // 
            this.m_PassFailVerdict.AvsRegistrationName = null;
            this.m_PassFailVerdict.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_PassFailVerdict.ControlIDString = "PassFailVerdict";
            this.m_PassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_PassFailVerdict.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_PassFailVerdict.ForeColor = System.Drawing.Color.Black;
            this.m_PassFailVerdict.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_PassFailVerdict.ImageSize = Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_PassFailVerdict.ImageVisible = true;
            this.m_PassFailVerdict.Location = new System.Drawing.Point(241, 10);
            this.m_PassFailVerdict.Name = "m_PassFailVerdict";
            this.m_PassFailVerdict.Result = false;
            this.m_PassFailVerdict.ResultNoneText = "";
            this.m_PassFailVerdict.ResultStatus = Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_PassFailVerdict.Size = new System.Drawing.Size(56, 19);
            this.m_PassFailVerdict.TabIndex = 90;
            this.m_PassFailVerdict.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_PassFailVerdict.TextVisible = true;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AvsRegistrationName = null;
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStatus.ControlIDString = "Status";
            this.m_lblStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", (float)9.25);
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStatus.Location = new System.Drawing.Point(8, 9);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(49, 21);
            this.m_lblStatus.TabIndex = 88;
            this.m_lblStatus.Text = "Status:";
            // 
            // m_statusGlobal
            // 
            this.m_statusGlobal.AvsRegistrationName = null;
            this.m_statusGlobal.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_statusGlobal.ControlIDString = "TestStatus";
            this.m_statusGlobal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_statusGlobal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_statusGlobal.Label = this.m_lblStatus;
            this.m_statusGlobal.Location = new System.Drawing.Point(91, 8);
            this.m_statusGlobal.Name = "m_statusGlobal";
            this.m_statusGlobal.ReadOnly = true;
            this.m_statusGlobal.Size = new System.Drawing.Size(144, 22);
            this.m_statusGlobal.TabIndex = 89;
            this.m_statusGlobal.TabStop = false;
            this.m_statusGlobal.Text = "--";
            this.m_statusGlobal.TextInputManager = null;
            // 
            // CableTestSummaryPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_PassFailVerdict);
            this.Controls.Add(this.m_lblStatus);
            this.Controls.Add(this.m_statusGlobal);
            this.Controls.Add(this.m_gbPairs);
            this.Controls.Add(this.m_gbCable);
            this.Name = "CableTestSummaryPage";
            this.Size = new System.Drawing.Size(667, 414);
            this.m_gbCable.ResumeLayout(false);
            this.m_gbPairs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposed in Dispose when set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the single-pair cable section; its title is set in LoadStrings.
        /// </summary>
        private A200CompUIGroupBox m_gbCable;
        private A200CompUIPassFailIndicator m_passFailIndicatorLength;
        private A200CompUIPassFailIndicator m_passFailIndicatorDelaySkew;
        private A200CompUIPassFailIndicator m_passFailIndicatorPropDelay;
        private A200CompUIPassFailIndicator m_passFailIndicatorWireMap;
        /// <summary>
        /// Linked to m_labelLength through its Label property; its LabelText is rebuilt with the
        /// unit in LoadStrings.
        /// </summary>
        private A200CompUIReadOnlyTextBox m_txtLengthValue;
        private A200CompUILabel m_labelLength;
        private A200CompUILabel m_labelWireMap;
        private A200CompUIReadOnlyTextBox m_txtDelaySkewValue;
        private A200CompUILabel m_labelDelaySkew;
        private A200CompUILabel m_labelPropDelay;
        private A200CompUIReadOnlyTextBox m_txtPropDelayValue;
        private A200CompUIReadOnlyTextBox m_txtWireMapResult;
        /// <summary>
        /// Holds the four-row pairs table; its title is set in LoadStrings.
        /// </summary>
        private A200CompUIGroupBox m_gbPairs;
        private A200CompUIPassFailIndicator m_passFailIndicatorLengthPair4;
        private A200CompUIPassFailIndicator m_passFailIndicatorPropDelayPair4;
        private A200CompUIPassFailIndicator m_passFailIndicatorLengthPair3;
        private A200CompUIPassFailIndicator m_passFailWireMapPair4;
        private A200CompUIPassFailIndicator m_passFailIndicatorPropDelayPair3;
        private A200CompUIPassFailIndicator m_passFailWireMapPair3;
        private A200CompUIPassFailIndicator m_passFailIndicatorLengthPair2;
        private A200CompUIPassFailIndicator m_passFailIndicatorPropDelayPair2;
        private A200CompUIPassFailIndicator m_passFailWireMapPair2;
        private A200CompUILabel m_labelLengthForPairs;
        private A200CompUIPassFailIndicator m_passFailIndicatorPropDelayPair1;
        private A200CompUIPassFailIndicator m_passFailWireMapPair1;
        private A200CompUIPassFailIndicator m_passFailIndicatorLengthPair1;
        private A200CompUIReadOnlyTextBox m_txtPinsPair2;
        private A200CompUILabel m_labelPair;
        private A200CompUIReadOnlyTextBox m_txtLengthPair1;
        private A200CompUIReadOnlyTextBox m_txtLengthPair4;
        private A200CompUIReadOnlyTextBox m_txtFaultDistPair4;
        private A200CompUILabel m_labelPins;
        private A200CompUIReadOnlyTextBox m_txtLengthPair2;
        private A200CompUIReadOnlyTextBox m_txtFaultDistPair3;
        private A200CompUILabel m_labelWireMapTestResult;
        private A200CompUIReadOnlyTextBox m_txtLengthPair3;
        private A200CompUIReadOnlyTextBox m_txtFaultDistPair2;
        private A200CompUILabel m_labelFaultDist;
        private A200CompUIReadOnlyTextBox m_txtPropDelayPair4;
        private A200CompUIReadOnlyTextBox m_txtFaultDistPair1;
        private A200CompUIReadOnlyTextBox m_txtPropDelayPair3;
        private A200CompUIReadOnlyTextBox m_txtPair1;
        private A200CompUIReadOnlyTextBox m_txtPropDelayPair2;
        private A200CompUIReadOnlyTextBox m_txtWireMapTestResultsPair4;
        private A200CompUIReadOnlyTextBox m_txtPropDelayPair1;
        private A200CompUIReadOnlyTextBox m_txtPair2;
        private A200CompUIReadOnlyTextBox m_txtWireMapTestResultsPair3;
        private A200CompUIReadOnlyTextBox m_txtPair3;
        private A200CompUIReadOnlyTextBox m_txtWireMapTestResultsPair2;
        private A200CompUIReadOnlyTextBox m_txtPair4;
        private A200CompUIReadOnlyTextBox m_txtWireMapTestResultsPair1;
        private A200CompUIReadOnlyTextBox m_txtPinsPair1;
        private A200CompUIReadOnlyTextBox m_txtPinsPair4;
        private A200CompUIReadOnlyTextBox m_txtPinsPair3;
        private A200CompUILabel m_labelPropDelayForPairs;
        /// <summary>
        /// Overall expert-mode verdict placed directly on the page and recolored in
        /// setExpertModeControls.
        /// </summary>
        private A200CompUIPassFailIndicator m_PassFailVerdict;
        /// <summary>
        /// Label attached to m_statusGlobal through its Label property.
        /// </summary>
        private A200CompUILabel m_lblStatus;
        /// <summary>
        /// Global status box; Idle is shown here as Pending.
        /// </summary>
        private A200CompUIReadOnlyTextBox m_statusGlobal;

        #endregion //Component Designer generated code
    }

    #endregion //CableTestSummaryPage
}
