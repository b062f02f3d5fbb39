/*
 * Builds the BERT alarm report section on top of AlarmsDataExtractorSection, whose constructor has
 * already written LOS, link-down, frequency and fault nodes before this constructor body runs. It
 * fetches the pattern and Ethernet port models and updates the pattern model. When port 1 type
 * index is 4, it also fetches and updates the WIS model and writes twelve WIS alarm-seconds nodes.
 * Last, it writes no-traffic and pattern-loss seconds for every port type. These values go through
 * GetValidNumericValue rather than GetValidValueFromMDF.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Bert.DataExtractor;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class BertAlarmsDataExtractorSection : AlarmsDataExtractorSection
    {
        private readonly PatternPageModel m_patternPageModel;
        private readonly EthernetPortPageModel m_ethernetPortPageModel;
        private readonly WisPageModel m_wisPageModel;

        public BertAlarmsDataExtractorSection( IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // These fields are assigned only after the base constructor has finished writing its
            // nodes.
            PageModelID PatternId = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(PatternId);

            PageModelID PortId = new PageModelID(typeof(EthernetPortPageModel), 1);  
            m_ethernetPortPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(PortId);

            m_patternPageModel.Update();

            // m_wisPageModel is assigned only on this branch. For any other index it stays null,
            // so AddReportSectionWisAlarm may only be reached from inside the null check below.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == 4) // Port Type = ETH-OTU
            {
                PageModelID wisId = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisId);
                
                // The null check guards against the provider returning no WIS model. A direct cast
                // lets null through, and without the check Update would throw.
                if (m_wisPageModel != null)
                {
                    m_wisPageModel.Update();
                    AddReportSectionWisAlarm();
                }

            }
            
            AddReportSectionAlarmNoTrafficPatternLoss();
        }

        /// <summary>
        /// Each WIS Seconds value is normalized before it is written. Null or empty text passes
        /// through, numeric text is reformatted with the invariant culture, and non-numeric text
        /// throws FormatException, which stops the remaining nodes from being written. An override
        /// replaces all twelve writes together.
        /// </summary>
        protected virtual void AddReportSectionWisAlarm()
        {
            string lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.Sef.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strSef, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.Lof.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strLof, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.AisL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strAisL, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.RdiL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strRdiL, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.AisP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strAisP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.RdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strRdiP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.LcdP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strLcdP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.LopP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strLopP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.PlmP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strPlmP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.UneqP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strUneqP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.ErdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strErdiP, lValue, true);

            lValue = DataExtractorSection.GetValidNumericValue(m_wisPageModel.LinkWis.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strLinkWis, lValue, true);
        }

        /// <summary>
        /// This runs for every port type, after the optional WIS nodes. GetValidNumericValue keeps
        /// the decimal's scale, so "12.50" is written as "12.50" and "3" as "3".
        /// </summary>
        protected virtual void AddReportSectionAlarmNoTrafficPatternLoss()
        {
            string lValue = DataExtractorSection.GetValidNumericValue(m_patternPageModel.NoTraffic.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strNoTrafficAlarm, lValue, true);

            // Pattern loss is written after no traffic. If the no-traffic value throws during
            // parsing, this node is not written either.
            lValue = DataExtractorSection.GetValidNumericValue(m_patternPageModel.PatternLoss.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strPatternLossAlarm, lValue, true);
        }
    }
}
