/*
 * Builds the cable-test part of a test summary by reading three page models and writing validated
 * values into the shared TestSummaryHelper instance. The constructor fetches the cable test, test
 * statistics and expert mode page models, refreshes each with Update, and then calls the section
 * writers in a fixed order: start time, test status, overall verdict, worst results, then per-pair
 * wire map, propagation delay and length. Almost every value is first passed through
 * GetValidValueFromMDF under a node name and then stored with SetTestSummaryNode under that same
 * name, with m_nodeType as a scratch slot between the two calls. The three per-pair sections each
 * call CloneGroup four times, fill one pair's ID and pin nodes after each call, write the measured
 * values and verdicts for pairs 1 to 4, and finish with RemoveGroup on the same group name.
 * Lengths above 120 and delays above 1000 are replaced by the texts >120 and >1000.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using System;

    using Ralsanex.Protocol.CableTest.Presentation;
    using Ralsanex.Protocol.Design.DataExtractor;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
    using Ralsanex.Protocol.TestCaseHandler.Presentation;

    /// <summary>
    /// Data extractor section for cable test results 
    /// </summary>
    public class CableTestResultDataExtractorSection : TestResultsDataExtractorSection
    {
        /// <summary>
        /// Serves as the separator when a pin color string is split and as the joiner between the
        /// Pins label and the pin text; splitting on this single space with StringSplitOptions.None
        /// keeps empty entries, so two adjacent spaces yield an empty token.
        /// </summary>
        private const string BLANK_SPACE = " ";

        /// <summary>
        /// Source of the start time and test condition; fetched and refreshed in the constructor
        /// before any section reads it.
        /// </summary>
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        
        /// <summary>
        /// Source of the overall pass/fail verdict written by AddSectionVerdict.
        /// </summary>
        private readonly ExpertModePageModel m_expertModePageModel;
        
        /// <summary>
        /// Source of every cable value: pin colors, pair IDs, wire map results, propagation delays,
        /// lengths, skew, their verdicts and display states; its Typed properties such as
        /// WireMapTyped hold a pair ID that selects one pair's element.
        /// </summary>
        private readonly CableTestPageModel m_cableTestPageModel;
        
        /// <summary>
        /// Scratch slot reused by every section: it holds the value returned by
        /// GetValidValueFromMDF only until the following SetTestSummaryNode call, so between writes
        /// it holds whatever the last lookup returned.
        /// </summary>
        private string m_nodeType = string.Empty;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CableTestResultDataExtractorSection"/> class.
        /// </summary>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="servicesProvider">
        /// The services Provider.
        /// </param>
        public CableTestResultDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            
            // Each model is requested with a PageModelID built from its type and the same second
            // argument 1; the result is cast explicitly, so a model of another type throws
            // InvalidCastException here, while a null result passes the cast and fails at the
            // first Update call.
            var cableTestPageModelID = new PageModelID(typeof(CableTestPageModel), 1);
            m_cableTestPageModel = (CableTestPageModel)PageModelProvider.GetPageModel(cableTestPageModelID); 

            // The statistics model is fetched the same way; it supplies the start time and the
            // test condition.
            var testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(testStatisticsPageModelID);

            // The expert mode model is fetched the same way; only its verdict is read.
            var expertModePageModelID = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModePageModelID);

            // Update runs on all three models before any section reads them, so every section sees
            // refreshed values; moving a section call above these lines would make it read the
            // models before the refresh.
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            
            // The cable test model is refreshed after the other two, still before the first
            // section call.
            m_cableTestPageModel.Update();

            // Sections write into the shared TestSummaryHelper instance in this order.
            AddSectionTime();
            AddSectionTestStatus();
            AddSectionVerdict();
            // The worst results are written before the per-pair sections; AddWireMapSection reads
            // WireMapTyped again to decide whether distance-to-fault values are written.
            AddSectionWorstResults();
            // The three per-pair sections run last; each one calls CloneGroup and then RemoveGroup
            // on its own group name within a single call.
            AddWireMapSection();
            AddPropDelaySection();
            AddLengthSection();
        }

	    /// <summary>
	    /// Adds the section time.
	    /// </summary>
	    private void AddSectionTime()
        { 
            // The start time is stored as read: unlike the other nodes it is not passed through
            // GetValidValueFromMDF, and it uses the two-argument SetTestSummaryNode.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
        }

	    /// <summary>
	    /// Adds the section test status.
	    /// </summary>
	    private void AddSectionTestStatus()
        { 
            // The raw test condition is looked up under testStatus and the returned value, not the
            // raw one, is stored; the same node name is used for the lookup and the write, a
            // pairing kept by every validated node in this class.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_testStatisticsPageModel.TestCondition.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeType);
        }

	    /// <summary>
	    /// Adds the section verdict.
	    /// </summary>
	    private void AddSectionVerdict()
        {
            // The overall verdict is read from the expert mode model, not from the cable test
            // model's per-measurement verdicts that later sections write.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("passFailVerdict", m_expertModePageModel.ExpertModeVerdictTyped.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("passFailVerdict", m_nodeType);
        }

        /// <summary>
        /// Writes one wireMapPair group per cable pair with its pair ID, pins and wire map result,
        /// then distance-to-fault lengths when the selected pair's result is an open or a short,
        /// then the four per-pair verdicts. The distance and verdict nodes are written after the
        /// fourth group is filled, again in pair order 1 to 4.
        /// </summary>
        protected void AddWireMapSection()
        {
            // The pin color value is split on single spaces and only its first two tokens are
            // used; with fewer than two tokens the index [1] throws IndexOutOfRangeException, and
            // any further tokens are dropped.
            string[] pin0Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            // CloneGroup is called before each pair is filled, four times in all, and RemoveGroup
            // on the same name closes the section; the arguments false, true match those passed to
            // every per-pair SetTestSummaryNode call in the three per-pair sections.
            TestSummaryHelper.GetInstance().CloneGroup("wireMapPair", false, true);
            // The pair label comes from StringLoader.GetPairID and is validated under wireMapPair,
            // the same name as the cloned group.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair1));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPair", m_nodeType, false, true);
            // The two pin tokens are joined with no separator after the Pins label and one space:
            // for a pin color value of "1 2" the text becomes the Pins label followed by " 12".
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin0Array[0] + pin0Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPins", m_nodeType, false, true);
            // The wire map enum value is turned into display text by StringLoader.GetWireMapResult
            // before validation; the element's DisplayState is passed on the next line.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testResult", m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).Value));
            // DisplayState is converted to EObjectState by an enum cast, which maps by underlying
            // numeric value and not by name, so the states line up only while both enums keep
            // matching numeric values.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testResult", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair1).DisplayState));
            // Clones the group for the second pair; the same clone-then-fill step repeats for
            // pairs 2, 3 and 4.
            TestSummaryHelper.GetInstance().CloneGroup("wireMapPair", false, true);

            // Same steps as pair 1 with PairIdPair2; System.StringSplitOptions here is the same
            // type as the unqualified name used elsewhere.
            string[] pin1Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new[] { BLANK_SPACE }, System.StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair2));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin1Array[0] + pin1Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPins", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testResult", m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testResult", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair2).DisplayState));
            TestSummaryHelper.GetInstance().CloneGroup("wireMapPair", false, true);

            // Third pair, same steps with PairIdPair3.
            string[] pin2Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair3));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin2Array[0] + pin2Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPins", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testResult", m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testResult", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair3).DisplayState));
            TestSummaryHelper.GetInstance().CloneGroup("wireMapPair", false, true);

            // Pair 4 is filled with no CloneGroup after it, so the number of clones equals the
            // number of pairs.
            string[] pin3Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair4));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin3Array[0] + pin3Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPins", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testResult", m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testResult", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapModelElement(EPairId.PairIdPair4).DisplayState));

            // WireMapTyped.Value is a pair ID; this reads that pair's wire map result, the same
            // value AddSectionWorstResults reports as the overall wire map, and the switch acts
            // only on it.
            var wireMap = m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value;
            // Only three results produce distance-to-fault nodes; for any other EWireMapResults
            // value the switch matches nothing and no distToFaultValueMeter node is written.
            switch (wireMap)
            {
                // For an open, each pair's measured length in meters, capped by
                // checkLengthMeterValue, is written as its distance to fault in pair order 1 to 4,
                // with that pair's length DisplayState. For example, lengths 35.2, 35.4, 120.5 and
                // 12 are written as 35.2, 35.4, >120 and 12.
                case EWireMapResults.WireMapvalueOpen:
                   m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                   TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState));
                   m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                   TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState));
                   m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                   TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState));
                   m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                   TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState));
                   break;

                // Same body as the open case: the four pair lengths are written under the same
                // node name whatever the kind of short.
                case EWireMapResults.WireMapvalueShortWires:
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState));
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState)); 
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState));
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState));
                    break;

                // Same body again; the three cases differ only in which result reaches them.
                case EWireMapResults.WireMapvalueShortBetweenPair:
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState));
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState));
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState));
                    m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("distToFaultValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("distToFaultValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState));
                    break;
            }

            // Per-pair wire map verdicts follow the distance nodes; each is converted by GetResult
            // before validation and sent with its own verdict element's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPassFailVerdict", GetResult(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPassFailVerdict", GetResult(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPassFailVerdict", GetResult(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapPassFailVerdict", GetResult(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState));

            // Closes the section once all four pairs and the trailing value and verdict nodes have
            // been written.
            TestSummaryHelper.GetInstance().RemoveGroup("wireMapPair");
        }

        /// <summary>
        /// Same layout as AddWireMapSection without the wire map result and fault distances: four
        /// cloned propDelayPair groups with pair ID and pins, then four capped delay values and
        /// four verdicts, then RemoveGroup on propDelayPair.
        /// </summary>
        protected void AddPropDelaySection()
        {
            // Pin tokens are split and joined as in the wire map section, with the same need for
            // at least two tokens.
            string[] pin0Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            TestSummaryHelper.GetInstance().CloneGroup("propDelayPair", false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair1));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin0Array[0] + pin0Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPins", m_nodeType, false, true);
            // Second clone; as in the wire map section, a clone precedes each of the four pairs.
            TestSummaryHelper.GetInstance().CloneGroup("propDelayPair", false, true);

            // From pair 2 on, the pair ID is written before the pin string is split; the split
            // only fills a local array, so this order leaves the written nodes unchanged.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair2));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPair", m_nodeType, false, true); 
            string[] pin1Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new[] { BLANK_SPACE }, System.StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin1Array[0] + pin1Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPins", m_nodeType, false, true);
            TestSummaryHelper.GetInstance().CloneGroup("propDelayPair", false, true);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair3));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPair", m_nodeType, false, true);     
            string[] pin2Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin2Array[0] + pin2Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPins", m_nodeType, false, true);
            TestSummaryHelper.GetInstance().CloneGroup("propDelayPair", false, true);

            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair4));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPair", m_nodeType, false, true);  
            string[] pin3Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin3Array[0] + pin3Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPins", m_nodeType, false, true);  

            // Each pair's delay text goes through checkPropDelay, so a value above 1000 is written
            // as >1000; for example 512 stays 512 and 1200.5 becomes >1000.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayValueNs", checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayValueNs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair1).DisplayState)); 
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayValueNs", checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayValueNs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair2).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayValueNs", checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayValueNs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair3).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayValueNs", checkPropDelay(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayValueNs", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropagationDelayModelElement(EPairId.PairIdPair4).DisplayState));
             
            // Per-pair delay verdicts, each converted by GetResult and sent with its verdict
            // element's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPassFailVerdict", GetResult(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPassFailVerdict", GetResult(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPassFailVerdict", GetResult(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayPassFailVerdict", GetResult(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState));

            // Closes the propagation delay section after the values and verdicts.
            TestSummaryHelper.GetInstance().RemoveGroup("propDelayPair");
        }

        /// <summary>
        /// Adds the length section.
        /// </summary>
        public void AddLengthSection()
        {
            // Here the cloned group is named lengthResPins, after the pins node, while the pair ID
            // node is lengthResPair; RemoveGroup at the end uses the same lengthResPins name.
            string[] pin0Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair1).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            TestSummaryHelper.GetInstance().CloneGroup("lengthResPins", false, true);
            // The pair ID is validated under lengthResPair, a name that differs from the group
            // cloned above.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair1));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin0Array[0] + pin0Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPins", m_nodeType, false, true);
            // Clone for the next pair, repeated before pairs 2, 3 and 4 as in the other per-pair
            // sections.
            TestSummaryHelper.GetInstance().CloneGroup("lengthResPins", false, true);

            string[] pin1Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair2).Value.Split(new[] { BLANK_SPACE }, System.StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair2));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin1Array[0] + pin1Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPins", m_nodeType, false, true);
            TestSummaryHelper.GetInstance().CloneGroup("lengthResPins", false, true);

            string[] pin2Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair3).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair3));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin2Array[0] + pin2Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPins", m_nodeType, false, true);
            TestSummaryHelper.GetInstance().CloneGroup("lengthResPins", false, true);

            string[] pin3Array = m_cableTestPageModel.GetPinColorModelElement(EPairId.PairIdPair4).Value.Split(new[] { BLANK_SPACE }, StringSplitOptions.None);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPair", m_cableTestPageModel.StringLoader.GetPairID(EPairId.PairIdPair4));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPair", m_nodeType, false, true);
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPins", m_cableTestPageModel.StringLoader.Pins + BLANK_SPACE + pin3Array[0] + pin3Array[1]);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPins", m_nodeType, false, true);

            // Per-pair lengths are requested in meters through GetValue(ThresholdUnitMeter) and
            // capped at 120 by checkLengthMeterValue, each sent with its length element's
            // DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair1).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair2).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair3).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResValueMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResValueMeter", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthModelElement(EPairId.PairIdPair4).DisplayState));

            // Per-pair length verdicts, each converted by GetResult and sent with its verdict
            // element's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPassFailVerdict", GetResult(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair1).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPassFailVerdict", GetResult(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair2).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPassFailVerdict", GetResult(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair3).DisplayState));
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthResPassFailVerdict", GetResult(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthResPassFailVerdict", m_nodeType, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(EPairId.PairIdPair4).DisplayState));

            // Closes the length section under the same lengthResPins name that was cloned.
            TestSummaryHelper.GetInstance().RemoveGroup("lengthResPins");
        }

	    /// <summary>
	    /// Adds the section worst results.
	    /// </summary>
        private void AddSectionWorstResults()
        {
            // wire map
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMap", m_cableTestPageModel.StringLoader.GetWireMapResult(m_cableTestPageModel.GetPairWireMapModelElement(m_cableTestPageModel.WireMapTyped.Value).Value));
            // Each worst-result node picks one pair's element through the pair ID held by a Typed
            // property and is sent with that Typed property's own DisplayState, not the pair
            // element's; these calls use the overload without the two boolean arguments.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMap", m_nodeType, (EObjectState)(m_cableTestPageModel.WireMapTyped.DisplayState));
            // The wire map verdict belongs to the same pair as the result above and reuses
            // WireMapTyped's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("wireMapVerdict", GetResult(m_cableTestPageModel.GetPairWireMapVerdictModelElementTyped(m_cableTestPageModel.WireMapTyped.Value).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wireMapVerdict", m_nodeType, (EObjectState)(m_cableTestPageModel.WireMapTyped.DisplayState));

            //prop delay
            if (m_cableTestPageModel.PropDelayTyped.DisplayState != DisplayState.Unapplicable && m_cableTestPageModel.PropDelayTyped.DisplayState != DisplayState.Unsupported)
            {
                // The delay value is written only when PropDelayTyped is neither Unapplicable nor
                // Unsupported; it is the selected pair's value as read, not passed through
                // checkPropDelay, and is written with no DisplayState.
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayNs", m_cableTestPageModel.GetPairPropagationDelayModelElement(m_cableTestPageModel.PropDelayTyped.Value).Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayNs", m_nodeType);
            }

            // The delay verdict is written even when the value above was skipped, carrying
            // PropDelayTyped's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("propDelayVerdict", GetResult(m_cableTestPageModel.GetPairPropDelayVerdictModelElementTyped(m_cableTestPageModel.PropDelayTyped.Value).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayVerdict", m_nodeType, (EObjectState)(m_cableTestPageModel.PropDelayTyped.DisplayState));

            //skew
            if (m_cableTestPageModel.SkewDelayTyped.DisplayState != DisplayState.Unapplicable && m_cableTestPageModel.SkewDelayTyped.DisplayState != DisplayState.Unsupported)
            {
                // Skew is converted with Convert.ToInt32 before validation: a floating value is
                // rounded to nearest with ties to even, so 2.5 gives 2 and 3.5 gives 4, and a
                // string must hold an integer or FormatException is thrown.
                m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("delaySkewNs", Convert.ToInt32(m_cableTestPageModel.SkewDelayTyped.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("delaySkewNs", m_nodeType);
            }

            // The skew verdict comes from SkewDelayVedict directly, not from a per-pair element,
            // and is written whatever the skew value's DisplayState.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("delaySkewVerdict", GetResult(m_cableTestPageModel.SkewDelayVedict.Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("delaySkewVerdict", m_nodeType, (EObjectState)(m_cableTestPageModel.SkewDelayVedict.DisplayState));

            // length  
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthMeter", checkLengthMeterValue(m_cableTestPageModel.GetPairLengthModelElement(m_cableTestPageModel.LengthTyped.Value).GetValue(SuiConversion.LengthUnit.ThresholdUnitMeter)));
            // The length is taken from the pair selected by LengthTyped, in meters and capped at
            // 120, and written with LengthTyped's DisplayState.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthMeter", m_nodeType, (EObjectState)(m_cableTestPageModel.LengthTyped.DisplayState)); 
            // The length verdict belongs to the same selected pair.
            m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("lengthVerdict", GetResult(m_cableTestPageModel.GetPairLengthVerdictModelElementTyped(m_cableTestPageModel.LengthTyped.Value).Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthVerdict", m_nodeType, (EObjectState)(m_cableTestPageModel.LengthTyped.DisplayState)); 
        }

        private string checkPropDelay (string propDelay)
        {
            var propDelayNum = Convert.ToDouble(propDelay);
            // The comparison is strict: 1000 stays 1000 and 1000.01 becomes >1000; otherwise the
            // original text is returned, so its formatting is kept as read.
            if (propDelayNum > 1000.0)
            {
                propDelay = ">1000";
            }

            return propDelay;
        }

        /// <summary>
        /// Same check as checkPropDelay with a limit of 120, used for every length and
        /// distance-to-fault value in meters; parsing follows the current culture and throws
        /// FormatException on empty or non-numeric text.
        /// </summary>
        private string checkLengthMeterValue (string length)
        {
            var lengthNum = Convert.ToDouble(length);
            // The comparison is strict: 120 stays 120, 120.3 becomes >120, and zero or negative
            // lengths are returned unchanged.
            if (lengthNum > 120.0)
            {
                length = ">120";
            }

            return length;
        }
    }
}
