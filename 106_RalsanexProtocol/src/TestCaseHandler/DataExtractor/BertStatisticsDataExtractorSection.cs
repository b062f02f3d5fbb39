/*
 * Builds the BERT statistics report section. It fetches the pattern, MAC, Ethernet port and
 * expert-mode BERT page models, updates all four, and then writes the receive-rate node from the
 * MAC model's utilization value. All of this happens in the constructor after the base class has
 * stored the provider and services.
 */
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Bert.DataExtractor;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    public class BertStatisticsDataExtractorSection : DataExtractorSection
    {
        #region Members
        private readonly PatternPageModel m_patternPageModel;
        private readonly MacPageModel m_macPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        #endregion

        #region Constructors
        public BertStatisticsDataExtractorSection(A300.Ethernet.IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            PageModelID PatternId = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(PatternId);

            PageModelID MacId = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(MacId);

            PageModelID PortId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(PortId);

            PageModelID expertModeBertId = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel)PageModelProvider.GetPageModel(expertModeBertId);

            //Update pages
            m_patternPageModel.Update();
            m_macPageModel.Update();
            m_portPageModel.Update();
            m_expertModeBertPageModel.Update();

            // This virtual method is called from the constructor. An override in a derived class
            // runs before that derived constructor's body, so fields the derived class assigns are
            // still unset inside it.
            AddReportSectionRxRate();
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is used to Add Report Section Rx Rate node in Mdf
        /// </summary>
        protected virtual void AddReportSectionRxRate()
        {
            // The value comes from Utilization.Value rather than an alarm Seconds value.
            // SetTestSummaryNode is called without the third argument that the alarm sections pass
            // as true.
            string lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(BertMDFParameters.m_strRxRate, m_macPageModel.Utilization.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(BertMDFParameters.m_strRxRate, lValue);
        }
        #endregion
    }
}
