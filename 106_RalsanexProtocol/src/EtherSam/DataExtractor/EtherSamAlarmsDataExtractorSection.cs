/*
 * Collects alarm and fault seconds from the instrument's page models when the test runs under
 * automation, and writes them into test summary nodes through TestSummaryHelper. The whole job
 * happens in the constructor. It fetches the Ethernet port, overview, per-service frame
 * loss/out-of-sequence, per-service status and profile page models, and calls Update on each one
 * before reading it. If port 1 is a 10G WAN optical interface and a WIS page model is returned,
 * the WIS alarms are written. Then, for each of the ten traffic streams whose frame transmission
 * is on, the qosDirection group is cloned and filled in. Last, the template group is removed, so
 * every clone must happen before that final RemoveGroup call.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Ethersam.DataExtractor;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;

namespace Ralsanex.Protocol.EtherSam.DataExtractor
{
    /// <summary>
    /// This class is used when the test is run using automation to retrive the faults and the Alarms
    /// </summary>
    public class EtherSamAlarmsDataExtractorSection : AlarmsDataExtractorSection
    {
        #region Member Variables

        /// <summary>
        /// Frame loss and out-of-sequence page models for the local-to-remote direction, one per
        /// service at array index 0–9. In a dual test setup they come from page model IDs 10–19;
        /// otherwise they come from IDs 0–9.
        /// </summary>
        private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelLR;
        /// <summary>
        /// Remote-to-local counterparts. These are loaded (IDs 0–9) only in a dual test setup;
        /// otherwise every entry stays null, and they are read only when m_IsDualTestSetup is true.
        /// </summary>
        private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelRL;
        private readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Profile page model instance 1. Its FrameTransmissionTyped value for each traffic stream
        /// decides which services get summary rows.
        /// </summary>
        private readonly Presentation.ProfilePageModel m_profilePageModelLR = null;
        /// <summary>
        /// Read once from the overview's DualTestStatusTyped after its Update. It selects which
        /// page model IDs feed the two direction arrays, and whether remote-to-local rows are
        /// written.
        /// </summary>
        private readonly bool m_IsDualTestSetup;
        private readonly EthernetPortPageModel m_ethernetPortPageModel;
        /// <summary>
        /// One flag per traffic stream, indexed 0–9. It defaults to false and is set to true only
        /// for streams whose profile frame transmission is on.
        /// </summary>
        private readonly bool[] m_IsServiceEnabled = new bool[10];
        /// <summary>
        /// Stays null unless port 1 is the 10G WAN optical type and the provider returns a model
        /// for instance 1.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;
        /// <summary>
        /// Status page models for services 0–9. They are fetched and updated in both branches of
        /// the constructor with IDs equal to the service index.
        /// </summary>
        private readonly EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public EtherSamAlarmsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base( provider, servicesProvider)
        {
            // Port page model instance 1. Its Port1Type selection decides further down whether WIS
            // alarms are added.
            PageModelID pageModelID1 = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_ethernetPortPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(pageModelID1);
            
            PageModelID pageModelID3 = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(pageModelID3);
            // Refreshes the overview before DualTestStatusTyped is read a few lines below, so the
            // dual/single decision uses current data.
            m_etherSamOverviewPageModel.Update();
            m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];

            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            m_etherSamServicesTestFLossOOSeqPageModelLR = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamServicesTestFLossOOSeqPageModelRL = new EtherSamServicesTestFLossOOSeqPageModel[10];
            // The ID mapping differs between setups. For service index 3 in a dual setup,
            // local-to-remote uses page model ID 13 and remote-to-local uses ID 3. In a single
            // setup, local-to-remote uses ID 3.
            if (m_IsDualTestSetup)
            {
                for (int i = 0; i < 10; i++)
                {
                    PageModelID pageModelIDLR = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 10 + i);
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(pageModelIDLR);
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i].Update();

                    PageModelID pageModelIDRL = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), i);
                    m_etherSamServicesTestFLossOOSeqPageModelRL[i] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(pageModelIDRL);
                    m_etherSamServicesTestFLossOOSeqPageModelRL[i].Update();

                    PageModelID pageModelIDStatus = new PageModelID(typeof (EtherSamServicesStatusPageModel), i);
                    m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel) PageModelProvider.GetPageModel(pageModelIDStatus);
                    m_etherSamServicesStatusPageModel[i].Update();
                }
            }
            else
            {
                for (int j = 0; j < 10; j++)
                {
                    PageModelID pageModelIDLR = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), j);
                    m_etherSamServicesTestFLossOOSeqPageModelLR[j] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(pageModelIDLR);
                    m_etherSamServicesTestFLossOOSeqPageModelLR[j].Update();

                    PageModelID pageModelIDStatus = new PageModelID(typeof (EtherSamServicesStatusPageModel), j);
                    m_etherSamServicesStatusPageModel[j] = (EtherSamServicesStatusPageModel) PageModelProvider.GetPageModel(pageModelIDStatus);
                    m_etherSamServicesStatusPageModel[j].Update();
                }
            }

            // All the variable updation should be done here.
            PageModelID profilePageModelIDLR = new PageModelID(typeof(Presentation.ProfilePageModel), 1);
            m_profilePageModelLR = (Presentation.ProfilePageModel)PageModelProvider.GetPageModel(profilePageModelIDLR);
            m_profilePageModelLR.Update();

            // The selected index of the port 1 type list is compared against the enum value cast
            // to int, so the list order must match EInterfaceType numbering.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID wisPageModelID = new PageModelID(typeof(WisPageModel), 1);

                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelID);
                // If the provider returns null, WIS alarms are skipped silently and m_wisPageModel
                // stays null.
                if (m_wisPageModel != null)
                {
                    m_wisPageModel.Update();
                    // Add WIS alarms
                    AddDataExtractorSectionWisAlarm();
                }
                    
            }
            
            for (int i = 0; i < 10; i++)
            {
                // The loop index is cast straight to ETrafficStreamIdentifier, so stream i is the
                // enum member whose numeric value is i.
                if (m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)i))
                {
                    m_IsServiceEnabled[i] = true;
                }
            }
            
            for (int i = 0; i < 10; i++)
            {
                if (m_IsServiceEnabled[i])
                {
                    // Services whose transmission is off produce no rows at all. For example,
                    // three enabled services give three cloned groups in a single setup, and six
                    // in a dual setup.
                    AddDataExtractorSectionFrameLossOOSequence(i);
                }
            }

            //Remove last TestSummaryNode in group QosDirection used as template for cloning
            TestSummaryHelper.GetInstance().RemoveGroup(EthersamTestMdfParameters.m_qosDirection);
        }

        /// <summary>
        /// adding MDF values for FrameLoss and OOseq alarms, LR and RL respectively.
        /// </summary>
        /// <param name="servicesIndex">Service index 1 - 10</param>
        private void AddDataExtractorSectionFrameLossOOSequence(int servicesIndex)
        {
            // Receives the zero-based loop index 0–9 from the constructor. Each direction follows
            // the same sequence: clone the qosDirection group, then set direction, service ID,
            // frame loss seconds and out-of-sequence seconds.
            string valueToSet;
            // LR
            TestSummaryHelper.GetInstance().CloneGroup(EthersamTestMdfParameters.m_qosDirection, false, true);
            // The direction text passes through GetValidValueFromMDF before being set, so it must
            // be one of the values that the MDF parameter accepts.
            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosDirection, "Local to remote");
            TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosDirection, valueToSet);
            
            // Converts the zero-based index to the reported service ID: index 0 becomes ID 1 and
            // index 9 becomes ID 10.
            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosServiceID, servicesIndex + 1);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosServiceID, valueToSet);

            // The alarm seconds come from the local-to-remote page model for this service. The
            // alarm's DisplayState is cast to EObjectState and passed along with the value, so the
            // node carries the alarm's display state.
            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosFrameLossAlarm, m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosFrameLossAlarm, valueToSet,
                                                               false,
                                                               true,
                                                               (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[
                                                                   servicesIndex].FrameLoss.DisplayState));

            // Out-of-sequence seconds get the same treatment as frame loss: value checked through
            // the MDF, and the display state carried over.
            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosOoseqAlarm, m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosOoseqAlarm, valueToSet,
                                                               false,
                                                               true,
                                                               (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[
                                                                   servicesIndex].OutOfSequence.DisplayState));
            
            //RL
            if (m_IsDualTestSetup)
            {
                // A second clone gives remote-to-local its own group. The same four nodes are then
                // filled from the remote-to-local page model array.
                TestSummaryHelper.GetInstance().CloneGroup(EthersamTestMdfParameters.m_qosDirection, false, true);
                valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosDirection, "Remote to local");
                TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosDirection, valueToSet);

                valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosServiceID, servicesIndex + 1);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosServiceID, valueToSet);

                valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosFrameLossAlarm, m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].FrameLoss.Seconds);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosFrameLossAlarm, valueToSet,
                                                                   false,
                                                                   true,
                                                                   (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelRL[
                                                                       servicesIndex].FrameLoss.DisplayState));

                valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(EthersamTestMdfParameters.m_qosOoseqAlarm, m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].OutOfSequence.Seconds);
                TestSummaryHelper.GetInstance().SetTestSummaryNode(EthersamTestMdfParameters.m_qosOoseqAlarm, valueToSet,
                                                                   false,
                                                                   true,
                                                                   (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelRL[
                                                                       servicesIndex].OutOfSequence.DisplayState));
            }

        }

        /// <summary>
        /// Virtual so that a subclass can change which WIS alarms are written. It is called from
        /// the base constructor only after m_wisPageModel is non-null and updated. An override
        /// therefore runs before the derived class's constructor body and cannot rely on fields
        /// that constructor sets.
        /// </summary>
        protected virtual void AddDataExtractorSectionWisAlarm()
        {
            // Each alarm follows the same pattern: take the page model's Seconds, pass it through
            // GetValidValueFromMDF for its key, and set the node using the default state.
            string valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_sefAlarm, m_wisPageModel.Sef.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_sefAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_lofAlarm, m_wisPageModel.Lof.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_lofAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_aislAlarm, m_wisPageModel.AisL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_aislAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_rdilAlarm, m_wisPageModel.RdiL.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_rdilAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_aispAlarm, m_wisPageModel.AisP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_aispAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_rdipAlarm, m_wisPageModel.RdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_rdipAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_lcdpAlarm, m_wisPageModel.LcdP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_lcdpAlarm, valueToSet);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_loppAlarm, m_wisPageModel.LopP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_loppAlarm, valueToSet);

            // Every WIS node except PLM-P and UNEQ-P uses the default overload; these two take
            // this explicit state.
            EObjectState wisPlmUneqDisplayState = EObjectState.ObjectStateEditable;

            // Disable PLM/Uneq display indication when its monitoring got disabled
            if (m_wisPageModel.PlmUneqMonitoringStatus.Value == true)
            {
                // A PlmUneqMonitoringStatus value of true selects the unapplicable state for both
                // the PLM-P and UNEQ-P nodes. False leaves them editable.
                wisPlmUneqDisplayState = EObjectState.ObjectStateUnapplicable;
            }

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_plmpAlarm, m_wisPageModel.PlmP.Seconds);
            // The fourth argument is wisPlmUneqDisplayState, so the seconds value is still written
            // even when the node is marked unapplicable.
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_plmpAlarm, valueToSet, false, wisPlmUneqDisplayState);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_uneqpAlarm, m_wisPageModel.UneqP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_uneqpAlarm, valueToSet, false, wisPlmUneqDisplayState);

            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_erdipAlarm, m_wisPageModel.ErdiP.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_erdipAlarm, valueToSet);

            // Link WIS seconds are written last. Apart from PLM-P and UNEQ-P, the nodes do not
            // depend on each other, so their order does not matter.
            valueToSet = TestSummaryHelper.GetInstance().GetValidValueFromMDF(SecondaryOpticalPortMDFParameters.m_wislinkAlarmSeconds, m_wisPageModel.LinkWis.Seconds);
            TestSummaryHelper.GetInstance().SetTestSummaryNode(SecondaryOpticalPortMDFParameters.m_wislinkAlarmSeconds, valueToSet);
        }
    }
}
