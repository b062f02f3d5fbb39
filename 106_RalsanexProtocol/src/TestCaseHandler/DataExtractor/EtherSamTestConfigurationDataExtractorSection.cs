/*
 * Builds the configuration part of an EtherSAM test summary report by reading values from UI page
 * models and writing them, one named node at a time, through the TestSummaryHelper singleton. The
 * constructor does all the work. It fetches and refreshes the page models, records whether dual
 * test setup is on and which of the ten streams transmit, then writes the global sections, one
 * block per enabled service, and finally the remote ID. Almost every value is first passed through
 * GetValidValueFromMDF under a node key and then written with SetTestSummaryNode under the same
 * key. In dual test setup each service gets a remote-to-local block written ahead of its
 * local-to-remote block. The order of writes matters because groups are cloned and removed between
 * them.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.InterfaceSetup.DataExtractor;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
	/// <summary>
	/// Report section whose configuration nodes are all written from its constructor, so creating
	/// an instance is enough to fill the summary. The base class receives the page model provider
	/// and services, and AddReportSectionStructure is overridden to create the matching structure
	/// section.
	/// </summary>
	public class EtherSamTestConfigurationDataExtractorSection : TestConfigurationDataExtractorSection
	{
		#region Private Fields
		private readonly RscPageModel m_rscPageModel;
		private readonly EthernetPortPageModel m_portPageModel;
		private readonly TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
		private readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
		private readonly EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
		/// <summary>
		/// Profile for the local-to-remote direction. When dual test setup is off this holds the
		/// Org1 profile instead and is the only profile loaded, so every per-service read that has
		/// no direction goes through it.
		/// </summary>
		private readonly ProfilePageModel m_profilePageModelLR;
		/// <summary>
		/// Assigned only in dual test setup and left null otherwise. Every read of it in this class
		/// sits behind a check of m_IsDualTestSetup.
		/// </summary>
		private readonly ProfilePageModel m_profilePageModelRL;
		/// <summary>
		/// Local-to-remote MAC/IP/UDP model, loaded in every setup. Remote-to-local rows report its
		/// destination fields as the source and its source MAC as the destination.
		/// </summary>
		private EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelLR;
		/// <summary>
		/// Remote-to-local MAC/IP/UDP model, also loaded in every setup. It supplies the IP layer
		/// status checked in both directions, and the IPv6 and destination values of
		/// remote-to-local rows.
		/// </summary>
		private EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelRL;
		private readonly ExpertModePageModel m_expertModePageModel;
		/// <summary>
		/// Set once in the constructor from the port page's IP version selector. It chooses between
		/// the IPv6 and the IPv4 address nodes in the source and destination sections.
		/// </summary>
		private readonly EIpVersion m_ipVersion;
        /// <summary>
        /// Both speed fields come from the scenario provider's CurrentSpeed. They are passed with
        /// CurrentRateUnit to GetValueHiRes for CIR and EIR: m_speed for local-to-remote rows and
        /// remoteSpeed for remote-to-local rows.
        /// </summary>
        private SuiConversionEthernet.PortSpeed m_speed;
        private SuiConversionEthernet.PortSpeed remoteSpeed;

		/// <summary>
		/// Texts passed through GetValidValueFromMDF for the frameSizeType node, chosen per stream
		/// by the profile's RandomFrameSizeStatus flag.
		/// </summary>
		private const string FRAME_SIZE_FIXED = "Fixed size";
		private const string FRAME_SIZE_RANDOM = "Random size";
		private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;
		/// <summary>
		/// Cached from the overview's DualTestStatusTyped after an Update in the constructor. It
		/// decides which profile models are fetched and whether each service gets a remote-to-local
		/// block.
		/// </summary>
		private bool m_IsDualTestSetup;
		/// <summary>
		/// One flag per stream identifier, indexes 0 to 9. The array length bounds both service
		/// loops in the constructor, so exactly ten streams are scanned. An entry becomes true only
		/// when the profile reports frame transmission for that stream.
		/// </summary>
		private bool[] m_IsServiceEnabled = new bool[10];

		#endregion Private Fields

		#region Constructors
		/// <summary>
		/// Constructor of the class
		/// </summary>
		public EtherSamTestConfigurationDataExtractorSection(IEtherSamScenarioUIElementsProvider scenarioUIElementsProvider,
															 IPageModelProvider provider, ICommonServicesProvider servicesProvider)
			: base(provider, servicesProvider)
		{
			// Each page model is fetched by its type plus an integer index. Most use
			// ScenarioOrganization.Org1, while the direction-specific models use EMacIpUdpPage or
			// EProfilePage values as the index.
			PageModelID id = new PageModelID(typeof(RscPageModel), (int)ScenarioOrganization.Org1);
			m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(id);

			PageModelID id1 = new PageModelID(typeof(ExpertModePageModel), (int)ScenarioOrganization.Org1);
			m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(id1);

			PageModelID id2 = new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), (int)ScenarioOrganization.Org1);
			m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(id2);

			PageModelID id3 = new PageModelID(typeof(EtherSamOverviewPageModel), (int)ScenarioOrganization.Org1);
			m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(id3);
			// Update runs before DualTestStatusTyped is read, because that flag picks which
			// profile models are fetched below. The overview is updated again with the other
			// models further down.
			m_etherSamOverviewPageModel.Update();
			m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
			

			// Both MAC/IP/UDP models are loaded whatever the setup, since the source and
			// destination sections read from both of them even in single-direction tests.
			PageModelID id4 = new PageModelID(typeof(EtherSamMacIpUdpPageModel), (int)EMacIpUdpPage.LocalToRemote);
			m_etherSamMacIpUdpPageModelLR = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(id4);
			m_etherSamMacIpUdpPageModelLR.Update();

			PageModelID id5 = new PageModelID(typeof(EtherSamMacIpUdpPageModel), (int)EMacIpUdpPage.RemoteToLocal);
			m_etherSamMacIpUdpPageModelRL = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(id5);
			m_etherSamMacIpUdpPageModelRL.Update();
			
			// In dual setup the two direction-specific profiles are loaded. Otherwise only the
			// Org1 profile is loaded, and it occupies the local-to-remote slot.
			if (m_IsDualTestSetup)
			{
				PageModelID id10 = new PageModelID(typeof(ProfilePageModel), (int)EProfilePage.LocalToRemote);
				m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(id10);
				m_profilePageModelLR.Update();

				PageModelID id11 = new PageModelID(typeof(ProfilePageModel), (int)EProfilePage.RemoteToLocal);
				m_profilePageModelRL = (ProfilePageModel)PageModelProvider.GetPageModel(id11);
				m_profilePageModelRL.Update();
			}
			else
			{
				PageModelID id6 = new PageModelID(typeof(ProfilePageModel), (int)ScenarioOrganization.Org1);
				m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(id6);
				m_profilePageModelLR.Update();
			}
			PageModelID id7 = new PageModelID(typeof(EtherSamRamConfigPageModel), (int)ScenarioOrganization.Org1);
			m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(id7);

			PageModelID id8 = new PageModelID(typeof(EthernetPortPageModel), (int)ScenarioOrganization.Org1);
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id8);
			m_scenarioUIElementsProvider = scenarioUIElementsProvider;

			// Refreshes the remaining models before any of their values are read for the report
			// sections below.
			m_rscPageModel.Update();
			m_expertModePageModel.Update();
			m_multiStreamPageModel.Update();
			m_etherSamOverviewPageModel.Update();
			m_etherSamRamConfigPageModel.Update();

			//Find the service was enabled 
			for (int iIndex = 0; iIndex < m_IsServiceEnabled.Length; iIndex++)
			{
				// The loop index is cast to ETrafficStreamIdentifier, so index 0 is the first
				// stream. The report later numbers services from index + 1.
				if (m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)iIndex))
				{
					m_IsServiceEnabled[iIndex] = true;
				}
			}
			// The port model is refreshed before IPVersion is read below and before its MAC
			// address is used by the source section.
			m_portPageModel.Update();

            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
            remoteSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
			// SelectedIndex is cast directly to EIpVersion, so the position of each item in the IP
			// version selector must match the numeric value of the enum member.
			m_ipVersion = (EIpVersion)(int)(m_portPageModel.IPVersion.SelectedIndex);

			// Global sections are written first, then one block per enabled stream in ascending
			// order. For example, with streams 0 and 3 enabled, the report gets service 1 and then
			// service 4.
			AddDataExtractorSectionConfiguration();
			for (int iIndex = 0; iIndex < m_IsServiceEnabled.Length; iIndex++)
			{
				if (m_IsServiceEnabled[iIndex])
				{
					CreateServicesDataExtractorSection(iIndex);
				}
			}
			// Runs after the service loop whether or not any service was enabled, so the serviceId
			// group left behind by the cloning is dealt with even when no block was written.
			TestSummaryHelper.GetInstance().RemoveGroup("serviceId", false);

			// The remote ID is written last, after all configuration and service nodes.
			AddDataExtractorSectionRemoteId();
		}
		#endregion Constructors

		#region Private Methods
		/// <summary>
		/// Fixed order of the global sections: dual test setup, frame loss, network configuration,
		/// services test and ramp.
		/// </summary>
		private void AddDataExtractorSectionConfiguration()
		{
			AddDataExtractorSectionDTS();
			AddDataExtractorSectionFrameLoss();
			AddDataExtractorSectionNetworkConfig();
			AddDataExtractorSectionServicesTest();
			AddDataExtractorSectionRamp();
		}

		/// <summary>
		/// This function adds the configuration section about the DTS status data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionDTS()
		{
			// DualTestStatus.Value is a string read with bool.Parse, so it must be "True" or
			// "False" in any casing. Any other text throws FormatException and stops the
			// constructor. The parsed flag is then mapped to a TestStatus name.
			string strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"dualTestSetEnabled", GetTestStatusEnumString(bool.Parse(m_etherSamOverviewPageModel.DualTestStatus.Value)));
			// The display state of the source property is cast to EObjectState and written with
			// the node.
			TestSummaryHelper.GetInstance().SetTestSummaryNode("dualTestSetEnabled", strData, false,
													(EObjectState)(m_etherSamOverviewPageModel.DualTestStatus.DisplayState));
		}

		/// <summary>
		/// This function adds the configuration section about the FrameLoss status data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionFrameLoss()
		{
			// ExpertModeStatus.Value goes to the passFailVerdictEnabled node as it is, with no
			// TestStatus or Enabled/Disabled conversion applied.
			string strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"passFailVerdictEnabled", m_expertModePageModel.ExpertModeStatus.Value);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("passFailVerdictEnabled", strData, false,
													(EObjectState)(m_expertModePageModel.ExpertModeStatus.DisplayState));
		}

		/// <summary>
		/// Maps a flag to the name of a TestStatus member through ToString. The report therefore
		/// carries enum member names here, not the localized text that GetEnableDisableString
		/// returns.
		/// </summary>
		private string GetTestStatusEnumString(bool isTrue)
		{
			return isTrue ? TestStatus.Enabled.ToString() : TestStatus.Disabled.ToString();
		}

		/// <summary>
		/// This function adds the configuration section about the Network Config data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionNetworkConfig()
		{

			// The duration is the step count times the step time. For example, 5 steps with a
			// StepTime of 30 give 150. Convert.ToInt32 throws if StepTime.Value cannot be
			// converted to an int.
			int nTotalNumberOfSteps = m_etherSamRamConfigPageModel.GetTotalNumberOfStpes();
			int nStepTime = System.Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Value);
			int intTotalTimeSeconds = (nTotalNumberOfSteps * nStepTime);

			string strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"netConfigTestEnabled", GetTestStatusEnumString(m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigTestEnabled", strData, true,
													(EObjectState)(m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.DisplayState));
			// The computed duration is written directly, without going through
			// GetValidValueFromMDF. Its display state is taken from SecondsperService rather than
			// from the ramp model.
			strData = intTotalTimeSeconds.ToString();

			TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigTestDurationSeconds", strData, true,
													(EObjectState)(m_etherSamOverviewPageModel.SecondsperService.DisplayState));
		}

		/// <summary>
		/// This function adds the configuration section about the EtherSAM Services Test data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionServicesTest()
		{
			string strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"servicesTestEnabled", GetTestStatusEnumString(m_etherSamOverviewPageModel.ServicesTestStatus.Value));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestEnabled", strData, true,
													(EObjectState)(m_etherSamOverviewPageModel.ServicesTestStatus.DisplayState));
			// TestDuration.Value is turned into a seconds string by
			// DataExtractorSection.GetSecondsForDateString before it is written.
			strData = DataExtractorSection.GetSecondsForDateString(m_etherSamOverviewPageModel.TestDuration.Value);
			TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDurationSeconds", strData, true,
													(EObjectState)(m_etherSamOverviewPageModel.TestDuration.DisplayState));
		}

		/// <summary>
		/// Writes the ramp step duration and the pre-CIR step count, then one
		/// preCirStepIndex/preCirStepValue group per pre-CIR step. Each step value is the Y
		/// coordinate of the matching ramp line point.
		/// </summary>
		private void AddDataExtractorSectionRamp()
		{
			string strData = string.Empty;
			// This count drives everything below. Zero or a negative count skips both the step
			// loop and the trailing group removal, leaving only the two summary nodes.
			int nPreCirStepNumber = m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes();

			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"rampStepDuration", m_etherSamRamConfigPageModel.StepTime.Value);

			// The two summary nodes pass false as the last argument, whereas the step rows pass
			// bCloneGroup.
			TestSummaryHelper.GetInstance().SetTestSummaryNode("rampStepDuration", strData, true, false);

			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<int>(
				"preCirStepNumber", nPreCirStepNumber);

			TestSummaryHelper.GetInstance().SetTestSummaryNode("preCirStepNumber", strData, true, false);

			bool bCloneGroup = false;

			if (nPreCirStepNumber > 0)
			{
				for (int i = 0; i < nPreCirStepNumber; i++)
				{
					// The first step writes with false and every later step writes with true. For
					// three steps the flags are false, true, true.
					if (i > 0)
						bCloneGroup = true;

					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<int>(
						"preCirStepIndex", i);

					TestSummaryHelper.GetInstance().SetTestSummaryNode("preCirStepIndex", strData, true, bCloneGroup);

					// RampStepList.Line must hold at least nPreCirStepNumber entries, since
					// Line[i] is read for each step. The Y coordinate is formatted with ToString.
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"preCirStepValue", m_etherSamRamConfigPageModel.RampStepList.Line[i].YCoordinate.ToString());

					TestSummaryHelper.GetInstance().SetTestSummaryNode("preCirStepValue", strData, true, bCloneGroup);
					// After step i is filled, the group is cloned for the next step. With three
					// steps this runs three times, so one copy more than the step count is
					// created.
					TestSummaryHelper.GetInstance().CloneGroup("preCirStepIndex", true, true);
				}

				//Remove the extra preCirStepIndex group left by the last clone.
				TestSummaryHelper.GetInstance().RemoveGroup("preCirStepIndex", true);
			}
		}

		/// <summary>
		/// Called through the base class. It only constructs an
		/// EtherSamStructureDataExtractorSection and does not keep the instance.
		/// </summary>
		protected override void AddReportSectionStructure()
		{
			new EtherSamStructureDataExtractorSection(PageModelProvider, this.Services);
		}

		/// <summary>
		/// For one enabled stream index, writes the service details first and then the SLA
		/// parameters, which also add the direction, source and destination rows.
		/// </summary>
		private void CreateServicesDataExtractorSection(int selectedStreamNumber)
		{
				AddDataExtractorSectionServices(selectedStreamNumber);
				AddDataExtractorSectionSLAParameters(selectedStreamNumber);
				
		}

		/// <summary>
		/// This function adds the configuration section about the Services data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionServices(int i)
		{
			string strData = string.Empty;

			// A fresh serviceId group is cloned at the start of each service, before its nodes are
			// set. The ramp section does the opposite and clones after filling each step.
			TestSummaryHelper.GetInstance().CloneGroup("serviceId", true, true);

			//Service ID
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<int>(
				"serviceId", i+1);
			// Service numbers are 1-based: stream index 0 is reported as service 1.
			TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceId", strData, true, true);
			            
            // Called for the same stream right before FramingType is read. Any result it returns
            // is not used here.
            m_profilePageModelLR.GetFrameTypeListItems((ETrafficStreamIdentifier)i);
			
			//Framing
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"framing", m_profilePageModelLR.FramingType.GetSelectedValue((ETrafficStreamIdentifier)i));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("framing", strData, true, true, (EObjectState)(m_profilePageModelLR.FramingType.GetDisplayState((ETrafficStreamIdentifier)i)));

			//Frame Size Type
			bool isRandomSize = m_profilePageModelLR.RandomFrameSizeStatus.GetValue((ETrafficStreamIdentifier)i);
			// The random-size flag picks which fixed text the frameSizeType node gets. The display
			// state always comes from RandomFrameSizeStatus.
			if (isRandomSize)
			{
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"frameSizeType", FRAME_SIZE_RANDOM);
			}
			else
			{
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"frameSizeType", FRAME_SIZE_FIXED);
			}
			TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSizeType", strData,
							  true, true, (EObjectState)(m_profilePageModelLR.RandomFrameSizeStatus.GetDisplayState((ETrafficStreamIdentifier)i)));

			//Frame Size
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"serviceFrameSize", m_profilePageModelLR.FrameSize.GetValue((ETrafficStreamIdentifier)i));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceFrameSize", strData, true, true, (EObjectState)(m_profilePageModelLR.FrameSize.GetDisplayState((ETrafficStreamIdentifier)i)));

            //Max Latency
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"maxLatencyMs", m_profilePageModelLR.RoundTripLatency.GetValue((ETrafficStreamIdentifier)i));

            // The profile's RoundTripLatency value is what fills the maxLatencyMs node.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maxLatencyMs", strData, true, true, (EObjectState)(m_profilePageModelLR.RoundTripLatency.GetDisplayState((ETrafficStreamIdentifier)i)));

            //Max Latency Status

			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"serviceMaxLatencyStatus", GetEnableDisableString(m_profilePageModelLR.RoundTripLatencyEnable.GetValue((ETrafficStreamIdentifier)i)));

			// The enable value is turned into localized Enabled/Disabled text by whichever
			// GetEnableDisableString overload matches its type.
			TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceMaxLatencyStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.RoundTripLatencyEnable.GetDisplayState((ETrafficStreamIdentifier)i)));
		}

		/// <summary>
		/// In dual setup, writes a complete remote-to-local block (direction, CIR, EIR, jitter,
		/// frame loss, source, destination) and then the local-to-remote block. With dual setup
		/// off, only the local-to-remote block is written, without the serviceDirection clone.
		/// </summary>
		private void AddDataExtractorSectionSLAParameters(int servicesIndex)
		{
			string strData = string.Empty;

			//Remote To Local
            if (m_IsDualTestSetup)
            {
                // The serviceDirection group is cloned only in dual setup, ahead of the
                // remote-to-local rows.
                TestSummaryHelper.GetInstance().CloneGroup("serviceDirection", true, true);

                //Service Direction
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                    "serviceDirection", "Remote to local");
                TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDirection", strData, true, true);

                //Service CIR
                //ESAM objects are 1 - based while Ralsanex.Protocol.Instrument.Interop is 0-based (old interop)
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                    "satFlowServiceCIRMbps", m_profilePageModelRL.CIR.GetValueHiRes((ETrafficStreamIdentifier)servicesIndex, 
                    remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
                // CIR and EIR in this block come from the remote-to-local profile and use
                // remoteSpeed.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceCIRMbps", strData, true, true, (EObjectState)(m_profilePageModelRL.CIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                //Service EIR
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                            "satFlowServiceEIRMbps", m_profilePageModelRL.EIR.GetValueHiRes((ETrafficStreamIdentifier)servicesIndex,
                            remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceEIRMbps", strData, true, true, (EObjectState)(m_profilePageModelRL.EIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                //Service EIR Status
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                    "serviceEIRStatus", GetEnableDisableString(m_profilePageModelRL.EIREnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));

                TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceEIRStatus", strData, true, true, (EObjectState)(m_profilePageModelRL.EIREnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                //Max Jitter
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                    "satFlowServiceMaxJitterMs", m_profilePageModelLR.MaxJitter.GetValue((ETrafficStreamIdentifier)servicesIndex));                 
                // Jitter and frame loss in the remote-to-local block are read from the
                // local-to-remote profile, while CIR and EIR above came from the remote-to-local
                // profile.
                TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceMaxJitterMs", strData, true, true, (EObjectState)(m_profilePageModelLR.MaxJitter.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                //Max Jitter Status
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                            "serviceMaxJitterStatus", GetEnableDisableString(m_profilePageModelLR.MaxJitterEnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceMaxJitterStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.MaxJitterEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
                
                //Max Frame Loss Percentage
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                    "satFlowServiceFrameLossPercent", m_profilePageModelLR.FrameLossPercentage.GetValue((ETrafficStreamIdentifier)servicesIndex));                
                TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceFrameLossPercent", strData, true, true, (EObjectState)(m_profilePageModelLR.FrameLossPercentage.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                //Max Frame Loss Percentage Status
                strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                            "serviceFrameLossPercStatus", GetEnableDisableString(m_profilePageModelLR.FrameLossPercentageEnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceFrameLossPercStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.FrameLossPercentageEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

                // Passing true selects the remote-to-local branches, which report the
                // local-to-remote model's destination fields as the source and its source MAC as
                // the destination.
                AddDataExtractorSectionSource(servicesIndex, true);
                AddDataExtractorSectionDestination(servicesIndex, true);
            }
            //Local To Remote
            strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                "serviceDirection", "Local to remote");
            // This direction row is written in every setup and follows the remote-to-local block
            // when there is one.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDirection", strData, true, true);

			//Service CIR
            //ESAM objects are 1 - based while Ralsanex.Protocol.Instrument.Interop is 0-based (old interop)
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"satFlowServiceCIRMbps", m_profilePageModelLR.CIR.GetValueHiRes((ETrafficStreamIdentifier)servicesIndex, 
                m_speed, m_scenarioUIElementsProvider.CurrentRateUnit));
			// CIR and EIR here come from the local-to-remote profile and use m_speed.
			TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceCIRMbps", strData, true, true, (EObjectState)(m_profilePageModelLR.CIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

            //Service EIR
            strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
                        "satFlowServiceEIRMbps", m_profilePageModelLR.EIR.GetValueHiRes((ETrafficStreamIdentifier)servicesIndex,
                        m_speed, m_scenarioUIElementsProvider.CurrentRateUnit));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceEIRMbps", strData, true, true, (EObjectState)(m_profilePageModelLR.EIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
            
			//Service EIR Status
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"serviceEIRStatus", GetEnableDisableString(m_profilePageModelLR.EIREnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));

			TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceEIRStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.EIREnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

            // With dual setup on, the jitter and frame-loss values below come from the
            // remote-to-local profile, otherwise from the local-to-remote one. Their display
            // states and enable flags are always read from the local-to-remote profile.
            ProfilePageModel objProfilePageModel = m_profilePageModelLR;
            
            if (m_IsDualTestSetup)
                objProfilePageModel = m_profilePageModelRL;

			//Max Jitter
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"satFlowServiceMaxJitterMs", objProfilePageModel.MaxJitter.GetValue((ETrafficStreamIdentifier)servicesIndex));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceMaxJitterMs", strData, true, true, (EObjectState)(m_profilePageModelLR.MaxJitter.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

			//Max Jitter Status
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"serviceMaxJitterStatus", GetEnableDisableString(m_profilePageModelLR.MaxJitterEnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceMaxJitterStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.MaxJitterEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

			//Max Frame Loss Percentage
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"satFlowServiceFrameLossPercent", objProfilePageModel.FrameLossPercentage.GetValue((ETrafficStreamIdentifier)servicesIndex));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("satFlowServiceFrameLossPercent", strData, true, true, (EObjectState)(m_profilePageModelLR.FrameLossPercentage.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

			//Max Frame Loss Percentage Status
			strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"serviceFrameLossPercStatus", GetEnableDisableString(m_profilePageModelLR.FrameLossPercentageEnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));
			TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceFrameLossPercStatus", strData, true, true, (EObjectState)(m_profilePageModelLR.FrameLossPercentageEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

			// Passing false selects the local branches, which take the MAC from the port page and
			// the addresses from the local-to-remote model.
			AddDataExtractorSectionSource(servicesIndex, false);
			AddDataExtractorSectionDestination(servicesIndex, false);
		}

		/// <summary>
		/// This function adds the configuration section about the Source data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionSource(int servicesIndex, bool isRemoteToLocal)
		{
			// Local flag that starts false on every call, so the guarded block below runs each
			// time isRemoteToLocal is true.
			bool srcClonned = false;
			string strData = string.Empty;
			if (isRemoteToLocal)
			{
				if (!srcClonned)
				{
					//Src Mac Address
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceSrcMacAddress", m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcMacAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

					//Src UDP port
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceSrcUdpPort", m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcUdpPort", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

					//Src IP Port IPv6
					if (m_ipVersion == EIpVersion.IpVersionV6)
					{
						strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceLinkLocalIPv6Address", m_etherSamMacIpUdpPageModelRL.IPv6LinkLocalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
						TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceLinkLocalIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelRL.IPv6LinkLocalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
						
						strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceGlobalIPv6Address", m_etherSamMacIpUdpPageModelRL.IpV6GlobalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
						TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceGlobalIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelRL.IpV6GlobalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
					}					
					//Src IP Port
					else
					{
						// An IPv4 source address is written only when the stream's IP layer status
						// differs from both localized labels: the Ethernet II data link layer and
						// no network layer. The comparison is plain text against GetString
						// results.
						if (m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) != this.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII") &&
								m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) != this.GetString(LanguageStream.ID, "Stream.TrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone"))
						{
							// The remote-to-local source IP is the local-to-remote model's
							// destination IP.
							strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
								"serviceSrcIPAddress", m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
							TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcIPAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
						}
					}

					srcClonned = true;
				}
			}
			else
			{
				//Src Mac Address
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceSrcMacAddress", m_portPageModel.MacAddress.Value);
				// The local source MAC comes from the port page, not per stream, so every service
				// reports the same value.
				TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcMacAddress", strData, true, true, (EObjectState)(m_portPageModel.MacAddress.DisplayState));

				//Src IP Port IPv6
				if (m_ipVersion == EIpVersion.IpVersionV6)
				{
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceLinkLocalIPv6Address", m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceLinkLocalIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceGlobalIPv6Address", m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceGlobalIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
				}
				//Src IP Port IPv4
				else
				{
					// The same IP layer status test from the remote-to-local model gates the local
					// IPv4 source address.
					if (m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) != this.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII") &&
								m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) != this.GetString(LanguageStream.ID, "Stream.TrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone"))
					{
						strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
							"serviceSrcIPAddress", m_etherSamMacIpUdpPageModelLR.IpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
						// The local IPv4 source is the local-to-remote model's IpAddress. The UDP
						// source port below is written for both IP versions.
						TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcIPAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
					}
				}
				//Src UDP Port
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceSrcUdpPort", m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
				TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceSrcUdpPort", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
			}
		}

		/// <summary>
		/// This function adds the configuration section about the Destination data to reportpackage.
		/// </summary>
		private void AddDataExtractorSectionDestination(int servicesIndex, bool isRemoteToLocal)
		{
			string strData = string.Empty;
			// Local flag that starts false on every call, so the guarded block below runs each
			// time isRemoteToLocal is true.
			bool destClonned = false;
			if (isRemoteToLocal)
			{
				if (!destClonned)
				{
					//Dst Mac Address
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceDstMacAddress", m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
					// The remote-to-local destination MAC is the local-to-remote model's source
					// MAC. The destination IP and UDP port are read from the remote-to-local
					// model.
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstMacAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

					//Dst IP Port IPv6
					if (m_ipVersion == EIpVersion.IpVersionV6)
					{
						strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
							"serviceDstIPv6Address", m_etherSamMacIpUdpPageModelRL.DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
						TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelRL.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
					}
					//Dst IP IPv4
					else
					{
						// Unlike the source section, the IPv4 destination address is written
						// without any IP layer status check.
						strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
							"serviceDstIPAddress", m_etherSamMacIpUdpPageModelRL.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
						TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstIPAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelRL.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
					}

					//Dst UDP port
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceDstUdpPort", m_etherSamMacIpUdpPageModelRL.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstUdpPort", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelRL.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

					destClonned = true;
				}
			}
			else
			{
				//Dst Mac Address
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceDstMacAddress", m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
				// In the local direction, all destination values (MAC, IP and UDP port) come from
				// the local-to-remote model's destination fields.
				TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstMacAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));

				//Dst IP Port IPv6
				if (m_ipVersion == EIpVersion.IpVersionV6)
				{
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceDstIPv6Address", m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstIPv6Address", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
				}
				//Dst IP Port
				else
				{
					strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
						"serviceDstIPAddress", m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
					TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstIPAddress", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
				}

				//Dst UDP Port
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
					"serviceDstUdpPort", m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
				TestSummaryHelper.GetInstance().SetTestSummaryNode("serviceDstUdpPort", strData, true, true, (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex)));
			}
		}

		/// <summary>
		/// Writes the RemoteId of the first connected remote when RSC reports a connection and the
		/// table has at least one row. Otherwise it writes the localized Disabled text directly,
		/// without GetValidValueFromMDF.
		/// </summary>
		private void AddDataExtractorSectionRemoteId()
		{
			string strData = string.Empty;
			if (m_rscPageModel.ConnectionStatusTyped.Value == true && m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0)
			{
				strData = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>(
				"remoteID", m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
				TestSummaryHelper.GetInstance().SetTestSummaryNode("remoteID", strData, false, false);
			}
			else
			{				
                TestSummaryHelper.GetInstance().SetTestSummaryNode("remoteID", this.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"), false, false); 
                 
			}
		}
		#endregion

		/// <summary>
		/// Compares against exactly "True" and "False", case-sensitively. Any other string, such as
		/// "true", and also null return an empty string, because a switch on a null string matches
		/// no case.
		/// </summary>
		public string GetEnableDisableString(string status)
		{
			string statusString = "";
			switch (status)
			{
				case "True":
					statusString = this.GetString(LanguageDesign.ID,
																"Design.Presentation.Enabled");
					break;

				case "False":
					statusString = this.GetString(LanguageDesign.ID,
																"Design.Presentation.Disabled");
					break;
			}
			return statusString;
		}

		/// <summary>
		/// Boolean form: true gives the localized Enabled text and false the localized Disabled
		/// text, so it never returns an empty string.
		/// </summary>
		public string GetEnableDisableString(bool status)
		{
			string statusString = "";
			if (status == true)
				statusString = this.GetString(LanguageDesign.ID,
															"Design.Presentation.Enabled");
			else
				statusString = this.GetString(LanguageDesign.ID,
															"Design.Presentation.Disabled");
			return statusString;
		}
	}
}
