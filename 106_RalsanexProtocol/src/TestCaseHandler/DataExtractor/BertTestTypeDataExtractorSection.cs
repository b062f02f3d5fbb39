/*
 * Fills the test-type part of the test summary from five page models: port, traffic stream, expert
 * mode, expert mode BERT and SDT configuration. The constructor fetches each model under index 1,
 * calls Update on each, then writes four nodes in order: no-traffic time, BERT verdict type, BERT
 * threshold and SDT threshold. Each value is mapped through GetValidValueFromMDF before
 * SetTestSummaryNode stores it.
 */
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    public class BertTestTypeDataExtractorSection : DataExtractorSection
    {
        #region Private data members

        private readonly EthernetPortPageModel m_portPageModel;
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly ExpertModePageModel m_expertModePageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        private readonly SdtConfigurationPageModel m_sdtConfigPageModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Direct casts throw InvalidCastException if the provider returns another type.
        /// </summary>
        public BertTestTypeDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            PageModelID id = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(id); 

            id = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(SdtConfigurationPageModel), 1);
            m_sdtConfigPageModel = (SdtConfigurationPageModel)PageModelProvider.GetPageModel(id);

            // update the pagemodel to load configuration
            m_portPageModel.Update();
            // The updates must come before the row methods, which read these models' values.
            m_streamPageModel.Update();
            m_expertModePageModel.Update();
            m_expertModeBertPageModel.Update();
            m_sdtConfigPageModel.Update();

            addNoTrafficTimeRow();
            addBERPassFailVerdictRow();
            addThresholdRow();
            addSDTThresholdRow();
        }

        #endregion

        #region base class overrides for Bert Functions

        private void addNoTrafficTimeRow()
        {
            // The configured no-traffic time is divided by 1000 before conversion, so "2500"
            // becomes "2.5". Parsing and formatting both use the current culture.
            string sdtNoTrafficTime = TestSummaryHelper.GetInstance().GetValidValueFromMDF("noTrafficTimeMs", System.Convert.ToString((System.Convert.ToDouble(m_sdtConfigPageModel.SdtNoTrafficTime.Value) / 1000d)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("noTrafficTimeMs", sdtNoTrafficTime);
        }

        private void addBERPassFailVerdictRow()
        {
            PassFailVerdict passFailVerdict;
            // Expert mode off always gives Disabled. Otherwise a rate threshold unit gives
            // BitErrorRate, and any other unit falls through to BitErrorCount.
            if (m_expertModePageModel.ExpertModeStatusTyped.Value == false)
            {
                passFailVerdict = PassFailVerdict.Disabled;
            }
            else if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value == ThresholdUnit.ThresholdUnitRate)
            {
               passFailVerdict = PassFailVerdict.BitErrorRate;
            }
            else
            {
               passFailVerdict = PassFailVerdict.BitErrorCount;
            }
            // The enum name, for example "BitErrorRate", is the key passed to the string loader to
            // get the display text.
            string passFailVerdictName = TestSummaryHelper.GetInstance().
                                            GetValidValueFromMDF("passFailVerdictType", m_expertModeBertPageModel.StringLoader.GetVerdictThresholdItem(passFailVerdict.ToString()));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("passFailVerdictType", passFailVerdictName);
        }

        private void addThresholdRow()
        {
            // The BERT threshold string is passed on without any unit conversion.
            string berThreshold = TestSummaryHelper.GetInstance().GetValidValueFromMDF("berThreshold", m_expertModeBertPageModel.BitErrorThreshold.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("berThreshold", berThreshold);
        }

        private void addSDTThresholdRow()
        {
            // User setting Sdt Threshold in ms unit unlike BERT Threshold.
            // Service Disruption threshold Mdf values expected in Seconds unit hence
            // formatting the value to 2 decimal places.
            string sdtThreshold = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTThresholdMs", ReturnSDTThreshold(System.Convert.ToDouble(m_sdtConfigPageModel.SdtThreshold.Value)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTThresholdMs", sdtThreshold,true);
        }
        /// <summary>
        /// Divides by 1000 and formats with the "###0.00" mask, so 1500 becomes 1.5 before
        /// formatting.
        /// </summary>
        private string ReturnSDTThreshold(double val)
        {
            DoubleMaskFormatter DoubleFormat = new DoubleMaskFormatter("###0.00"); 
            double sdtThreshold =  val / 1000d;
            return DoubleFormat.GetString(sdtThreshold);
        }
        #endregion
    }
}
