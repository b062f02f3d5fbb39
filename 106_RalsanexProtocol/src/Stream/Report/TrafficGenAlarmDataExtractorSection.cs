/*
 * Fills the test summary with alarm seconds for a traffic generator test, all from the
 * constructor. It looks up the traffic generator result page model. When port 1 has the 10GIG_WAN
 * optical interface type and the WIS page model exists, it also refreshes that model and writes
 * its alarm counters. Then it calls the QoS, frame loss and out-of-sequence steps in that fixed
 * order. Each step is virtual, so a derived override runs before the derived constructor body and
 * cannot rely on fields that body sets.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;

namespace Ralsanex.Protocol.Stream.Report
{
    public class TrafficGenAlarmDataExtractorSection : AlarmsDataExtractorSection
    {
        private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
        private readonly WisPageModel m_wisPageModel;

        public TrafficGenAlarmDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // PageModelProvider must implement IProtocolModelProviderProvider, or this cast throws
            // InvalidCastException.
            ISimplifiedTestConfiguration model = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().
                                                                   SimplifiedTestConfigurationModel;

            PageModelID trafficGenResultPageModelId = new PageModelID(typeof(TrafficGenResultPageModel), 1);
            // A null result is kept as is, and the frame loss and out-of-sequence steps then
            // dereference it without a check.
            m_trafficGenResultPageModel = (TrafficGenResultPageModel) PageModelProvider.GetPageModel(trafficGenResultPageModelId);

            // On any other interface type m_wisPageModel stays null.
            if (model.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID wisPageModelId = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelId);

                // AddReportSectionWisAlarm reads m_wisPageModel without a check, so it is only
                // called here, after this null test.
                if (m_wisPageModel != null)
                {
                    // Update runs before any Seconds value is read.
                    m_wisPageModel.Update();
                    AddReportSectionWisAlarm();
                }
            }

            AddQosSection();
            AddReportSectionAlarmFrameLoss();
            AddReportSectionAlarmOutOfSequence();

        }

        protected virtual void AddReportSectionWisAlarm()
        {

            // Each of the twelve alarms goes through GetValidNumericValue and is stored under a
            // literal node name, with true as the third argument and no state, unlike the frame
            // loss and out-of-sequence nodes.
            string strASec = GetValidNumericValue(m_wisPageModel.Sef.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("sefAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.Lof.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lofAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.AisL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("aislAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.RdiL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("rdilAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.AisP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("aispAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.RdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("rdipAlarmSeconds", strASec, true);
            
            strASec = GetValidNumericValue(m_wisPageModel.LcdP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("lcdpAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.LopP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("loppAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.PlmP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("plmpAlarmSeconds", strASec, true);

            strASec = GetValidNumericValue(m_wisPageModel.UneqP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("uneqpAlarmSeconds", strASec, true);
            
            strASec = GetValidNumericValue(m_wisPageModel.ErdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("erdipAlarmSeconds", strASec, true);
            
            strASec = GetValidNumericValue(m_wisPageModel.LinkWis.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("wislinkAlarmSeconds", strASec, true);
        }

        /// <summary>
        /// Empty hook for derived classes; it runs after the WIS step and before frame loss.
        /// </summary>
        protected virtual void AddQosSection()
        {
            // doing nothing
        }

        protected virtual void AddReportSectionAlarmFrameLoss()
        {
            var validValue = GetValidNumericValue(m_trafficGenResultPageModel.FrameLoss.Seconds);
            // DisplayState is cast to EObjectState and passed along, so the node keeps the display
            // state of the frame loss counter.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameloss", validValue, true, (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState));
        }

        protected virtual void AddReportSectionAlarmOutOfSequence()
        {
            var validValue = GetValidNumericValue(m_trafficGenResultPageModel.OutOfSequence.Seconds);
            // Same pattern as frame loss, using the out-of-sequence seconds and display state
            // under the outOfSequence node.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("outOfSequence", validValue, true, (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState));
        }
    }
}
