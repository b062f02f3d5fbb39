/*
 * Records WIS alarm durations into the test summary for an RFC 2544 report, extending the general
 * alarms section. The constructor loads Ethernet port page model instance 1. Only when port 1's
 * type selection index is 4 does it load WIS page model instance 1. If that model is found, the
 * constructor calls its Update and then writes twelve alarm-second values. Each value is passed
 * through GetValidNumericValue and then stored under a fixed node key in the shared
 * TestSummaryHelper instance. All of this happens in the constructor, so creating the section is
 * what fills in the summary.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public sealed class Rfc2544AlarmsDataExtractorSection : AlarmsDataExtractorSection
    {
        /// <summary>
        /// Read once in the constructor, only to check port 1's type selection.
        /// </summary>
        private readonly EthernetPortPageModel m_ethernetPortPageModel;
        /// <summary>
        /// Stays null unless port 1's type index is 4 and the provider returns a WIS model, so
        /// AddReportSectionWisAlarm only runs once this is set.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;
        /// <summary>
        /// Scratch value reused for each alarm; after construction it holds the last one written,
        /// the WIS link seconds.
        /// </summary>
        private string m_nodeValue = String.Empty;

        public Rfc2544AlarmsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            var pageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            // Page models are looked up by their type together with instance number 1.
            m_ethernetPortPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(pageModelID);
            // Any index other than 4 means this section writes no WIS alarm nodes at all.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == 4)
            {
                var wisPageModelId = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelId);
                if (m_wisPageModel != null)
                {
                    // Update is called before AddReportSectionWisAlarm reads any Seconds value
                    // from the model.
                    m_wisPageModel.Update();
                    AddReportSectionWisAlarm();
                }
            }
        }

        /// <summary>
        /// Writes one summary node per WIS alarm, each keyed by the alarm name followed by
        /// "AlarmSeconds", and each passes the same true flag.
        /// </summary>
        private void AddReportSectionWisAlarm()
        {
            m_nodeValue = string.Empty;
            // Each block clears m_nodeValue and then at once overwrites it, so only the converted
            // Seconds text is ever stored.
            m_nodeValue = GetValidNumericValue(m_wisPageModel.Sef.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("sefAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.Lof.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("lofAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.AisL.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("aislAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.RdiL.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("rdilAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.AisP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("aispAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.RdiP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("rdipAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.LcdP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("lcdpAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.LopP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("loppAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.PlmP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("plmpAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.UneqP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("uneqpAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.ErdiP.Seconds);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("erdipAlarmSeconds", m_nodeValue, true); 

            m_nodeValue = string.Empty;
            m_nodeValue = GetValidNumericValue(m_wisPageModel.LinkWis.Seconds);
			// Unlike the other keys, this one does not follow its property name: LinkWis is stored
			// as "wislink".
			TestSummaryHelper.GetInstance().SetTestSummaryNode("wislinkAlarmSeconds", m_nodeValue, true); 
        } 
    }
}
