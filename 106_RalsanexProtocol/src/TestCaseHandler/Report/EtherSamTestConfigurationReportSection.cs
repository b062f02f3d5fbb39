/*
 * Builds the test-configuration part of an EtherSam report by reading page models, fetched by type
 * and instance number, and copying their current values into nested ReportSection and ReportTable
 * components. The constructor does all of the work. It fetches and refreshes the models and
 * records which of ten services have frame transmission switched on. It then adds, in this order,
 * a global configuration section, a services heading, one block per enabled service and a
 * remote-identification table. Every builder reads the dual-test flag, IP version, port speeds and
 * report file type set by the constructor; dual test adds a remote-to-local column beside the
 * local-to-remote one, and TXT output indents labels with spaces.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using System;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.EtherSam.Presentation;
    using Ralsanex.Protocol.ExpertMode.Presentation;
    using Ralsanex.Protocol.InterfaceSetup.Report;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rsc.Presentation;
    using Ralsanex.Protocol.A300.Ethernet;
    using Ralsanex.Protocol.Stream.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;

    /// <summary>
    /// Apart from the structure override at the end, every table is built and added inside the
    /// constructor, so the page models it reads must already hold the values to be reported when
    /// this section is created.
    /// </summary>
    public class EtherSamTestConfigurationReportSection : TestConfigurationReportSection
    {
        /// <summary>
        /// Appended after the labels in the per-service frame table and after the IPv6 and framing
        /// labels in the Source table, so a label is followed directly by ":".
        /// </summary>
        private const string COLON_SEPRATOR = ":";
        /// <summary>
        /// Single space used for two things: an indent before the Source and Destination titles in
        /// TXT output, and filler text in cells that otherwise show nothing, such as the SLA
        /// title's second cell and remote cells of rows 6 and 7.
        /// </summary>
        private const string ONESPACE_SEPRATOR = " ";
        /// <summary>
        /// Eight-space indent placed before the Duration labels and before ramp step numbers; it is
        /// applied for every file type, not only TXT.
        /// </summary>
        private const string BLANK_SPACE = "        ";
        /// <summary>
        /// Four-space indent added to top-level configuration labels and ramp labels only when
        /// m_fileType is TXT.
        /// </summary>
        private const string FOURSPACE_SEPRATOR = "    ";
        /// <summary>
        /// Six-space indent added before row labels of the Source and Destination tables, only in
        /// TXT output.
        /// </summary>
        private const string BLANK_SPACE_ONE = "      ";

        /// <summary>
        /// Set once from the constructor argument; within this class only the TXT value changes
        /// output, by adding indentation to labels.
        /// </summary>
        private readonly EReportFileType m_fileType;
        /// <summary>
        /// Supplies the module identifier values and the connection state read by the remote-ID
        /// table.
        /// </summary>
        private readonly RscPageModel m_rscPageModel;
        /// <summary>
        /// Instance 1 of the Ethernet port model; supplies the MAC address label in both layouts,
        /// the MAC value outside dual test, and the IPVersion selection that sets m_ipVersion.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
        /// <summary>
        /// Holds the dual-test switch, the subtest enable states, the rate-unit strings, the
        /// services-test duration and the display state used for the network-config duration.
        /// </summary>
        private readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Source of the ramp step time and step list used by the Ramp table, and of the step count
        /// used for the Network Config duration.
        /// </summary>
        private readonly EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;

        /// <summary>
        /// Local-to-remote profile (instance 1); fetched in every mode, and its FrameTransmission
        /// flags alone decide which services get a report block.
        /// </summary>
        private readonly ProfilePageModel m_profilePageModelLR;
        /// <summary>
        /// Remote-to-local profile (instance 2); assigned only when dual test is on and left null
        /// otherwise, so every read of it in this class sits behind an m_IsDualTestSetup check.
        /// </summary>
        private readonly ProfilePageModel m_profilePageModelRL;

        /// <summary>
        /// Per-stream MAC, IP and UDP settings of instance 1; supplies every address value in the
        /// non-dual Source and Destination tables and most local-to-remote cells in the dual ones.
        /// </summary>
        private EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelLR;
        /// <summary>
        /// Instance 2 of the same address model, fetched in every mode; the dual layout reads its
        /// IP-layer status, several labels and the remote-to-local IPv6, IPv4 and UDP values.
        /// </summary>
        private EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelRL;

        /// <summary>
        /// Its ExpertModeStatus value and display state fill the pass/fail verdict row.
        /// </summary>
        private readonly ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Outer section holding the Test Configuration title and the seven subsections returned by
        /// CreateReportSectionConfigurationSection.
        /// </summary>
        private readonly ReportSection reportSectionConfiguration;
        /// <summary>
        /// Reassigned for the heading and for each service block: AddReportSectionServices creates
        /// a new section here, and CreateServicesReportSection adds into whatever this field holds
        /// at that moment, so the assignment must come first.
        /// </summary>
        private ReportSection reportStreamSection;

        /// <summary>
        /// IP version read once from the port model; selects the IPv4 or IPv6 rows in every Source
        /// and Destination table.
        /// </summary>
        private readonly EIpVersion m_ipVersion;

        /// <summary>
        /// Local port speed passed to the CIR and EIR high-resolution conversion for the
        /// local-to-remote column of the SLA table.
        /// </summary>
        private PortSpeed speed;
        /// <summary>
        /// Remote port speed used for the same CIR and EIR conversion in the remote-to-local
        /// column.
        /// </summary>
        private PortSpeed remoteSpeed;

        /// <summary>
        /// Gives the current local and remote speeds and the current rate unit used by the rate
        /// rows.
        /// </summary>
        private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Copied from the overview model in the constructor; fixes whether the RL profile exists
        /// and which table layout every builder produces for the life of the object.
        /// </summary>
        private bool m_IsDualTestSetup;
        /// <summary>
        /// One flag per traffic stream identifier 0 to 9; the constructor sets an entry when that
        /// stream's LR FrameTransmission is on, and only those indices get a service block.
        /// </summary>
        private bool[] m_IsServiceEnabled = new bool[10];
        /// <summary>
        /// Scratch label shared by the builders; each one overwrites it before use, so the value
        /// left between calls carries no meaning.
        /// </summary>
        private string title;

        

        /// <summary>
        /// Fetches each page model by type and instance number, refreshes it with Update, then
        /// builds and adds all report components. Order matters: the LR profile must be updated
        /// before the enable loop reads it, the port model before IPVersion is read, and speeds and
        /// IP version must be set before any builder runs, because the builders read those fields.
        /// </summary>
        public EtherSamTestConfigurationReportSection(IEtherSamScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // Instance 1 is requested for every single-instance model, and each result is cast
            // back to the type named in its PageModelID.
            PageModelID rscRequest = new PageModelID(typeof(RscPageModel), 1);
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscRequest);

            PageModelID expertModeRequest = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModeRequest);

            PageModelID multiStreamRequest = new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1);
            m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(multiStreamRequest);

            PageModelID etherSamOverviewRequest = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(etherSamOverviewRequest);

            // The dual-test flag is captured once here and decides below whether the RL profile is
            // fetched at all.
            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;

            // The LR and RL address models are instances 1 and 2 of the same type, and each is
            // refreshed right after it is fetched so the builders read current per-stream
            // addresses.
            PageModelID etherSamMacIpUdpPageModelReqLR = new PageModelID(typeof(EtherSamMacIpUdpPageModel), 1);
            m_etherSamMacIpUdpPageModelLR = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(etherSamMacIpUdpPageModelReqLR);
            m_etherSamMacIpUdpPageModelLR.Update();

            //get the RL models always for Ethersam
            PageModelID etherSamMacIpUdpPageModelReqRL = new PageModelID(typeof(EtherSamMacIpUdpPageModel), 2);
            m_etherSamMacIpUdpPageModelRL = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(etherSamMacIpUdpPageModelReqRL);
            m_etherSamMacIpUdpPageModelRL.Update(); 

            // In dual test both direction profiles are fetched and refreshed; otherwise only
            // instance 1 is fetched and m_profilePageModelRL stays null.
            if(m_IsDualTestSetup)
            {
                PageModelID etherSamProfilePageModelReqLR = new PageModelID(typeof(ProfilePageModel), 1);
                m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(etherSamProfilePageModelReqLR);
                m_profilePageModelLR.Update();

                PageModelID etherSamProfilePageModelReqRL = new PageModelID(typeof(ProfilePageModel), 2);
                m_profilePageModelRL = (ProfilePageModel)PageModelProvider.GetPageModel(etherSamProfilePageModelReqRL);
                m_profilePageModelRL.Update();
            }
            else
            {
                // Single-direction case: the LR profile is fetched and refreshed exactly as in the
                // dual branch, so the enable loop below has data in both modes.
                PageModelID etherSamProfilePageModelReqLR = new PageModelID(typeof(ProfilePageModel), 1);
                m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(etherSamProfilePageModelReqLR);
                m_profilePageModelLR.Update();
            }

            // Ramp model used by the Network Config duration and by the Ramp table; it is
            // refreshed with the other models below.
            PageModelID etherSamRampPageModelReq = new PageModelID(typeof(EtherSamRamConfigPageModel), 1);
            m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(etherSamRampPageModelReq);

            PageModelID portPageModelRequest = new PageModelID(typeof(EthernetPortPageModel), 1);  //always have reference of first service port
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelRequest);

            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            m_fileType = fileType;

            // Refresh the remaining models before any builder below reads them.
            m_rscPageModel.Update();
            m_expertModePageModel.Update();
            m_multiStreamPageModel.Update();
            m_etherSamOverviewPageModel.Update();
            m_etherSamRamConfigPageModel.Update();

            // Streams 0 to 9 are checked in turn; for example, if streams 0 and 2 have frame
            // transmission on, entries 0 and 2 become true and the report later shows Service 1
            // and Service 3.
            for (int iIndex = 0; iIndex < 10; iIndex++)
            {      
                    // The LR profile is read even in dual test, so only the local-to-remote
                    // FrameTransmission flag decides whether a service is reported.
                    if( m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)iIndex))
                    {
                        m_IsServiceEnabled[iIndex] = true;
                    }
            }


            // The port model is refreshed before its IPVersion selection is read below.
            m_portPageModel.Update();

            //Speed Display Required
            speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
            remoteSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed);

            // SelectedIndex is cast straight to EIpVersion, so the order of the IP version list
            // has to match the enum's numeric values.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;

            // The configuration block is added first; after it come the services heading, each
            // enabled service and finally the remote-ID table.
            reportSectionConfiguration = new ReportSection(Services);
            reportSectionConfiguration.AddComponent(CreateReportSectionConfigurationSection());
            AddComponent(reportSectionConfiguration);

            AddReportSectionServicesName();

            // Same index range as the enable loop above; disabled services add nothing, so with no
            // streams enabled only the heading appears between the configuration block and the
            // remote-ID table.
            for (int iIndex = 0; iIndex < 10; iIndex++)
            {
                if (m_IsServiceEnabled[iIndex])
                {
                    AddReportSectionServices(iIndex);
                }
            }
            AddReportSectionRemoteId();
        }

        /// <summary>
        /// Adds a one-row table with the localized services heading, wrapped in its own section. It
        /// assigns reportStreamSection, which the first enabled service then replaces with its own
        /// section.
        /// </summary>
        private void AddReportSectionServicesName()
        {
            reportStreamSection = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);
            title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.TitleService1");
            
            // Only cell [0][0] gets an item; the cell and the row are both marked editable, the
            // state given to every visible row in this class.
            reportTable[0][0] = new ReportTableRowItem(title);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;
            reportStreamSection.AddComponent(reportTable);

            AddComponent(reportStreamSection);
        }

        /// <summary>
        /// Builds one service block: a heading row with the localized service word and the
        /// one-based service number, followed by the detail section that
        /// CreateServicesReportSection adds to the same reportStreamSection.
        /// </summary>
        private void AddReportSectionServices(int selectedStreamNumber)
        {
            reportStreamSection = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);
            title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Service");
            // Adding 1 turns the zero-based stream index into the number shown, so index 4 is
            // printed as service 5.
            reportTable[0][0] = new ReportTableRowItem(title + " " + (selectedStreamNumber + 1).ToString());
            reportTable[0][0].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;
            reportStreamSection.AddComponent(reportTable);
            // Must follow the assignment of reportStreamSection above, because
            // CreateServicesReportSection adds into that field rather than returning a component.
            CreateServicesReportSection(selectedStreamNumber);
            AddComponent(reportStreamSection);

        }

        /// <summary>
        /// Groups the four per-service tables in fixed order, frame settings, SLA parameters,
        /// source, destination, in one section and adds it to the current reportStreamSection.
        /// </summary>
        private void CreateServicesReportSection(int selectedStreamNumber)
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateReportSectionServices(selectedStreamNumber));
            reportSection.AddComponent(CreateReportSectionSLAParameters(selectedStreamNumber));
            reportSection.AddComponent(CreateReportSectionSource(selectedStreamNumber));
            reportSection.AddComponent(CreateReportSectionDestination(selectedStreamNumber));
            reportStreamSection.AddComponent(reportSection);
           
        }
        /// <summary>
        /// Adds a three-row table: a Remote heading, the local-module-ID row filled from
        /// RscPageModel.RemoteId, and the remote-module-ID row.
        /// </summary>
        private void AddReportSectionRemoteId()
        {
            ReportSection reportSection = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 3, 2, false, false);

            reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.Remote"));
            reportTable[0][0].State = EObjectState.ObjectStateEditable;

            reportTable[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.LocalModuleId"));
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            reportTable[1][1] = new ReportTableRowItem(m_rscPageModel.RemoteId.Value);
            reportTable[1][1].State = EObjectState.ObjectStateEditable;
                        
            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.RemoteModuleId"));
            reportTable[2][0].State = EObjectState.ObjectStateEditable;
            // The remote module ID is read from the first connected-remotes row only when the
            // connection status is true and the table has at least one row; the && short-circuit
            // keeps Rows[0] from being read on an empty table. Otherwise the cell shows the
            // localized Disabled text.
            if (m_rscPageModel.ConnectionStatusTyped.Value && m_rscPageModel.ConnectedRemotesTable.Rows.Count>0)
            {
                reportTable[2][1] = new ReportTableRowItem(m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
            }
            else
            {
                reportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
            }
            reportTable[2][1].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(reportTable);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Builds the Test Configuration section with its subsections in display order: Global,
        /// DTS, pass/fail and rate, Subtests, Network Config, Services and Ramp. The Services and
        /// Ramp builders are called directly because each already returns its table wrapped in a
        /// section.
        /// </summary>
        private ReportComponent CreateReportSectionConfigurationSection()
        {
            ReportSection reportSection = new ReportSection(Services);
            // The title is set on this outer section only; none of the inner tables carry a
            // section title.
            reportSection.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");
            reportSection.AddComponent(CreateReportSectionGlobal());
            reportSection.AddComponent(CreateReportSectionDTS());
            reportSection.AddComponent(CreateReportSectionFrameLoss());
            reportSection.AddComponent(CreateReportSectionSubtest());
            reportSection.AddComponent(CreateReportSectionNetworkConfig());
            reportSection.AddComponent(CreateSectionServicesTest());
            reportSection.AddComponent(CreateSectionRamp());
            return reportSection;
        }
         /// <summary>
         /// Wraps the Global heading row in its own section; DTS, frame loss, subtests and network
         /// config use the same one-component wrapper pattern.
         /// </summary>
         private ReportComponent CreateReportSectionGlobal()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionGlobalValue());
            return reportSection;
        }

        /// <summary>
        /// Returns a heading-only row: the Global label, four-space indented in TXT, beside a value
        /// cell that has an item with no text; the Subtests heading uses the same shape.
        /// </summary>
        private ReportComponent CreateSectionGlobalValue()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportSection reportSectionSub = new ReportSection(Services);
            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[0][0] = new ReportTableRowItem(FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Global"));
            }
            else
            {
                reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Global"));
            }
            reportTable[0][1] = new ReportTableRowItem();
            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;
            return reportTable;
        }
        
        private ReportComponent CreateReportSectionDTS()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionDTSValue());
            return reportSection;
        }

        /// <summary>
        /// One row pairing the DTS label with the dual-test status as localized Enabled or Disabled
        /// text; which GetEnableDisableString overload is chosen depends on the type of
        /// DualTestStatus.Value.
        /// </summary>
        private ReportComponent CreateSectionDTSValue()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportSection reportSectionSub = new ReportSection(Services);
            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.DTS");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.DTS");
            }

            reportTable[0][0] = new ReportTableRowItem(title);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;

            reportTable[0][1] = new ReportTableRowItem((GetEnableDisableString(m_etherSamOverviewPageModel.DualTestStatus.Value)));
            // DisplayState is cast to EObjectState by numeric value, so each model display state
            // maps to the EObjectState member with the same underlying number; every state cast in
            // this class relies on that.
            reportTable[0][1].State = (EObjectState)(m_etherSamOverviewPageModel.DualTestStatus.DisplayState);

            reportTable[0].State = EObjectState.ObjectStateEditable;
            return reportTable;
        }

        private ReportComponent CreateReportSectionFrameLoss()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionFrameLossValue());
            return reportSection;
        }

        /// <summary>
        /// Two rows: the pass/fail verdict row shows ExpertModeStatus, and the rate row shows the
        /// name of the current bandwidth unit, looked up by the overview string loader from the
        /// scenario's rate unit, not a numeric rate.
        /// </summary>
        private ReportComponent CreateSectionFrameLossValue()
        {
            ReportTable reportTable = new ReportTable(Services, 2, 2, false, false);
            //---------------------------------------------------------------------------------------------------------
            //Global Rate
            //---------------------------------------------------------------------------------------------------------
            string globalRate = m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            // Both labels in this table get the four-space indent in TXT output and the bare
            // localized text otherwise.
            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageStream.ID, "Stream.PassFailVerdict");
            }
            reportTable[0][0] = new ReportTableRowItem(title);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;
            // The verdict cell carries ExpertModeStatus's own value and display state, so the
            // verdict row is shown as that field is shown on its page.
            reportTable[0][1] = new ReportTableRowItem(m_expertModePageModel.ExpertModeStatus.Value);
            reportTable[0][1].State = (EObjectState)(m_expertModePageModel.ExpertModeStatus.DisplayState);
            reportTable[0].State = EObjectState.ObjectStateEditable;

            //---------------------------------------------------------------------------------------------------------
            //Frame Loss
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Rate");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Rate");
            }

            reportTable[1][0] = new ReportTableRowItem(title);
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            reportTable[1][1] = new ReportTableRowItem(globalRate);
            reportTable[1].State = EObjectState.ObjectStateEditable;
            return reportTable;
        }

        private ReportComponent CreateReportSectionSubtest()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionSubtestValue());
            return reportSection;
        }

        /// <summary>
        /// Subtests heading row: label only, with an empty editable value cell; the Network Config
        /// and Services rows that follow carry the individual subtest states.
        /// </summary>
        private ReportComponent CreateSectionSubtestValue()
        {
            ReportSection reportSection = new ReportSection(Services);
            ReportSection reportSectionSub = new ReportSection(Services);
            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[0][0] = new ReportTableRowItem(FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Subtests"));
            }
            else
            {
                reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Subtests"));
            }
            reportTable[0][1] = new ReportTableRowItem();
            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;
            return reportTable;
        }
  
        private ReportComponent CreateReportSectionNetworkConfig()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionNetworkConfig());
            return reportSection;
        }
        /// <summary>
        /// Two rows: the Network Config subtest status and its duration. The duration is the ramp's
        /// total step count times the step time in seconds, so 5 steps of 30 seconds prints 150;
        /// Convert.ToInt32 throws if StepTime.Value cannot be converted to an integer.
        /// </summary>
        private ReportComponent CreateSectionNetworkConfig()
        {
            ReportTable reportTable = new ReportTable(Services, 2, 2, false, false);
            int totalStepes = m_etherSamRamConfigPageModel.GetTotalNumberOfStpes();
            int stepSeconds = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Value);
            int totoalTime = (totalStepes * stepSeconds);

            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.NetworkConfig");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.NetworkConfig");
            }
            reportTable[0][0] = new ReportTableRowItem(title);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;
            // Value is turned into text with ToString so the string overload applies; that
            // overload recognizes only "True" and "False", the strings bool.ToString produces, and
            // yields an empty cell for anything else.
            reportTable[0][1] = new ReportTableRowItem((GetEnableDisableString(m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value.ToString())));
            reportTable[0][1].State = (EObjectState)(m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.DisplayState);
            reportTable[0].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Duration");
            // The eight-space prefix is added for every file type and indents Duration under the
            // Network Config row.
            reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE + title);
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            reportTable[1][1] = new ReportTableRowItem(totoalTime.ToString());
            // The duration cell takes the display state of the overview's SecondsperService field,
            // not that of a ramp field.
            reportTable[1][1].State = (EObjectState)(m_etherSamOverviewPageModel.SecondsperService.DisplayState);
            reportTable[1].State = EObjectState.ObjectStateEditable;

            return reportTable;
        }

        /// <summary>
        /// Adds one more section around CreateSectionServicesTest, which already returns a section
        /// of its own.
        /// </summary>
        private ReportComponent CreateReportSectionServicesTest()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionServicesTest());
            return reportSection;
        }

        /// <summary>
        /// Two rows: the Services subtest status and its duration, returned inside their own
        /// section. The duration is the user-entered TestDuration turned into seconds and then into
        /// a days, hours, minutes and seconds string by TestTimerConversion.
        /// </summary>
        private ReportComponent CreateSectionServicesTest()
        {
            //MainTable
            ReportTable reportTable = new ReportTable(Services, 2, 2, false, false);
            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Services");
            }
            else
            {

                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Services");
            }

            reportTable[0][0] = new ReportTableRowItem(title);
            reportTable[0][0].State = EObjectState.ObjectStateEditable;
            // Same string overload as the Network Config row: only "True" or "False" give the
            // localized Enabled or Disabled text.
            reportTable[0][1] = new ReportTableRowItem((GetEnableDisableString(m_etherSamOverviewPageModel.ServicesTestStatus.Value.ToString())));
            reportTable[0][1].State = (EObjectState)(m_etherSamOverviewPageModel.ServicesTestStatus.DisplayState);
            reportTable[0].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.ServicesDuration");
            reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE + title);
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            // Duration is normalized through seconds so the displayed text comes from
            // ConvertSecondToDayHourMinSec whatever form the user entered; the cell keeps
            // TestDuration's display state.
            int ServiceTestDuartionSeconds = TestTimerConversion.GetSecondsFromUserDefinedDuration(m_etherSamOverviewPageModel.TestDuration.Value);
            string SdisplayTotalTime = TestTimerConversion.ConvertSecondToDayHourMinSec(ServiceTestDuartionSeconds);
            reportTable[1][1] = new ReportTableRowItem(SdisplayTotalTime);
            reportTable[1][1].State = (EObjectState)(m_etherSamOverviewPageModel.TestDuration.DisplayState);
            reportTable[1].State = EObjectState.ObjectStateEditable;

            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(reportTable);
            return reportSection;
        }

        /// <summary>
        /// Adds one more section around CreateSectionRamp, which already returns a section of its
        /// own.
        /// </summary>
        private ReportComponent CreateReportSectionRamp()
        {
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(CreateSectionRamp());
            return reportSection;
        }

        /// <summary>
        /// Fills a fixed 14-row table: row 0 Ramp title, row 1 step time, row 2 step-values
        /// heading, and from row 3 one row per ramp step numbered from 0. Rows left unfilled at the
        /// end are marked unapplicable.
        /// </summary>
        private ReportComponent CreateSectionRamp()
        {
            // Fourteen rows hold the three fixed rows plus at most eleven step rows, indices 3 to
            // 13.
            ReportTable reportTable = new ReportTable(Services, 14, 2, false, false);
            int j = 0;

            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Ramp");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Ramp");
            }
            reportTable[j][0] = new ReportTableRowItem(title);
            reportTable[j][0].State = EObjectState.ObjectStateEditable;
            reportTable[j].State = EObjectState.ObjectStateEditable;
            j++;
            //---------------------------------------------------------------------------------------------------------
            //StepTime
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.StepTime");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.StepTime");
            }
            reportTable[j][0] = new ReportTableRowItem(title);
            reportTable[j][0].State = EObjectState.ObjectStateEditable;
            reportTable[j].State = EObjectState.ObjectStateEditable;
            // Step time is shown as the model's raw Value with that field's own display state.
            reportTable[j][1] = new ReportTableRowItem(m_etherSamRamConfigPageModel.StepTime .Value);
            reportTable[j][1].State = (EObjectState)(m_etherSamRamConfigPageModel.StepTime.DisplayState);
            reportTable[j].State = EObjectState.ObjectStateEditable;
            j++;
            //---------------------------------------------------------------------------------------------------------
            //StepValues
            //---------------------------------------------------------------------------------------------------------          
            if (EReportFileType.TXT == m_fileType)
            {
                title = FOURSPACE_SEPRATOR + Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.StepValues");
            }
            else
            {
                title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.StepValues");
            }
            reportTable[j][0] = new ReportTableRowItem(title);
            reportTable[j][0].State = EObjectState.ObjectStateEditable;
            reportTable[j].State = EObjectState.ObjectStateEditable;


            // The ramp points are read once into lineData and the loop runs once per point, but
            // each row's label is read again by index i from RampStepList.Line.
            System.Collections.ObjectModel.ReadOnlyCollection<DoubleDataPoint> lineData =
                m_etherSamRamConfigPageModel.RampStepList.Line;
            // j now points at row 3, the first step row; i indexes the ramp line and also supplies
            // the printed step number.
            j = j + 1;
            int i = 0;
            // Steps are listed only when the line has at least two points; with zero or one point
            // no step row is written and rows 3 to 13 are all marked unapplicable below.
            if (lineData.Count - 1 > 0)
            {
                foreach (DoubleDataPoint p in lineData)
                {
                    // A point whose label equals the loader's EndOfRamp text is not listed: its
                    // row is marked unapplicable and neither j nor i moves. Example: labels a, b,
                    // c, EndOfRamp fill rows 3 to 5 with steps 0 to 2, then row 6 is marked
                    // unapplicable.
                    if (m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.EndOfRamp)
                    {
                        reportTable[j][0].State = EObjectState.ObjectStateUnapplicable;
                        reportTable[j][1].State = EObjectState.ObjectStateUnapplicable;
                    }
                    else
                    {
                        // Step numbers start at 0 and get the eight-space indent in every file
                        // type; the label beside each one is the ramp point's Label text.
                        reportTable[j][0] = new ReportTableRowItem(BLANK_SPACE + i.ToString());
                        reportTable[j][0].State = EObjectState.ObjectStateEditable;

                        reportTable[j][1] = new ReportTableRowItem(m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString());
                        reportTable[j][1].State = EObjectState.ObjectStateEditable;
                        j = j + 1;
                        i++;
                    }
                }
            }
            // Every row from the first unused index to the end of the 14-row table is marked
            // unapplicable; in the example above that is rows 6 to 13.
            for (int k1 = j; k1 < reportTable.NumberOfRows; k1++)
            {
                reportTable[k1].State = EObjectState.ObjectStateUnapplicable;
            }
            ReportSection reportSection = new ReportSection(Services);
            reportSection.AddComponent(reportTable);
            return reportSection;
        }

        /// <summary>
        /// Four-row frame-settings table for service i, all from the LR profile: frame
        /// transmission, framing type, whether frame size is random or fixed, and frame size in
        /// bytes. Each value cell takes the per-stream display state of the same model field.
        /// </summary>
        private ReportComponent CreateReportSectionServices(int i)
        {
            ReportTable reportTable = new ReportTable(Services, 4, 2, false, false);
            ReportSection reportSection = new ReportSection(Services);
            string globalRate = m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[0][0] = new ReportTableRowItem(m_profilePageModelLR.FrameTransmission.Label + COLON_SEPRATOR);
            }
            else
            {
                reportTable[0][0] = new ReportTableRowItem(m_profilePageModelLR.FrameTransmission.Label + COLON_SEPRATOR);
            }
            // Index i is cast to ETrafficStreamIdentifier, so 0 to 9 map to the enum members with
            // those numeric values; every per-stream getter in this class uses the same cast.
            reportTable[0][1] = new ReportTableRowItem(m_profilePageModelLR.FrameTransmission.GetValue((ETrafficStreamIdentifier)i));//Profile
            reportTable[0][1].State = (EObjectState)(m_profilePageModelLR.FrameTransmission.GetDisplayState((ETrafficStreamIdentifier)i));//Profile
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportTable[1][0] = EReportFileType.TXT == m_fileType ? new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR) : new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Framing") + COLON_SEPRATOR);
            // Invoked for stream i ahead of reading FramingType's selected value for that same
            // stream; its return value is not kept.
            m_profilePageModelLR.GetFrameTypeListItems((ETrafficStreamIdentifier)i);
            reportTable[1][1] = new ReportTableRowItem(m_profilePageModelLR.FramingType.GetSelectedValue((ETrafficStreamIdentifier)i));//Profile
            reportTable[1][1].State = (EObjectState)(m_profilePageModelLR.FramingType.GetDisplayState((ETrafficStreamIdentifier)i));//Profile
            reportTable[1].State = EObjectState.ObjectStateEditable;

            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "Stream.FrameSize") + COLON_SEPRATOR);
            // The cell shows one of two loader strings, random or fixed data-link frame size,
            // instead of the raw flag.
            bool reportTableStatus = m_profilePageModelLR.RandomFrameSizeStatus.GetValue((ETrafficStreamIdentifier)i);
            if (reportTableStatus)
            {
                reportTable[2][1] = new ReportTableRowItem(m_profilePageModelLR.StringLoader.RandomDataLinkFrameSize);
            }
            else
            {
                reportTable[2][1] = new ReportTableRowItem(m_profilePageModelLR.StringLoader.FixedDataLinkFrameSize);
            }
            // The frame-size-mode cell takes RandomFrameSizeStatus's per-stream display state,
            // while its row state is left untouched.
            reportTable[2][1].State = (EObjectState)(m_profilePageModelLR.RandomFrameSizeStatus.GetDisplayState((ETrafficStreamIdentifier)i));

            // The label is built with the format "{0} ({1})" from the localized frame-size and
            // bytes texts, then followed by a colon.
            reportTable[3][0] = new ReportTableRowItem(string.Format("{0} ({1})", Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameSize"),
                    Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Bytes")) + COLON_SEPRATOR);
            reportTable[3][1] = new ReportTableRowItem(m_profilePageModelLR.FrameSize.GetValue((ETrafficStreamIdentifier)i));//Profile
            reportTable[3][1].State = (EObjectState)(m_profilePageModelLR.FrameSize.GetDisplayState((ETrafficStreamIdentifier)i));//Profile
            return reportTable;
        }

        /// <summary>
        /// Builds the SLA block: a title table and a 10-by-3 value table. Column 0 holds labels and
        /// column 1 local-to-remote values; in dual test column 2 adds remote-to-local values under
        /// a header row, otherwise the header row is marked unapplicable. Rows 1 to 9 are CIR, EIR,
        /// EIR enable, max jitter, jitter enable, round-trip latency, latency enable, frame loss
        /// and frame loss enable.
        /// </summary>
        private ReportComponent CreateReportSectionSLAParameters(int servicesIndex)
        {
            ReportTable reportTable = new ReportTable(Services, 10, 3, false, false);
            ReportSection sectionMain = new ReportSection(Services);
            ReportSection reportSection = new ReportSection(Services);
            //at R1 put this title
            ReportTable reportTableTitle = new ReportTable(Services, 1, 2, false, false);
            title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.SLAParameters");
            reportTableTitle[0][0] = new ReportTableRowItem(title);
            reportTableTitle[0][0].State = EObjectState.ObjectStateEditable;
            // The title row's second cell holds a single space rather than an empty item.
            reportTableTitle[0][1] = new ReportTableRowItem(ONESPACE_SEPRATOR);
            reportTableTitle[0][1].State = EObjectState.ObjectStateEditable;
            reportTableTitle[0].State = EObjectState.ObjectStateEditable;
            sectionMain.AddComponent(reportTableTitle);
            //---------------------------------------------------------------------------------------------------------

            reportTable = new ReportTable(Services, 10, 3, false, false);
            // RL
            if (m_IsDualTestSetup)
            {

                // Dual-layout header row: "." in the label column, then the local-to-remote and
                // remote-to-local direction names in columns 1 and 2.
                reportTable[0][0] = new ReportTableRowItem(".");
                reportTable[0][0].State = EObjectState.ObjectStateEditable;

                reportTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote"));
                reportTable[0][1].State = EObjectState.ObjectStateEditable;

                // Rows 1 to 3 of column 2 below come from the RL profile, with CIR and EIR
                // converted at remoteSpeed in the scenario's current rate unit.
                reportTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal"));
                //---------------------------------------------------------------------------------------------------------
                //Current Rate (Mbps)
                //---------------------------------------------------------------------------------------------------------
                reportTable[1][2] = new ReportTableRowItem(m_profilePageModelRL.CIR.GetValueHiRes(
                    (ETrafficStreamIdentifier)servicesIndex,remoteSpeed,m_scenarioUIElementsProvider.CurrentRateUnit));
                reportTable[1][2].State = (EObjectState)(m_profilePageModelRL.CIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[1].State = EObjectState.ObjectStateEditable;

                //---------------------------------------------------------------------------------------------------------
                //Excess Rate (CIR + EIR )
                //---------------------------------------------------------------------------------------------------------
                reportTable[2][2] = new ReportTableRowItem(m_profilePageModelRL.EIR.GetValueHiRes(
                    (ETrafficStreamIdentifier)servicesIndex,remoteSpeed,m_scenarioUIElementsProvider.CurrentRateUnit));
                reportTable[2][2].State = (EObjectState)(m_profilePageModelRL.EIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[2].State = EObjectState.ObjectStateEditable;
                //---------------------------------------------------------------------------------------------------------
                //Excess Rate Enable
                //---------------------------------------------------------------------------------------------------------
                reportTable[3][2] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelRL.EIREnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
                reportTable[3][2].State = (EObjectState)(m_profilePageModelRL.EIREnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                // Rows 4, 5, 8 and 9 of column 2 below read the LR profile, not the RL one, and
                // rows 6 and 7 hold only a single space.
                reportTable[3].State = EObjectState.ObjectStateEditable;
                //---------------------------------------------------------------------------------------------------------
                //Max Jitter
                //---------------------------------------------------------------------------------------------------------
                reportTable[4][2] = new ReportTableRowItem(m_profilePageModelLR.MaxJitter.GetValue((ETrafficStreamIdentifier)servicesIndex));
                reportTable[4][2].State = (EObjectState)(m_profilePageModelLR.MaxJitter.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[4].State = EObjectState.ObjectStateEditable;

                //---------------------------------------------------------------------------------------------------------
                //Max Jitter Enable
                //---------------------------------------------------------------------------------------------------------
                reportTable[5][2] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelLR.MaxJitterEnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
                reportTable[5][2].State = (EObjectState)(m_profilePageModelLR.MaxJitterEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[5].State = EObjectState.ObjectStateEditable;
                //---------------------------------------------------------------------------------------------------------

                reportTable[6][2] = new ReportTableRowItem(ONESPACE_SEPRATOR);
                reportTable[6][2].State = EObjectState.ObjectStateEditable;
                reportTable[6].State = EObjectState.ObjectStateEditable;

                reportTable[7][2] = new ReportTableRowItem(ONESPACE_SEPRATOR);
                reportTable[7][2].State = EObjectState.ObjectStateEditable;
                reportTable[7].State = EObjectState.ObjectStateEditable;

                //---------------------------------------------------------------------------------------------------------
                //Frame Loss Ratio
                //---------------------------------------------------------------------------------------------------------
                reportTable[8][2] = new ReportTableRowItem(m_profilePageModelLR.FrameLossPercentage.GetValue((ETrafficStreamIdentifier)servicesIndex));
                reportTable[8][2].State = (EObjectState)(m_profilePageModelLR.FrameLossPercentage.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[8].State = EObjectState.ObjectStateEditable;
                //---------------------------------------------------------------------------------------------------------
                //Frame Loss Ratio Enable
                //---------------------------------------------------------------------------------------------------------
                reportTable[9][2] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelLR.FrameLossPercentageEnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
                reportTable[9][2].State = (EObjectState)(m_profilePageModelLR.FrameLossPercentageEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[9].State = EObjectState.ObjectStateEditable;

            }
            else
            {
                // Outside dual test the header row's first two cells are marked unapplicable and
                // given no text, and column 2 is left unfilled.
                reportTable[0][0].State = EObjectState.ObjectStateUnapplicable;
                reportTable[0][1].State = EObjectState.ObjectStateUnapplicable;
            }
            //---------------------------------------------------------------------------------------------------------
            //Current Rate (Mbps)
            //---------------------------------------------------------------------------------------------------------

            if (EReportFileType.TXT == m_fileType)
            {
                // The CIR, EIR, max jitter and frame loss labels come from the LR profile fields'
                // own Label text; the enable and latency labels come from EtherSam resources.
                reportTable[1][0] = new ReportTableRowItem(m_profilePageModelLR. CIR.Label );
            }
            else
            {
                reportTable[1][0] = new ReportTableRowItem(m_profilePageModelLR.CIR.Label);
            }
            // Local rates are converted at the local port speed; GetValueHiRes takes the stream,
            // the speed and the scenario's current rate unit.
            reportTable[1][1] = new ReportTableRowItem(m_profilePageModelLR.CIR.GetValueHiRes(
                (ETrafficStreamIdentifier)servicesIndex, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            reportTable[1][1].State = (EObjectState)(m_profilePageModelLR.CIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[1].State = EObjectState.ObjectStateEditable;

            //---------------------------------------------------------------------------------------------------------
            //Excess information rate
            //---------------------------------------------------------------------------------------------------------

            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[2][0] = new ReportTableRowItem(m_profilePageModelLR.EIR .Label );
            }
            else
            {
                reportTable[2][0] = new ReportTableRowItem(m_profilePageModelLR.EIR . Label);
            }
            reportTable[2][1] = new ReportTableRowItem(m_profilePageModelLR.EIR.GetValueHiRes(
                (ETrafficStreamIdentifier)servicesIndex, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            reportTable[2][1].State = (EObjectState)(m_profilePageModelLR.EIR.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[2].State = EObjectState.ObjectStateEditable;
            //---------------------------------------------------------------------------------------------------------
            //Excess Rate Enable
            //---------------------------------------------------------------------------------------------------------

            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.EIRStatus"));
            }
            else
            {
                reportTable[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.EIRStatus"));
            }
            // The EIR enable flag in column 1 is read from the LR profile in both layouts.
            reportTable[3][1] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelLR.EIREnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
            reportTable[3][1].State = (EObjectState)(m_profilePageModelLR.EIREnable. GetDisplayState((ETrafficStreamIdentifier)servicesIndex ));
            reportTable[3].State = EObjectState.ObjectStateEditable;
            //---------------------------------------------------------------------------------------------------------
            //Max Jitter
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[4][0] = new ReportTableRowItem(m_profilePageModelLR.MaxJitter.Label );
            }
            else
            {
                reportTable[4][0] = new ReportTableRowItem(m_profilePageModelLR.MaxJitter.Label);
            }
            // Column 1 max jitter and frame loss values come from the RL profile in dual test and
            // from the LR profile otherwise, while their display states always come from LR. In
            // dual test this puts the RL value in column 1 and the LR value in column 2 for those
            // two rows.
            ProfilePageModel profilePageModelTemp = m_profilePageModelLR;
            if (m_IsDualTestSetup)
            {
                profilePageModelTemp = m_profilePageModelRL;
            }
            reportTable[4][1] = new ReportTableRowItem(profilePageModelTemp.MaxJitter.GetValue((ETrafficStreamIdentifier)servicesIndex));
            reportTable[4][1].State = (EObjectState)(m_profilePageModelLR.MaxJitter.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[4].State = EObjectState.ObjectStateEditable;

            //---------------------------------------------------------------------------------------------------------
            //Max Jitter Enable
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[5][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterStatus"));
            }
            else
            {
                reportTable[5][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxJitterStatus"));
            }
            // The jitter enable flag in column 1 is read from the LR profile in both layouts.
            reportTable[5][1] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelLR.MaxJitterEnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
            reportTable[5][1].State = (EObjectState)(m_profilePageModelLR.MaxJitterEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[5].State = EObjectState.ObjectStateEditable;
            //---------------------------------------------------------------------------------------------------------
            //Round Trip Latency
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[6][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxLatency"));
            }
            else
            {
                reportTable[6][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxLatency"));
            }
            // Round-trip latency and its enable flag are read from the LR profile in both layouts
            // and have no remote-to-local counterpart.
            reportTable[6][1] = new ReportTableRowItem(m_profilePageModelLR.RoundTripLatency.GetValue((ETrafficStreamIdentifier)servicesIndex));
            reportTable[6][1].State = (EObjectState)(m_profilePageModelLR.RoundTripLatency.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[6].State = EObjectState.ObjectStateEditable;


            //---------------------------------------------------------------------------------------------------------
            //Round Trip Latency Enable
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[7][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxLatencyStatus"));
            }
            else
            {
                reportTable[7][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.MaxLatencyStatus"));
            }
            reportTable[7][1] = new ReportTableRowItem(GetEnableDisableString(m_profilePageModelLR.RoundTripLatencyEnable.GetValue((ETrafficStreamIdentifier)servicesIndex)));
            reportTable[7][1].State = (EObjectState)(m_profilePageModelLR.RoundTripLatencyEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[7].State = EObjectState.ObjectStateEditable;

            //---------------------------------------------------------------------------------------------------------
            //Frame Loss Ratio
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[8][0] = new ReportTableRowItem(m_profilePageModelLR.FrameLossPercentage.Label);
            }
            else
            {
                reportTable[8][0] = new ReportTableRowItem(m_profilePageModelLR.FrameLossPercentage.Label);
            }
            // Uses the profile picked above, so this value follows the same RL-in-dual-test rule
            // as max jitter.
            reportTable[8][1] = new ReportTableRowItem (profilePageModelTemp.FrameLossPercentage.GetValue((ETrafficStreamIdentifier)servicesIndex));
            reportTable[8][1].State = (EObjectState)(m_profilePageModelLR.FrameLossPercentage.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[8].State = EObjectState.ObjectStateEditable;
            //---------------------------------------------------------------------------------------------------------
            //Frame Loss Ratio Enable
            //---------------------------------------------------------------------------------------------------------
            if (EReportFileType.TXT == m_fileType)
            {
                reportTable[9][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossStatus"));
            }
            else
            {
                reportTable[9][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossStatus"));
            }
            // The frame loss enable flag in column 1 is read from the LR profile in both layouts.
            reportTable[9][1] = new ReportTableRowItem((GetEnableDisableString(m_profilePageModelLR.FrameLossPercentageEnable.GetValue((ETrafficStreamIdentifier)servicesIndex))));
            reportTable[9][1].State = (EObjectState)(m_profilePageModelLR.FrameLossPercentageEnable.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
            reportTable[9].State = EObjectState.ObjectStateEditable;

            // The value table sits in its own section under the SLA title table, and both are
            // returned inside sectionMain.
            reportSection.AddComponent(reportTable);
            sectionMain.AddComponent(reportSection);
            return sectionMain;
        }

        /// <summary>
        /// Builds the Source block: a title row and a 5-by-3 table with rows header, MAC, IP (IPv4
        /// or link-local IPv6), global IPv6 and UDP port. In dual test column 1 is local-to-remote
        /// and column 2 remote-to-local; otherwise the header is unapplicable and only columns 0
        /// and 1 are filled.
        /// </summary>
        private ReportComponent CreateReportSectionSource(int servicesIndex)
        {
            ReportSection reportSection = new ReportSection(Services);
            //Title Source
            ReportSection reportSectionMain = new ReportSection(Services);
            // Set to true once the dual layout is filled; it starts as false on every call, so the
            // dual branch below runs whenever dual test is on.
            bool isReportTablePopulated = false;

            // Title table: the Source label, indented by one space in TXT, with an empty editable
            // value cell.
            ReportTable reportTableTitle = new ReportTable(Services, 1, 2, false, false);
            if (EReportFileType.TXT == m_fileType)
            {
                reportTableTitle[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source"));
            }
            else
            {
                reportTableTitle[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Source"));
            }
            reportTableTitle[0][1] = new ReportTableRowItem();
            reportTableTitle[0][1].State = EObjectState.ObjectStateEditable;
            reportTableTitle[0].State = EObjectState.ObjectStateEditable;
            reportSection.AddComponent(reportTableTitle);

            //---------------------------------------------------------------------------------------------------------
            //MAIN Table either 3X3 or 5X3
            //---------------------------------------------------------------------------------------------------------
            ReportTable reportTable = new ReportTable(Services, 5, 3, false, false);
            // RL

            if (m_IsDualTestSetup)
            {
                if (!isReportTablePopulated)
                {

                    // Dual-layout header row: "." in the label column and the two direction names
                    // in columns 1 and 2.
                    reportTable[0][0] = new ReportTableRowItem(".");
                    reportTable[0][0].State = EObjectState.ObjectStateEditable;

                    reportTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote"));
                    reportTable[0][1].State = EObjectState.ObjectStateEditable;

                    reportTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal"));
                    //---------------------------------------------------------------------------------------------------------
                    //Mac Address
                    //---------------------------------------------------------------------------------------------------------
                    if (EReportFileType.TXT == m_fileType)
                    {
                        // The remote-to-local source MAC is the LR model's destination MAC; the
                        // IPv4 address and UDP port in column 2 follow the same mapping, and the
                        // Destination table mirrors it by showing LR source values in its column
                        // 2.
                        reportTable[1][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {
                        reportTable[1][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    // The remote-to-local MAC cell takes its display state from the same LR
                    // destination MAC field.
                    reportTable[1][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[1].State = EObjectState.ObjectStateEditable;


                    //---------------------------------------------------------------------------------------------------------
                    //IP Address for IP V4
                    //---------------------------------------------------------------------------------------------------------
                    if (m_ipVersion == EIpVersion.IpVersionV6)
                    {
                        // With IPv6, column 1 rows 2 and 3 first get the LR link-local and
                        // destination IPv6 addresses; row 3 column 1 is replaced further down by
                        // the LR global IPv6 address.
                        reportTable[2][1].State = EObjectState.ObjectStateEditable;
                        reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));

                        reportTable[3][1].State = EObjectState.ObjectStateEditable;
                        reportTable[3][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[3][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {

                        reportTable[2][1].State = EObjectState.ObjectStateEditable;
                        // IPv4: when the RL model reports the Ethernet II data-link layer,
                        // compared as localized text, the remote-to-local IP cell reads Disabled;
                        // otherwise it shows the LR destination IP.
                        if (m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) == (Services.Globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII")))
                        {
                            if (EReportFileType.TXT == m_fileType)
                            {
                                reportTable[2][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                            }
                            else
                            {
                                reportTable[2][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                            }
                            reportTable[2].State = EObjectState.ObjectStateEditable;
                        }
                        else
                        {
                            reportTable[2][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                            reportTable[2][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        }
                        // Row 3 is the global IPv6 row, so it is marked unapplicable for IPv4.
                        reportTable[3].State = EObjectState.ObjectStateUnapplicable;
                    }
                    // set the values of the UDP Port
                    reportTable[4][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[4][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[4].State = EObjectState.ObjectStateEditable;

                    //---------------------------------------------------------------------------------------------------------
                    //MAIN Table either 3X3
                    //---------------------------------------------------------------------------------------------------------
                    //Mac Address
                    if (EReportFileType.TXT == m_fileType)
                    {
                        // Labels and local-to-remote values: MAC label from the port model, MAC
                        // value from the LR model, with TXT labels indented by six spaces.
                        reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_portPageModel.StringLoader.MacAddress);
                        reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {
                        reportTable[1][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
                        reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    // The local source MAC keeps the per-stream display state of the LR
                    // SourceMacAddress field.
                    reportTable[1][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[1].State = EObjectState.ObjectStateEditable;
                    //---------------------------------------------------------------------------------------------------------
                    //IP Address for IP V4
                    //---------------------------------------------------------------------------------------------------------

                    if (m_ipVersion == EIpVersion.IpVersionV6)
                    {
                        // IPv6 rows get the interface-setup labels followed by a colon; the RL
                        // model's link-local and global addresses fill column 2.
                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR);
                        }
                        else
                        {
                            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR);
                        }
                        reportTable[2][0].State = EObjectState.ObjectStateEditable;
                        reportTable[2][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.IPv6LinkLocalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelRL.IPv6LinkLocalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));

                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[3][0] = new ReportTableRowItem(BLANK_SPACE_ONE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR);
                        }
                        else
                        {
                            reportTable[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR);
                        }
                        reportTable[3][0].State = EObjectState.ObjectStateEditable;
                        // Column 1 of row 3 takes the LR global IPv6 address, replacing the
                        // destination IPv6 address written above.
                        reportTable[3][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[3][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[3][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.IpV6GlobalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[3][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelRL.IpV6GlobalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {
                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelRL.StringLoader.IpAddress);
                        }
                        else
                        {
                            reportTable[2][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.StringLoader.IpAddress);
                        }
                        reportTable[2][0].State = EObjectState.ObjectStateEditable;

                        // The same Ethernet II check against the RL model, here deciding whether
                        // the local-to-remote IP cell reads Disabled or shows the LR source IP.
                        if (m_etherSamMacIpUdpPageModelRL.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) == (Services.Globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII")))
                        {
                            if (EReportFileType.TXT == m_fileType)
                            {
                                reportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                            }
                            else
                            {
                                reportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                            }
                            reportTable[2].State = EObjectState.ObjectStateEditable;
                        }
                        else
                        {
                            reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                            reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpAddress .GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        }
                        // As in the column 2 branch above, the global IPv6 row is marked
                        // unapplicable for IPv4.
                        reportTable[3].State = EObjectState.ObjectStateUnapplicable;
                    }

                    if (EReportFileType.TXT == m_fileType)
                    {
                        // The UDP port label comes from the RL model's string loader, while the
                        // value is the LR source UDP port.
                        reportTable[4][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelRL.StringLoader.UdpPort);
                    }
                    else
                    {
                        reportTable[4][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.StringLoader.UdpPort);
                    }
                    reportTable[4][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[4][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[4].State = EObjectState.ObjectStateEditable;

                    isReportTablePopulated = true;
                }
            }
            else
            {
                // Single-direction layout: header row unapplicable, MAC from the Ethernet port
                // model, IP and UDP port from the LR model.
                reportTable[0][0].State = EObjectState.ObjectStateUnapplicable;
                reportTable[0][1].State = EObjectState.ObjectStateUnapplicable;

                //Mac Address
                if (EReportFileType.TXT == m_fileType)
                {
                    reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_portPageModel.StringLoader.MacAddress);
                    // Here the MAC comes from the port model's own value and display state, not
                    // from the per-stream address model, so every service shows the same source
                    // MAC.
                    reportTable[1][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
                }
                else
                {
                    reportTable[1][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
                    reportTable[1][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
                }
                reportTable[1][1].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);
                reportTable[1].State = EObjectState.ObjectStateEditable;

                //set value for IP V4
                if (m_ipVersion == EIpVersion.IpVersionV6)
                {
                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR);
                    }
                    else
                    {
                        reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR);
                    }

                    reportTable[2][0].State = EObjectState.ObjectStateEditable;
                    // Link-local IPv6 address of stream servicesIndex from the LR model, with that
                    // field's per-stream display state.
                    reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));

                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[3][0] = new ReportTableRowItem(BLANK_SPACE_ONE + Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR);
                    }
                    else
                    {
                        reportTable[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR);
                    }

                    reportTable[3][0].State = EObjectState.ObjectStateEditable;
                    // Global IPv6 address of the same stream; in this layout row 3 is filled only
                    // for IPv6.
                    reportTable[3][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[3][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                }
                else
                {
                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelLR.StringLoader.IpAddress);
                    }
                    else
                    {
                        reportTable[2][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.StringLoader.IpAddress);
                    }
                    reportTable[2][0].State = EObjectState.ObjectStateEditable;
                    // The Ethernet II check reads the LR model here, since only that model feeds
                    // this layout; a match shows Disabled instead of an IP address.
                    if (m_etherSamMacIpUdpPageModelLR.IpLayerStatus.GetValue((ETrafficStreamIdentifier)servicesIndex) == (Services.Globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII")))
                    {
                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                        }
                        else
                        {
                            reportTable[2][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
                        }
                        reportTable[2].State = EObjectState.ObjectStateEditable;
                    }
                    else
                    {
                        reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.IpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.IpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    }
                    // IPv4 has no global IPv6 address, so row 3 is marked unapplicable.
                    reportTable[3].State = EObjectState.ObjectStateUnapplicable;
                }

                // set the value for Source UDP port
                if (EReportFileType.TXT == m_fileType)
                {
                    reportTable[4][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelLR.StringLoader.UdpPort);
                }
                else
                {
                    reportTable[4][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.StringLoader.UdpPort);
                }
                // Source UDP port of the stream with its per-stream display state.
                reportTable[4][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                reportTable[4][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[4].State = EObjectState.ObjectStateEditable;
            }
            //---------------------------------------------------------------------------------------------------------
            reportSectionMain.AddComponent(reportTable);
            reportSection.AddComponent(reportSectionMain);
            return reportSection;
        }

        /// <summary>
        /// Builds the Destination block like the Source one but with a 4-by-3 table: header, MAC,
        /// IP and UDP port, with no separate global IPv6 row.
        /// </summary>
        private ReportComponent CreateReportSectionDestination(int servicesIndex)
        {
            ReportSection reportSection = new ReportSection(Services);
            //Title Destination
            ReportSection reportSectionMain = new ReportSection(Services);
            // Title table: the Destination label, indented by one space in TXT, with an empty
            // editable value cell.
            ReportTable reportTableTitle = new ReportTable(Services, 1, 2, false, false);
            bool isReportTablePopulated = false;

            if (EReportFileType.TXT == m_fileType)
            {
                reportTableTitle[0][0] = new ReportTableRowItem(ONESPACE_SEPRATOR + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination"));
            }
            else
            {
                reportTableTitle[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Destination"));
            }
            reportTableTitle[0][1] = new ReportTableRowItem();
            reportTableTitle[0][1].State = EObjectState.ObjectStateEditable;
            reportTableTitle[0].State = EObjectState.ObjectStateEditable;
            reportSection.AddComponent(reportTableTitle);

          
            //---------------------------------------------------------------------------------------------------------
            //MAIN Table either 3X3 or 4X3
            //---------------------------------------------------------------------------------------------------------
            ReportTable reportTable = new ReportTable(Services, 4, 3, false, false);
            // RL
            if (m_IsDualTestSetup)
            {
                //set the headers only once for both RL and LR if they are not populated earlier
                if (!isReportTablePopulated)
                {
                    // Dual-layout header row, laid out the same as in the Source table.
                    reportTable[0][0] = new ReportTableRowItem(".");
                    reportTable[0][0].State = EObjectState.ObjectStateEditable;

                    reportTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote"));
                    reportTable[0][1].State = EObjectState.ObjectStateEditable;

                    reportTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal"));
                    //---------------------------------------------------------------------------------------------------------
                    //Mac Address
                    //---------------------------------------------------------------------------------------------------------
                    if (EReportFileType.TXT == m_fileType)
                    {
                        // The remote-to-local destination MAC is the LR source MAC; column 1 below
                        // gets the LR destination MAC.
                        reportTable[1][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {
                        reportTable[1][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    reportTable[1][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.SourceMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[1].State = EObjectState.ObjectStateEditable;

                    //---------------------------------------------------------------------------------------------------------
                    //IP Address for IP V4
                    //---------------------------------------------------------------------------------------------------------
                    if (m_ipVersion == EIpVersion.IpVersionV6)
                    {
                        //Ipv6 address of remote
                        reportTable[2][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelRL.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));

                        reportTable[2].State = EObjectState.ObjectStateEditable;
                    }
                    else
                    {
                        //IP v4 address of remote                    
                        reportTable[2][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        // The IPv4 remote value comes from the RL model while its display state
                        // comes from LR; the UDP port row below uses the same split.
                        reportTable[2][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2].State = EObjectState.ObjectStateEditable;
                    }
                    
                    reportTable[3][2] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[3][2].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[3].State = EObjectState.ObjectStateEditable;
                    //MAIN Table either 3X3
                    //---------------------------------------------------------------------------------------------------------
                    //Mac Address
                    //---------------------------------------------------------------------------------------------------------
                    if (EReportFileType.TXT == m_fileType)
                    {
                        // Column 1 values below come from the LR model's destination MAC, IP and
                        // UDP port fields.
                        reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_portPageModel.StringLoader.MacAddress);
                        reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    else
                    {
                        reportTable[1][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
                        reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    }
                    reportTable[1][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[1].State = EObjectState.ObjectStateEditable;
                    //---------------------------------------------------------------------------------------------------------
                    //IP Address for IP V6
                    //---------------------------------------------------------------------------------------------------------
                    if (m_ipVersion == EIpVersion.IpVersionV6)
                    {
                        // The IPv6 row uses the stream language's IPv6 address text as its label,
                        // with no indent in TXT output.
                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Ipv6Address"));
                        }
                        else
                        {
                            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Ipv6Address"));
                        }
                        reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2].State = EObjectState.ObjectStateEditable;
                    }
                    else
                    {
                        //---------------------------------------------------------------------------------------------------------
                        //IP Address for IP V4
                        //---------------------------------------------------------------------------------------------------------

                        if (EReportFileType.TXT == m_fileType)
                        {
                            reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelRL.StringLoader.IpAddress);
                        }
                        else
                        {
                            reportTable[2][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.StringLoader.IpAddress);
                        }

                        // Local-to-remote IPv4 destination comes from LR, while the row label
                        // comes from the RL model's string loader.
                        reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                        reportTable[2].State = EObjectState.ObjectStateEditable;
                    }

                    //---------------------------------------------------------------------------------------------------------
                    //UDP Port
                    //---------------------------------------------------------------------------------------------------------
                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[3][0] = new ReportTableRowItem(BLANK_SPACE_ONE +m_etherSamMacIpUdpPageModelRL.StringLoader.UdpPort);
                    }
                    else
                    {
                        reportTable[3][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelRL.StringLoader.UdpPort);
                    }
                    // The local destination UDP port keeps the LR field's per-stream display
                    // state.
                    reportTable[3][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[3][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[3].State = EObjectState.ObjectStateEditable;
                    isReportTablePopulated = true;
                }
            }
            else
            {

                // Single-direction layout: header cells unapplicable and every value from the LR
                // model's destination fields.
                reportTable[0][0].State = EObjectState.ObjectStateUnapplicable;
                reportTable[0][1].State = EObjectState.ObjectStateUnapplicable;
                //---------------------------------------------------------------------------------------------------------
                //Mac Address
                //---------------------------------------------------------------------------------------------------------
                if (EReportFileType.TXT == m_fileType)
                {
                    reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE_ONE+ m_portPageModel.StringLoader.MacAddress);
                    reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                }
                else
                {
                    reportTable[1][0] = new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
                    reportTable[1][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                }
                // The destination MAC cell takes the LR DestinationMacAddress display state for
                // this stream.
                reportTable[1][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR. DestinationMacAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[1].State = EObjectState.ObjectStateEditable;
                //---------------------------------------------------------------------------------------------------------
                //IP Address for IP V4
                //---------------------------------------------------------------------------------------------------------
                if (m_ipVersion == EIpVersion.IpVersionV6)
                {
                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Ipv6Address"));
                    }
                    else
                    {
                        reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Ipv6Address"));
                    }
                    // IPv6 destination from the LR model; unlike Source, no link-local or global
                    // split is made here.
                    reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR. DestinationIpV6Address.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpV6Address.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[2].State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    //---------------------------------------------------------------------------------------------------------
                    //IP Address for IP V4
                    //---------------------------------------------------------------------------------------------------------

                    if (EReportFileType.TXT == m_fileType)
                    {
                        reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelLR.StringLoader.IpAddress);
                    }
                    else
                    {
                        reportTable[2][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.StringLoader.IpAddress);
                    }
                    // IPv4 destination of the stream from the LR model, with its per-stream
                    // display state.
                    reportTable[2][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetValue((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[2][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationIpAddress.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                    reportTable[2].State = EObjectState.ObjectStateEditable;
                }

                //---------------------------------------------------------------------------------------------------------
                //UDP Port
                //---------------------------------------------------------------------------------------------------------
                if (EReportFileType.TXT == m_fileType)
                {
                    reportTable[3][0] = new ReportTableRowItem(BLANK_SPACE_ONE + m_etherSamMacIpUdpPageModelLR.StringLoader.UdpPort);
                }
                else
                {
                    reportTable[3][0] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.StringLoader.UdpPort);
                }
                // Destination UDP port of the stream from the LR model.
                reportTable[3][1] = new ReportTableRowItem(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetValue((ETrafficStreamIdentifier)servicesIndex));
                reportTable[3][1].State = (EObjectState)(m_etherSamMacIpUdpPageModelLR.DestinationUdpPort.GetDisplayState((ETrafficStreamIdentifier)servicesIndex));
                reportTable[3].State = EObjectState.ObjectStateEditable;
            }

            // The value table sits in its own section after the title table, and both are returned
            // inside reportSection.
            reportSectionMain.AddComponent(reportTable);
            reportSection.AddComponent(reportSectionMain);
            return reportSection;
        }

        /// <summary>
        /// Empty override: this section adds no type section of its own.
        /// </summary>
        protected override void AddReportSectionType()
        {
        }

        /// <summary>
        /// Adds an EtherSamStructureReportSection built from the same page-model provider and
        /// services.
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            AddComponent(new EtherSamStructureReportSection(PageModelProvider, Services));

        }

        /// <summary>
        /// Maps the exact text "True" or "False" to the localized Enabled or Disabled word; any
        /// other input, including null or different casing, falls through the switch and returns an
        /// empty string.
        /// </summary>
        public string GetEnableDisableString(string status)
        {
            string value = "";
            switch (status)
            {
                case "True":
                    value = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Enabled");
                    break;
                case "False":
                    value = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled");
                    break;

            }
            return value;
        }

        /// <summary>
        /// Bool overload: true gives the localized Enabled text and false the Disabled text, so
        /// unlike the string overload there is no empty-string case.
        /// </summary>
        public string GetEnableDisableString(bool status)
        {
            string value = "";
            if (status)
                value = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Enabled");
            else
                value = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Disabled");
            return value;
        }
    }
}
