/*
 * Writes the cable test settings section of the test summary. The values come from the first cable
 * test page model and a stored length unit setting. Wiring standard, length unit, propagation
 * delay and delay skew thresholds are each passed through the MDF lookup and written with their
 * display state. The length threshold is written under a meter node and is converted from feet
 * when the stored unit is feet.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using System;
    using Design.DataExtractor;
    using Design.Presentation;
    using static Design.Presentation.SuiConversion;
    using Design.Presentation.CF;
    using CableTest.Presentation;

    public class CableTestTestTypeDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// Feet per meter; dividing a feet length by it gives meters.
        /// </summary>
        private const double M_FEET_TO_MEETER = 3.280839895;
        private readonly CableTestPageModel m_cableTestPageModel;
        private readonly LengthUnit m_lengthUnit;

        /// <summary>
        /// Constructs an object of type CableTestTestTypeDataExtractorSection.
        /// </summary>
        /// <param name="provider">An object of type IPageModelProvider.</param>
        /// <param name="servicesProvider">An object of type ICommonServicesProvider.</param>
        public CableTestTestTypeDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            var pageID = new PageModelID(typeof(CableTestPageModel), 1);
            m_cableTestPageModel = (CableTestPageModel)PageModelProvider.GetPageModel(pageID);
            m_cableTestPageModel.Update();

            // Reads the stored length unit as an integer setting and casts it to LengthUnit. It is
            // read once at construction, and the meter conversion below depends on it.
            m_lengthUnit = (LengthUnit)((SuiSetting<int>)this.Services.SettingManager.GetSuiSetting("CableTest_LengthUnit")).Value;

            // The whole section is written during construction, right after the page model update.
            AddTestTypeSection();
        }

        private void AddTestTypeSection()
        {
            string item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wiringStd", m_cableTestPageModel.WiringStandard.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wiringStd", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.WiringStandard.DisplayState));

            // This node uses the page model's typed threshold unit, not the stored setting read in
            // the constructor.
            item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("lengthUnit", m_cableTestPageModel.StringLoader.GetLengthUnitItem((LengthUnit)this.m_cableTestPageModel.LengthThresholdUnitTyped.Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthUnit", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.LengthThresholdUnitTyped.DisplayState));

            item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("propDelayThresholdNs", m_cableTestPageModel.PropDelayThreshold.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("propDelayThresholdNs", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.PropDelayThreshold.DisplayState));

            item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("delaySkewThresholdNs", m_cableTestPageModel.SkewDelayThreshold.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("delaySkewThresholdNs", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.SkewDelayThreshold.DisplayState));

            // Compares the display strings of the feet unit and the stored unit, so conversion
            // happens only when they render alike. Example: a threshold of 100 feet gives 100 /
            // 3.280839895 = 30.48, which formats as 30.5 with N1.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit))
            {
                item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("lengthThresholdMeter", ((Convert.ToDouble(this.m_cableTestPageModel.LengthThreshold.Value)) / M_FEET_TO_MEETER).ToString("N1"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthThresholdMeter", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.LengthThreshold.DisplayState));
            }
            else
            {                
                // Otherwise the threshold value is passed through unchanged.
                item = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("lengthThresholdMeter", this.m_cableTestPageModel.LengthThreshold.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("lengthThresholdMeter", item, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(this.m_cableTestPageModel.LengthThreshold.DisplayState));
            }
        }
    }
}
