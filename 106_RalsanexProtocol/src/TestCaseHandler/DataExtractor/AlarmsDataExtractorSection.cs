/*
 * Forms the common base for alarm report sections, and does all of its work in the constructor. It
 * fetches the electrical RJ45, optical and PCS page models from the provider and calls Update on
 * each. It then writes the LOS, link-down, frequency and local/remote fault alarm seconds into the
 * test summary through the TestSummaryHelper singleton. Because this runs during base
 * construction, a derived constructor body such as BertAlarmsDataExtractorSection's only runs
 * after these four groups have already been written.
 */
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// This is the common class for alarms section
    /// This contains common methods used by multiple clasess
    /// </summary>
    public abstract class AlarmsDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// The fields are set once in the constructor through direct casts. A page model of another
        /// type would throw InvalidCastException, and a null one would fail at its Update call.
        /// </summary>
        private readonly ElectricalRJ45PageModel m_electricalRJ45PageModel;
        private readonly OpticalPageModel m_opticalPageModel;
        private readonly PcsPageModel m_pcsPageModel;

        public AlarmsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            PageModelID ElectricalId = new PageModelID(typeof(ElectricalRJ45PageModel),1);
            PageModelID OpticalId = new PageModelID(typeof(OpticalPageModel),1);
            PageModelID PcsId = new PageModelID(typeof(PcsPageModel),1);
            m_electricalRJ45PageModel = (ElectricalRJ45PageModel)PageModelProvider.GetPageModel(ElectricalId);
            m_opticalPageModel = (OpticalPageModel)PageModelProvider.GetPageModel(OpticalId);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(PcsId);

            // Update pages
            m_electricalRJ45PageModel.Update();
            m_opticalPageModel.Update();
            m_pcsPageModel.Update();

            // These methods are non-virtual and run before any derived constructor body, so they
            // cannot use fields that a derived class assigns.
            AddReportSectionAlarmLOS();
            AddReportSectionAlarmLinkDown();
            AddReportSectionAlarmFrequency();
            AddReportSectionAlarmFaults();
        }

        /// <summary>
        /// This method is used to Add Report Section Alarm LOS node in Mdf
        /// </summary>
        protected void AddReportSectionAlarmLOS()
        {
            // for all  application
            if (m_opticalPageModel.LOS.DisplayState != DisplayState.Unapplicable
                && m_opticalPageModel.LOS.DisplayState != DisplayState.Unsupported)
            {
                // The LOS node is written only when the optical LOS is neither Unapplicable nor
                // Unsupported. Otherwise no LOS node is written at all, not even an empty one.
                string lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Los, m_opticalPageModel.LOS.Seconds);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(TestInformation.m_Los, lValue, true);
            }
        }

        /// <summary>
        /// This method is used to Add Report Section Alarm Link Down node in Mdf
        /// </summary>
        protected void AddReportSectionAlarmLinkDown()
        {
            // Link down has no display-state check and is read from the PCS model, so this node is
            // written every time a section is built.
            string lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Link, m_pcsPageModel.LinkDown.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(TestInformation.m_Link, lValue, true);
        }

        /// <summary>
        /// This method is used to Add Report Section Frequency node in Mdf
        /// </summary>
        protected void AddReportSectionAlarmFrequency()
        {
            // This is for all applications (only applicable for Ethernet & OTN)
            string lValue = string.Empty;

            // The electrical RJ45 model takes priority. The optical frequency alarm is used only
            // when the electrical one is Unapplicable or Unsupported. If both are excluded, lValue
            // stays empty and the frequency node is still written with an empty value.
            if (m_electricalRJ45PageModel.FrequencyAlarm.DisplayState != DisplayState.Unapplicable
                && m_electricalRJ45PageModel.FrequencyAlarm.DisplayState != DisplayState.Unsupported)
            {
                lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Frequency, m_electricalRJ45PageModel.FrequencyAlarm.Seconds);
            }
            else if (m_opticalPageModel.FrequencyAlarm.DisplayState != DisplayState.Unapplicable
                && m_opticalPageModel.FrequencyAlarm.DisplayState != DisplayState.Unsupported)
            {
                lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Frequency, m_opticalPageModel.FrequencyAlarm.Seconds);
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode(TestInformation.m_Frequency, lValue, true);
        }

        /// <summary>
        /// This method is used to Add Report Section Alarm Faults node in Mdf
        /// </summary>
        protected void AddReportSectionAlarmFaults()
        {
            // Faults use a positive test: only Editable or ReadOnly qualify, whereas the LOS and
            // frequency checks exclude two states and let every other state through. Local and
            // remote faults are checked independently, so either, both or neither node may appear.
            if ((m_pcsPageModel.LocalFault.DisplayState == DisplayState.Editable) || (m_pcsPageModel.LocalFault.DisplayState == DisplayState.ReadOnly))
            {
                string lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Localfault, m_pcsPageModel.LocalFault.Seconds);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(TestInformation.m_Localfault, lValue, true);
            }

            if ((m_pcsPageModel.RemoteFault.DisplayState == DisplayState.Editable) || (m_pcsPageModel.RemoteFault.DisplayState == DisplayState.ReadOnly))
            {
                string lValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(TestInformation.m_Remotefault, m_pcsPageModel.RemoteFault.Seconds);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(TestInformation.m_Remotefault, lValue, true);
            }
        }
    }
}
