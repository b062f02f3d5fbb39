/*
 * Builds the EtherSAM test results part of a report from page models that the constructor fetches
 * and refreshes, and the constructor also writes the tables. It first adds a time, status and
 * verdict table. When the matching sub-tests ran, it then adds the network configuration summary
 * and per-step details, followed by the services summary, the KPI tables and the frame loss and
 * out-of-sequence tables. Each part is a ReportSection holding ReportTable grids, appended with
 * AddComponent, so the order of the helper calls in the constructor is the order of the report. In
 * a dual test setup, page models exist for both local-to-remote and remote-to-local directions,
 * and the helpers fill a third column with remote-to-local values; otherwise only column 1 carries
 * values. Per-service flags, names and EIR settings gathered in the constructor decide which of
 * the ten services get tables, and shared helpers turn verdicts and rate units into cell text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;


using Ralsanex.Kernos;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

using Ralsanex.Protocol.Design.Report;
using BandwidthRateUnit = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit;
using Ralsanex.Protocol.A300.Ethernet;
using IExFrameworkPageModel = Ralsanex.Protocol.Design.Presentation.IPageModel;
using PortSpeed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed;
using IScenarioUIElementsProvider = Ralsanex.Protocol.A300.Ethernet.IScenarioUIElementsProvider;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.EtherSam.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Report section whose content is produced entirely inside the constructor. Every other member
    /// is private, so the tables reflect the page-model values read while the constructor ran.
    /// </summary>
    public class EtherSamTestResultsReportSection : ReportSection
    {
        /// <summary>
        /// Leading spaces put in front of sub-row labels such as the CIR, jitter and Average rows,
        /// so they appear indented under their group heading in column 0.
        /// </summary>
        const string BLANK_SPACE = "              ";
        /// <summary>
        /// Appended to label text in column 0; for example, the start time label becomes the label
        /// followed by ':'.
        /// </summary>
        const string COLON_SEPRATOR = ":";
        /// <summary>
        /// Supplies the start time, running timer and test condition for the opening table; it is
        /// updated in the constructor before that table is built.
        /// </summary>
        readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Supplies the expert mode status, which sets m_showVerdicts, and the expert mode verdict
        /// shown in the opening table.
        /// </summary>
        readonly ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// One formatter shared by every numeric cell in this class, so all values go through the
        /// same GetString formatting.
        /// </summary>
        readonly DoubleFormatter m_doubleFormatter;
        /// <summary>
        /// Local port speed, converted to PortSpeed once in the constructor and passed to the CIR
        /// lookup for column 1 of the network configuration summary.
        /// </summary>
        PortSpeed m_speed;
        /// <summary>
        /// Remote port speed, captured with m_speed and used only for the remote-to-local CIR cell.
        /// The percent conversions in the helpers read the provider's speeds again on each call
        /// instead of using these fields.
        /// </summary>
        PortSpeed remoteSpeed;
        /// <summary>
        /// Stored by the constructor before any table is built. It is cast to
        /// IScenarioUIElementsProvider to reach CurrentSpeed and CurrentRateUnit, while
        /// CurrentRemoteSpeed is read through this interface directly.
        /// </summary>
        IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Supplies the dual-test flag, the two sub-test enable statuses, and shared strings such
        /// as NotMeasurable, the throughput headers and the bandwidth unit text.
        /// </summary>
        readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Frame loss and out-of-sequence models, one per service index 0 to 9. In a dual test the
        /// local-to-remote ones use page model IDs 10 to 19; otherwise they use 0 to 9.
        /// </summary>
        readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelLR;
        /// <summary>
        /// Remote-to-local counterparts at IDs 0 to 9, filled only in a dual test; in a single test
        /// every entry stays null.
        /// </summary>
        readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelRL;
        /// <summary>
        /// Local-to-remote profile at page model ID 1. Besides CIR values, it provides the frame
        /// transmission and EIR flags that the constructor reads for all ten services.
        /// </summary>
        readonly ProfilePageModel m_profilePageModelLR;
        /// <summary>
        /// Remote-to-local profile at ID 2; it is assigned only in a dual test and stays null
        /// otherwise.
        /// </summary>
        readonly ProfilePageModel m_profilePageModelRL;
        /// <summary>
        /// KPI models per service, using the same ID scheme as the frame loss models: 10 + i for
        /// local-to-remote in a dual test, i otherwise.
        /// </summary>
        readonly EtherSamKpisPageModel[] m_etherSamKpisPageModelLR;
        /// <summary>
        /// Remote-to-local KPI models at IDs 0 to 9, filled only in a dual test.
        /// </summary>
        readonly EtherSamKpisPageModel[] m_etherSamKpisPageModelRL;
        /// <summary>
        /// Services summary model for column 1. It is ID 2 in a dual test and ID 1 in a single
        /// test.
        /// </summary>
        EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelLR;
        /// <summary>
        /// Remote-to-local services summary at ID 1, assigned only in a dual test.
        /// </summary>
        EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelRL;
        /// <summary>
        /// Network configuration summary model for column 1. It is ID 2 in a dual test and ID 1
        /// otherwise.
        /// </summary>
        EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelLR;
        /// <summary>
        /// Remote-to-local network configuration summary at ID 1, assigned only in a dual test.
        /// </summary>
        EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelRL;
        /// <summary>
        /// Per-step network configuration results per service, using the same 10 + i / i ID scheme
        /// as the other per-direction arrays.
        /// </summary>
        readonly EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelLR;
        /// <summary>
        /// Remote-to-local per-step results, filled only in a dual test.
        /// </summary>
        readonly EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelRL;
        /// <summary>
        /// Ramp configuration. Its RampStepList line labels decide how each step of the network
        /// configuration details is titled and which steps are written.
        /// </summary>
        readonly EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
        /// <summary>
        /// Read-only view of RampStepList.Line. Only its Count is used, to bound the step loop in
        /// the network configuration details.
        /// </summary>
        ReadOnlyCollection<DoubleDataPoint> rampStepList;
        /// <summary>
        /// Service status models at IDs 0 to 9 in both modes. They give service names, and entry 0
        /// also supplies the Less15Microsecond text used for small jitter and latency values.
        /// </summary>
        readonly EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        /// <summary>
        /// Supplies NetworkConfigurationTestCompletionStatus, which gates the services sub-test
        /// output in the constructor.
        /// </summary>
        readonly EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;

        /// <summary>
        /// Copied once from the overview model. It decides which page model IDs are fetched,
        /// whether the remote-to-local models exist, and whether helpers fill column 2.
        /// </summary>
        bool m_IsDualTestSetup;
        /// <summary>
        /// Per-service enabled flag. It starts false from array creation and is set true only where
        /// the local-to-remote profile reports frame transmission. Every per-service loop in this
        /// class checks it before building tables.
        /// </summary>
        bool[] m_IsServiceEnabled;
        /// <summary>
        /// Service names by index, read from the service status models for all ten services,
        /// whether enabled or not.
        /// </summary>
        string[] m_serviceNames;
        /// <summary>
        /// Per-service EIR flag from the local-to-remote profile. The network configuration details
        /// use it to pick the EIR step title and to decide whether overshoot steps are written.
        /// </summary>
        bool[] m_IsEIREnabled;
        /// <summary>
        /// Becomes true if any of the ten services has EIR enabled, whether or not that service
        /// transmits. When it is false, overshoot steps are written for every enabled service.
        /// </summary>
        bool m_IsEIREnabledForAnyOfTheSelectedService;
        /// <summary>
        /// Computed in the constructor from the expert mode status. When false, EvaluateResult
        /// returns empty text, so no fail suffix is appended to any value.
        /// </summary>
        bool m_showVerdicts;
        /// <summary>
        /// Localized fail text that EvaluateResult returns for failed results in a displayable
        /// state.
        /// </summary>
        string failVerdict;
        /// <summary>
        /// Scratch field that many helpers overwrite with the current localized label; its value
        /// only matters right after the assignment that precedes each use.
        /// </summary>
        string title;
        /// <summary>
        /// Tag passed to the detail-row helpers to mark a step as a CIR step or an EIR or overshoot
        /// step.
        /// </summary>
        enum ResultTable { CIRResultTable = 0, EIRResultTable };
        /// <summary>
        /// Index into the local-to-remote network configuration models, used only to fetch row
        /// label strings. It stays 0, so every service's detail labels come from the first model's
        /// StringLoader.
        /// </summary>
        int m_streamNumber;

        /// <summary>
        /// Does all the work of the section: fetches and updates page models, reads configuration
        /// and per-service state, then appends the tables in report order. The scenario provider
        /// must be non-null because its speeds and rate unit are read before any table is built.
        /// </summary>
        public EtherSamTestResultsReportSection(IEtherSamScenarioUIElementsProvider scenarioUIElementsProvider,
                                          IPageModelProvider provider,
                                          ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The per-service arrays are sized for the fixed ten services that every loop in this
            // class walks.
            m_doubleFormatter = new DoubleFormatter(3, true);
            m_IsServiceEnabled = new bool[10];
            m_serviceNames = new string[10];
            m_IsEIREnabled = new bool[10];
            // Set to true here and recomputed later from the expert mode status before any verdict
            // text is produced.
            m_showVerdicts = true;
            this.m_streamNumber = 0;
            // Section title, taken from the design language strings.
            this.Title = Services.Globalization.GetString(
                            Design.Presentation.LanguageDesign.ID,
                            "Design.Statistics.TestResults");
            // Create the test statistics page
                m_testStatisticsPageModel = (TestStatisticsPageModel) this.PageModelProvider.GetPageModel(
                            new PageModelID(typeof(TestStatisticsPageModel), 1));
            

            // Extract Expert Mode information
            m_expertModePageModel = (ExpertModePageModel)this.PageModelProvider.GetPageModel(
                            new PageModelID(typeof(ExpertModePageModel), 1));

            // Extract Test Results information
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)this.PageModelProvider.GetPageModel(
                            new PageModelID(typeof(EtherSamOverviewPageModel), 1));
            // Update is called on every fetched page model before its values are read. This one
            // must be updated here because DualTestStatusTyped is read a few lines below to choose
            // the page model IDs.
            m_etherSamOverviewPageModel.Update();

            m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)this.PageModelProvider.GetPageModel(
                            new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1));
            // Updated now because its completion status decides, at the end of the constructor,
            // whether the services sub-test block is written.
            m_etherSamOverviewStatisticsPageModel.Update();
       
            // Fetched here but updated only after the per-service models, just before RampStepList
            // is read.
            m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)this.PageModelProvider.GetPageModel(
                            new PageModelID(typeof(EtherSamRamConfigPageModel), 1)); 
           
            // Read once; every later dual or single branch in the class tests this copy rather
            // than the page model.
            this.m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;

            // Arrays for both directions are allocated in both modes. In a single test the
            // remote-to-local arrays keep null entries, so they may only be indexed when
            // m_IsDualTestSetup is true.
            m_etherSamServicesTestFLossOOSeqPageModelLR = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamServicesTestFLossOOSeqPageModelRL = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamKpisPageModelLR = new EtherSamKpisPageModel[10];
            m_etherSamKpisPageModelRL = new EtherSamKpisPageModel[10];
            m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            m_etherSamResultsNetworkConfigurationTestPageModelLR = new
                        EtherSamResultsNetworkConfigurationTestPageModel[10];
            m_etherSamResultsNetworkConfigurationTestPageModelRL = new
                EtherSamResultsNetworkConfigurationTestPageModel[10];

            // In a dual test, local-to-remote per-service models live at IDs 10 + i and
            // remote-to-local ones at IDs 0 to 9. For service index 3, for example, the
            // local-to-remote KPI model is ID 13 and the remote-to-local one is ID 3.
            if (m_IsDualTestSetup)
            {
                // One pass per service index 0 to 9 fetches and updates each per-direction model
                // for that service.
                for (int i = 0; i < 10; i++)
                {
                  
                   
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i] = (EtherSamServicesTestFLossOOSeqPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID
                                (typeof(EtherSamServicesTestFLossOOSeqPageModel), 10 + i));
                
                    // Each model is updated right after it is fetched, so the tables built later
                    // in the constructor read fresh values.
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i].Update();

                    m_etherSamServicesTestFLossOOSeqPageModelRL[i] = (EtherSamServicesTestFLossOOSeqPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID
                                (typeof(EtherSamServicesTestFLossOOSeqPageModel), i));
                   
                    // The remote-to-local model at the bare index i is updated in the same way.
                    m_etherSamServicesTestFLossOOSeqPageModelRL[i].Update();

                    m_etherSamKpisPageModelLR[i] = (EtherSamKpisPageModel)this.PageModelProvider.GetPageModel(
                                new PageModelID(typeof(EtherSamKpisPageModel), 10 + i));
                    // The KPI models hold the throughput, jitter and latency statistics tables
                    // read by AddSubTest2KPISSection.
                    m_etherSamKpisPageModelLR[i].Update();

                    m_etherSamKpisPageModelRL[i] = (EtherSamKpisPageModel)this.PageModelProvider.GetPageModel(
                                new PageModelID(typeof(EtherSamKpisPageModel), i));
                    // Remote-to-local KPI statistics fill column 2 of the KPI tables.
                    m_etherSamKpisPageModelRL[i].Update();
                   
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i] =
                               (EtherSamResultsNetworkConfigurationTestPageModel)
                    this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel),
                        (10 + i)));
                    // These per-step models supply the results rows matched to ramp steps in
                    // updateNetworkConfigTestResultDetails.
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i].Update();

                    m_etherSamResultsNetworkConfigurationTestPageModelRL[i] =
                        (EtherSamResultsNetworkConfigurationTestPageModel)
                    this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), i));
                    // The remote-to-local step results are read only when the details run with
                    // isDts true.
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[i].Update();


                    // Service status models are not split by direction, so they use IDs 0 to 9 in
                    // both branches.
                    m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(
                    new PageModelID(typeof(EtherSamServicesStatusPageModel)
                    , i));
                    // Updated here so the service names read in the flag loop below are current.
                    m_etherSamServicesStatusPageModel[i].Update();
                    
                }
                    // Profiles are fixed at ID 1 for local-to-remote and ID 2 for remote-to-local,
                    // in the reverse order of the summary models below.
                    m_profilePageModelLR = (ProfilePageModel)this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(ProfilePageModel),
                        (1)));
                    // The local-to-remote profile must be updated before the flag loop reads
                    // FrameTransmissionTyped and EIREnable from it.
                    m_profilePageModelLR.Update();

                    m_profilePageModelRL = (ProfilePageModel)this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(ProfilePageModel),
                        (2)));
                    // The remote-to-local profile is read only for the CIR cell in column 2 of the
                    // network configuration summary.
                    m_profilePageModelRL.Update();

                    // Summary models use the opposite numbering to the profiles: in a dual test
                    // the local-to-remote summary is ID 2 and the remote-to-local summary is ID 1.
                    m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 2));

                    // Its NetworkConfigTestResultTable rows feed column 1 of the network
                    // configuration summary.
                    m_networkConfigTestResultSummaryPageModelLR.Update();

                    m_networkConfigTestResultSummaryPageModelRL = (EtheSamNetworkConfigTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1));

                    // Its rows feed column 2 of the network configuration summary, paired by
                    // position with the local rows.
                    m_networkConfigTestResultSummaryPageModelRL.Update();

                    m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 2));
                    // Its ServicesTestResultTable rows drive the services summary loop.
                    m_serviceTestResultSummaryPageModelLR.Update();


                    m_serviceTestResultSummaryPageModelRL = (EtheSamServicesTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1));

                    // Read by updateServiceTestResultSummary only when isDts is true.
                    m_serviceTestResultSummaryPageModelRL.Update();
                         
            }

            else
            {
                // Without a dual test only the local-to-remote slots are filled, using IDs 0 to 9.
                // The remote-to-local arrays, profile and summary fields therefore stay null.
                for (int i = 0; i < 10; i++)
                {
                   
                  
                       
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i] = (EtherSamServicesTestFLossOOSeqPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID
                                (typeof(EtherSamServicesTestFLossOOSeqPageModel), i));
                    // Frame loss and out-of-sequence values for column 1 of the per-service table.
                    m_etherSamServicesTestFLossOOSeqPageModelLR[i].Update();

                    
                    m_etherSamKpisPageModelLR[i] = (EtherSamKpisPageModel)this.PageModelProvider.GetPageModel(
                                new PageModelID(typeof(EtherSamKpisPageModel), i));
                    // KPI statistics for column 1 of the KPI tables.
                    m_etherSamKpisPageModelLR[i].Update();


                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i] =
                               (EtherSamResultsNetworkConfigurationTestPageModel)
                    this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel),
                        (i)));
                    // Per-step results for the network configuration details.
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[i].Update();


                    // Same IDs as in the dual branch, since status models are shared by both
                    // directions.
                    m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(
                    new PageModelID(typeof(EtherSamServicesStatusPageModel), i));
                    // Updated here because the flag loop reads ServiceName from every entry.
                    m_etherSamServicesStatusPageModel[i].Update();
                   }

                  
                    // Profile ID 1 feeds the local-to-remote direction in both modes.
                    m_profilePageModelLR = (ProfilePageModel)this.PageModelProvider.GetPageModel(
                        new PageModelID(typeof(ProfilePageModel),
                        (1)));
                    // Must be updated before the flag loop reads its frame transmission and EIR
                    // values.
                    m_profilePageModelLR.Update();

                  
                    // In a single test the local summary is ID 1, the same ID that holds
                    // remote-to-local results in the dual branch.
                    m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel
                    (new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1));

                    // Its rows drive the network configuration summary loop.
                    m_networkConfigTestResultSummaryPageModelLR.Update();

                   

                    // Services summary at ID 1 for the single-test layout.
                    m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)
                    this.PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1));
                    // Its rows drive the services summary loop.
                    m_serviceTestResultSummaryPageModelLR.Update();
                 
               


            }
            // Stored before the speed reads and before any table helper runs, because all of them
            // go through this field.
            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            // These two are updated late, right before the verdict setting below and the opening
            // table read them.
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            // Verdicts are shown only when the expert mode status value equals its Max value. Any
            // other value leaves m_showVerdicts false, which hides the fail suffix that
            // appendVerdict adds.
            if (((IValueModelElement<string>)m_expertModePageModel.ExpertModeStatus).Value.Equals(
                (m_expertModePageModel.ExpertModeStatus.Max)))
                m_showVerdicts = true;
            else
                m_showVerdicts = false;
            
            string passVerdict = Services.Globalization.GetString(
                Design.Presentation.LanguageExpertMode.ID,
                        "ExpertMode.Verdict.VerdictPass");
                // Kept in a field because EvaluateResult returns it for every failed result in a
                // displayable state.
                failVerdict = Services.Globalization.GetString(
                    Design.Presentation.LanguageExpertMode.ID,
                        "ExpertMode.Verdict.VerdictFail");
            

            // Updated just before RampStepList.Line is cast to a read-only collection; its Count
            // later bounds the per-step loop in the network configuration details.
            m_etherSamRamConfigPageModel.Update();
            // The cast expects Line to be a ReadOnlyCollection of DoubleDataPoint; any other
            // runtime type throws here, before any sub-test table is added.
            rampStepList = (ReadOnlyCollection<DoubleDataPoint>)
            (m_etherSamRamConfigPageModel.RampStepList.Line);

              // Both speeds are converted to PortSpeed once here and reused for the CIR lookups in
              // the network configuration summary.
              m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed);
              remoteSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)((m_scenarioUIElementsProvider).CurrentRemoteSpeed);
           
            // The time, status and verdict table is appended first, so it heads the section
            // whichever sub-tests ran.
            AddReportSectionTimeStatusVerdict();
            // Gathers per-service state before any sub-test table is built, because those helpers
            // read the flags and names filled here. The index is cast to ETrafficStreamIdentifier,
            // so indexes 0 to 9 map straight onto stream identifiers.
            for (int index = 0; index < 10; index++)
            {
                // A service counts as enabled only when the local-to-remote profile reports frame
                // transmission for it; the flag is never cleared once set.
                if (m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)index))
                    this.m_IsServiceEnabled[index] = true;
                // The name is read for every index, so disabled services also have a name, which
                // the network configuration details use when building headers.
                m_serviceNames[index] = m_etherSamServicesStatusPageModel[index].ServiceName.Value;
                // The EIR flag is recorded for every index, even for services that are not
                // enabled.
                m_IsEIREnabled[index] = m_profilePageModelLR.EIREnable.GetValue((ETrafficStreamIdentifier)index);
                if (m_IsEIREnabled[index])
                {
                    // Once any service reports EIR, this stays true for the rest of the loop.
                    m_IsEIREnabledForAnyOfTheSelectedService = true;
                }
            }

            // The network configuration block is written only when that sub-test was part of the
            // run: a heading, the per-service summary, a second heading and the per-step details,
            // in that order.
            if (m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value)
            {

                // Each heading is added before its rows so it appears above them in the report.
                AddSubTest1Summary();
                updateNetworkConfigTestResultSummary(m_IsDualTestSetup);
                

                AddSubTest1Details();
                updateNetworkConfigTestResultDetails(m_IsDualTestSetup);
                
                
            }
            // The services block needs the services test enabled and, when the network
            // configuration test also ran, that it completed. If the network configuration test
            // was off, its completion status is not consulted. For example, with both tests
            // enabled but the network configuration test not completed, nothing from the services
            // test is added.
            if (m_etherSamOverviewPageModel.ServicesTestStatus.Value)
            {
                if (!m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value ||
                    m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value)
                {
                    // Services summary heading, then one summary section per enabled service.
                    AddSubTest2Summary();
                    updateServiceTestResultSummary(m_IsDualTestSetup);

                   
                    // KPI heading, then one KPI table per enabled service in index order; disabled
                    // services get no table.
                    AddSubTest2KPIS();
                        for (int index = 0; index < 10; index++)
                        {
                            if (m_IsServiceEnabled[index])
                            {
                                AddSubTest2KPISSection(index);

                            }
                        }
                   
                  
                    // Frame loss and out-of-sequence heading, then one table per enabled service
                    // in index order.
                    AddSubTest2FlossOOSeq();
                        for (int index = 0; index < 10; index++)
                        {
                            if (m_IsServiceEnabled[index])
                            {
                                AddSubTest2FlossOOSeqSection(index);

                            }
                        }
                   
                   

                }
                
            }
            
        }
        #region TimeStatusVerdict

        /// <summary>
        /// Builds the 4-by-2 opening table: start time, running timer, test status and pass/fail
        /// verdict. Each row has a label and colon in column 0 and the value in column 1, and the
        /// table is wrapped in its own ReportSection before being added.
        /// </summary>
        private void AddReportSectionTimeStatusVerdict()
        {

            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 4, 2, false, false);

            // Start Time
            reportTable[0][0] =
                new ReportTableRowItem(m_testStatisticsPageModel.StartTime.Label+COLON_SEPRATOR     );
            // Start time uses the "T" standard format string, the long time pattern of the current
            // culture.
            reportTable[0][1] =
                new ReportTableRowItem(m_testStatisticsPageModel.StartTimeTyped.Value.ToString("T"));
            // Value cell states are the page model display states cast to EObjectState, so each
            // cell follows its model element's state.
            reportTable[0][1].State =
                (EObjectState)(m_testStatisticsPageModel.StartTimeTyped.DisplayState);

            // Running Timer
            reportTable[1][0] =
                new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Label+COLON_SEPRATOR);
            reportTable[1][1] =
                new ReportTableRowItem(m_testStatisticsPageModel.RunningTimer.Value);
            reportTable[1][1].State =
                (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState);
            // Only the running timer row and the verdict row get an explicit row state in this
            // table.
            reportTable[1].State = EObjectState.ObjectStateEditable;

            // Test Status
            reportTable[2][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageTestCaseHandler.ID,
                            "TestCaseHandler.TestSummary.TestStatus")
                            +COLON_SEPRATOR);
            // Test status shows the test condition value under a label from the test case handler
            // strings.
            reportTable[2][1] =
                new ReportTableRowItem(m_testStatisticsPageModel.TestCondition.Value);
            reportTable[2][1].State =
                (EObjectState)(m_testStatisticsPageModel.TestCondition.DisplayState);
            
             //PassFail verdict
             reportTable[3][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageExpertMode.ID,
                            "ExpertMode.PassFailVerdict")
                            + COLON_SEPRATOR);
               
            // When expert mode is off, the verdict cell shows the localized disabled text.
            // Otherwise a ReportTableRowPassFailItem carries the boolean verdict and the
            // globalization service used to render it.
            reportTable[3][1] =(!m_expertModePageModel.ExpertModeStatusTyped.Value) ? 
                (new ReportTableRowItem(Services.Globalization.GetString(
                                Design.Presentation.LanguageExpertMode.ID,
                                "ExpertMode.PassFailVerdict.Disabled")))
                : (new ReportTableRowPassFailItem(m_expertModePageModel.ExpertModeVerdictTyped.Value,
                    Services.Globalization));
            // The whole verdict row takes its state from the expert mode status element, so it
            // follows that element's display state rather than the verdict's.
            reportTable[3].State =
                 (EObjectState)(m_expertModePageModel.ExpertModeStatusTyped.DisplayState);
            



            // The table sits inside a section of its own, which is appended to this section.
            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
        }
        #endregion
        #region SubTest1Summary
        /// <summary>
        /// Adds the heading for the network configuration summary: a localized title in column 0
        /// and an empty editable cell in column 1, in a one-row section of its own. The other
        /// heading helpers follow the same pattern with a different string key.
        /// </summary>
        private void AddSubTest1Summary()
        {

            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            reportTable[0][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.SubTest1ResultSummary")
                            );

            reportTable[0][1] =
                new ReportTableRowItem();


            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
        }
        /// <summary>
        /// Appends one section per enabled service, each holding a 1-by-3 service header (label
        /// with the row's ServiceID, then the service name) and a 7-by-3 result table. Summary rows
        /// are matched to services by position, so row index equals service index, and the loop
        /// runs over the local row count. With isDts true, the remote row at the same index fills
        /// column 2.
        /// </summary>
        private void updateNetworkConfigTestResultSummary(bool isDts)
        {

            // These first instances are replaced inside the loop before use, so each enabled
            // service gets its own section and tables.
            ReportTable reportTableSubTest1 = new ReportTable(this.Services, 7, 3, false, false);
            ReportTable reportTableSelectStreams =
             new ReportTable(Services, 1, 3, false, false);
            ReportSection reportSectionDummy = new ReportSection(this.Services);

            // Empty collections stand in when a summary model is null, so the loop then runs zero
            // times and no service sections are added.
            ReadOnlyCollection<ServiceResultTableElement> networkConfigTestResultLR = new
                            ReadOnlyCollection<ServiceResultTableElement>
                            (new List<ServiceResultTableElement>());

            ReadOnlyCollection<ServiceResultTableElement> networkConfigTestResultRL = new
                        ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());


            // Column 1 rows come from the local-to-remote summary model.
            if (m_networkConfigTestResultSummaryPageModelLR != null)
            {
                networkConfigTestResultLR = m_networkConfigTestResultSummaryPageModelLR.
               NetworkConfigTestResultTable.Rows;
            }
            // Remote rows are read only in a dual test and only when the remote summary model
            // exists.
            if (isDts && (m_networkConfigTestResultSummaryPageModelRL != null))
                networkConfigTestResultRL = m_networkConfigTestResultSummaryPageModelRL.
                            NetworkConfigTestResultTable.Rows;


            // Any exception inside the loop is caught and discarded, which ends the loop. Sections
            // already added for earlier services stay in the report, and later services are
            // skipped. For example, a remote table with fewer rows than the local one stops at the
            // first missing remote index.
            try
            {
                
                // m_IsServiceEnabled holds ten entries, so a local table longer than ten rows ends
                // the loop through the same catch.
                for (int index = 0; index < (networkConfigTestResultLR.Count); index++)
                {
                    

                    // Rows of disabled services are skipped, but their positions still count, so
                    // row index keeps matching service index.
                    if (m_IsServiceEnabled[index])
                    {
                        ServiceResultTableElement subTest1row = networkConfigTestResultLR[index];
                        

                        reportTableSubTest1 = new ReportTable(this.Services, 7, 3, false, false);
                        reportSectionDummy = new ReportSection(this.Services);
                        reportTableSelectStreams =
                            new ReportTable(Services, 1, 3, false, false);
                        // The header reads the localized service label, a space and the row's
                        // ServiceID; column 1 holds the name gathered in the constructor.
                        title = Services.Globalization.GetString(
                           Design.Presentation.LanguageEtherSam.ID,
                          "EtherSam.Service") ;
                        reportTableSelectStreams[0][0] =
                                new ReportTableRowItem(title + " " + subTest1row.ServiceID.ToString());
                        reportTableSelectStreams[0][0].State = EObjectState.ObjectStateEditable;
                        reportTableSelectStreams[0][1] =
                            new ReportTableRowItem(m_serviceNames[index]);
                        reportTableSelectStreams[0][1].State = EObjectState.ObjectStateEditable;
                        reportTableSelectStreams[0].State = EObjectState.ObjectStateEditable;
                        reportSectionDummy.AddComponent(
                             reportTableSelectStreams);
                        // Row 1 column 1 shows the configured CIR for this service from the local
                        // profile, at the local port speed and current rate unit.
                        // AddNetworkConfigSummaryLR then fills the remaining cells of columns 0
                        // and 1.
                        reportTableSubTest1[1][1] = new ReportTableRowItem(
                        m_profilePageModelLR.CIR.GetValueHiRes(
                        (ETrafficStreamIdentifier)index,
                        this.m_speed, ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit));

                        reportTableSubTest1[1].State = EObjectState.ObjectStateEditable;
                        // The local helper also writes the column 0 labels, so it runs for every
                        // enabled service, while the remote helper adds column 2 only in a dual
                        // test.
                        AddNetworkConfigSummaryLR(reportTableSubTest1, subTest1row);




                        // In a dual test the remote row at the same index must exist; a missing
                        // one throws into the catch above.
                        if (isDts)
                        {
                            subTest1row = networkConfigTestResultRL[index];
                            // The remote CIR uses the remote profile and the remote speed captured
                            // in the constructor, with the same rate unit as column 1.
                            reportTableSubTest1[1][2] = new
                            ReportTableRowItem(
                            m_profilePageModelRL.CIR.GetValueHiRes(
                            (ETrafficStreamIdentifier)index,
                            this.remoteSpeed, ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit));

                            reportTableSubTest1[1].State = EObjectState.ObjectStateEditable;
                            AddNetworkConfigSummaryRL(reportTableSubTest1, subTest1row, index);

                        }
                        // The result table goes in after the header table, and the section is
                        // appended before the next service, so report order follows service index.
                        reportSectionDummy.AddComponent(reportTableSubTest1);
                        AddComponent(reportSectionDummy);
                    }
                }
               
                 
            }
            catch (Exception)
            {
               
            }



        }
        /// <summary>
        /// Fills column 2 of a 7-row network configuration summary table with remote-to-local
        /// values and writes the direction headers in row 0. Row 4, whose label comes from
        /// RTLHeader, gets only a blank unapplicable cell in this column. The index parameter is
        /// not read in the body.
        /// </summary>
        private void AddNetworkConfigSummaryRL(ReportTable m_reportTable, ServiceResultTableElement m_row, int index)
        {
            // Only the jitter value is compared against the threshold in this column; latency is
            // not displayed for this direction.
            Double maxJitterValue = m_row.MaxJitterResult.Value;
            Double maxLatencyValue = m_row.MaxLatencyResult.Value;


            // Row 0 becomes the direction header: a '.' placeholder in column 0, then the
            // EtherSam.LocaltoRemote and EtherSam.RemotetoLocal strings over columns 1 and 2.
            m_reportTable[0][0] = new ReportTableRowItem(".");
            m_reportTable[0][0].State = EObjectState.ObjectStateEditable;

            m_reportTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.LocaltoRemote"));
            m_reportTable[0][1].State = EObjectState.ObjectStateEditable;

            m_reportTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.RemotetoLocal"));

            // Jitter below 0.015 is printed as the Less15Microsecond text from the first service
            // status model instead of a number, and the verdict suffix is appended in both
            // branches. For example, 0.012 prints that text, while 0.5 prints the formatted 0.5.
            if (maxJitterValue < 0.015)
            {
                
                m_reportTable[2][2] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                    + appendVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
            }
            else
            {
                m_reportTable[2][2] =
                               new ReportTableRowItem(m_doubleFormatter.GetString(m_row.MaxJitterResult.Value) +
                               appendVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
            }
            // The cell state comes from the result's value display state, separate from the
            // verdict display state that appendVerdict reads.
            m_reportTable[2][2].State = (EObjectState)(m_row.MaxJitterResult.ValueDisplayValue);
            m_reportTable[2].State = EObjectState.ObjectStateEditable;
            
            // Frame loss is printed as a formatted number with its verdict suffix, with no
            // threshold substitution.
            m_reportTable[3][2] =
                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.FrameLossResult.Value)+
                           appendVerdict(m_row.FrameLossResult.Verdict, m_row.FrameLossResult.VerdictDisplayValue));
            m_reportTable[3][2].State = (EObjectState)(m_row.FrameLossResult.ValueDisplayValue);
            m_reportTable[3].State = EObjectState.ObjectStateEditable;

            // Row 4 column 2 holds a single space, and both the cell and the whole row are marked
            // unapplicable.
            m_reportTable[4][2] = new ReportTableRowItem(" ");
            m_reportTable[4][2].State = EObjectState.ObjectStateUnapplicable;
            m_reportTable[4].State = EObjectState.ObjectStateUnapplicable;


            // Throughput conversion depends on the rate unit. In percent mode the bit rate is
            // divided by one hundredth of the port rate named in the speed case, for example
            // 40,000,000 at 100 Mbps divided by 1e6 gives 40. Mbps and Gbps go through
            // SuiConversion.ConvertBitpsToBandwidthRateUnit with 7 or 8 as its second argument. If
            // neither the speed nor the unit matches a case, row 5 column 2 is not assigned here.
            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    // This column reads the local CurrentSpeed even in a dual test, while
                    // AddNetworkConfigSummaryLR uses the remote speed in that case.
                    switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                    {
                        case ESpeed.Speed100Mbps:

                            m_reportTable[5][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e6)+
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                            break;

                        // The 10 Mbps case divides by 0.1e6, that is 100,000, so 5,000,000 bit/s
                        // gives 50.
                        case ESpeed.Speed10Mbps:

                            m_reportTable[5][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 0.1e6)+
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));


                            break;
                        // The 1 Gbps case divides by 1e7, so 250,000,000 bit/s gives 25.
                        case ESpeed.Speed1Gbps:
                            m_reportTable[5][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e7) +
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));



                            break;
                        // Both 10 Gbps variants share the 1e8 divisor, so 1,000,000,000 bit/s
                        // gives 10.
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            m_reportTable[5][2] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e8)+
                                             appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));

                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    // Mbps passes the raw bit rate and 7 to the conversion helper, then formats
                    // the result.
                    m_reportTable[5][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(m_row.ThroughputResult.Value,
                                 7))+
                                 appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));

                    break;
                case BandwidthRateUnit.Gbps:
                    // Gbps passes the raw bit rate and 8 to the conversion helper.
                    m_reportTable[5][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(m_row.ThroughputResult.Value,
                                 8))+appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                    break;
            }

            // Applied after the switch, so the state goes to whatever item row 5 column 2 holds at
            // this point.
            m_reportTable[5][2].State = (EObjectState)(m_row.ThroughputResult.ValueDisplayValue);
            m_reportTable[5].State = EObjectState.ObjectStateEditable;



            //Service Verdict
            Boolean passed = m_row.ServiceVerdict.Verdict;
            // The verdict cell shows plain pass or fail text from SetResult with no '/' suffix,
            // and its state follows the verdict display state.
            string result = SetResult(passed);
            
            m_reportTable[6][2] = new ReportTableRowItem(result);
            m_reportTable[6][2].State = (EObjectState)(m_row.ServiceVerdict.VerdictDisplayValue);
            m_reportTable[6].State = EObjectState.ObjectStateEditable;

        }

        /// <summary>
        /// Fills the column 0 labels and column 1 local-to-remote values of a 7-row summary: row 1
        /// CIR label, row 2 jitter, row 3 frame loss, row 4 latency, row 5 throughput with unit,
        /// row 6 SLA verdict. The caller writes row 1's value before this runs. Row 0's first two
        /// cells are only marked unapplicable here; in a dual test AddNetworkConfigSummaryRL
        /// replaces them with the direction header.
        /// </summary>
        private void AddNetworkConfigSummaryLR(ReportTable m_reportTable, ServiceResultTableElement m_row)
        {
            Double maxJitterValue = m_row.MaxJitterResult.Value;
            Double maxLatencyValue = m_row.MaxLatencyResult.Value;
            // The unit text follows the current rate unit, so the throughput label matches the
            // conversion chosen in the switch below.
            string bandwidthUnit = (m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(
                ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit));
            
            
            // These states are set on the cells already present in row 0 of the passed table; no
            // new items are created for them here.
            m_reportTable[0][0].State = EObjectState.ObjectStateUnapplicable;

            m_reportTable[0][1].State = EObjectState.ObjectStateUnapplicable;

            // Labels are indented with BLANK_SPACE. Apart from the CIR label, which comes from the
            // profile, they come from the local summary model's StringLoader.
            m_reportTable[1][0] = new ReportTableRowItem(BLANK_SPACE + m_profilePageModelLR.CIR.Label);
            m_reportTable[1][0].State = EObjectState.ObjectStateEditable;

            m_reportTable[2][0] = new ReportTableRowItem(BLANK_SPACE + m_networkConfigTestResultSummaryPageModelLR.StringLoader.MaxJitterHeader.ToString());
            m_reportTable[2][0].State = EObjectState.ObjectStateEditable;
          
                // Same 0.015 cut-off as the remote column: smaller jitter prints the
                // Less15Microsecond text plus any verdict suffix.
                if (maxJitterValue < 0.015)
                {
                   
                    m_reportTable[2][1] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                        + appendVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
                }
                else
                {
                    m_reportTable[2][1] = new ReportTableRowItem(m_doubleFormatter.GetString(m_row.MaxJitterResult.Value) +
                                  appendVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
                }
               
            
            m_reportTable[2][1].State = (EObjectState)(m_row.MaxJitterResult.ValueDisplayValue);
            m_reportTable[2].State = EObjectState.ObjectStateEditable;
            
            m_reportTable[3][0] = new ReportTableRowItem(BLANK_SPACE + m_networkConfigTestResultSummaryPageModelLR.StringLoader.FrameLossHeader.ToString());
            m_reportTable[3][0].State = EObjectState.ObjectStateEditable;
            // Frame loss is printed as a number plus verdict suffix, with no threshold
            // substitution.
            m_reportTable[3][1] =
                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.FrameLossResult.Value)
                           + appendVerdict(m_row.FrameLossResult.Verdict, m_row.FrameLossResult.VerdictDisplayValue));

            m_reportTable[3][1].State = (EObjectState)(m_row.FrameLossResult.ValueDisplayValue);
            m_reportTable[3].State = EObjectState.ObjectStateEditable;

            m_reportTable[4][0] = new ReportTableRowItem(BLANK_SPACE + m_networkConfigTestResultSummaryPageModelLR.StringLoader.RTLHeader.ToString());
            m_reportTable[4][0].State = EObjectState.ObjectStateEditable;
            
             // Latency has three outcomes. A zero or negative value prints NotMeasurable with no
             // verdict suffix; a positive value below 0.015 prints the Less15Microsecond text with
             // the suffix; anything else prints the formatted number with the suffix. For example,
             // 0 gives NotMeasurable, 0.01 gives the short text and 2.5 gives the formatted 2.5.
             if (maxLatencyValue < 0.015)
             {
                 if (maxLatencyValue <= 0)
                 {
                     m_reportTable[4][1] = new ReportTableRowItem(m_etherSamOverviewPageModel.StringLoader.NotMeasurable);
                 }
                 else
                 {
                     m_reportTable[4][1] =
                                    new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                                    + appendVerdict(m_row.MaxLatencyResult.Verdict, m_row.MaxLatencyResult.VerdictDisplayValue));
                 }
            }
            else
            {
                m_reportTable[4][1] = new ReportTableRowItem(m_doubleFormatter.GetString(m_row.MaxLatencyResult.Value)+
                                  appendVerdict(m_row.MaxLatencyResult.Verdict, m_row.MaxLatencyResult.VerdictDisplayValue));
            }
            
            
            m_reportTable[4][1].State = (EObjectState)(m_row.MaxLatencyResult.ValueDisplayValue);
            m_reportTable[4].State = EObjectState.ObjectStateEditable;
        
            // The label joins the throughput header and the unit text with the "{0} ({1})"
            // pattern, so the unit appears in parentheses after the header.
            m_reportTable[5][0] = new ReportTableRowItem(BLANK_SPACE +
                 string.Format("{0} ({1})",m_etherSamOverviewPageModel.StringLoader.ThroughputHeader,bandwidthUnit));
            m_reportTable[5][0].State = EObjectState.ObjectStateEditable;
             
            // Same conversions as the remote column, except that in a dual test the percent base
            // is the remote port's speed.
            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    // This initial value is replaced by the if/else below in both branches.
                    ESpeed speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    if (m_IsDualTestSetup)
                    {
                        speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    // Divisors are one hundredth of each port rate: 1e6 for 100 Mbps, 0.1e6 for 10
                    // Mbps, 1e7 for 1 Gbps and 1e8 for both 10 Gbps variants.
                    switch (speed)
                    {
                        case ESpeed.Speed100Mbps:

                            m_reportTable[5][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e6)+
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                            break;

                        case ESpeed.Speed10Mbps:

                            m_reportTable[5][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 0.1e6)+
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));


                            break;
                        case ESpeed.Speed1Gbps:
                            m_reportTable[5][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e7) +
                                           appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));



                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            m_reportTable[5][1] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(m_row.ThroughputResult.Value / 1e8)+
                                             appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));

                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    // Mbps converts through the shared helper with 7; Gbps below uses 8.
                    m_reportTable[5][1] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(m_row.ThroughputResult.Value,
                                 7))+
                                 appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));

                    break;
                case BandwidthRateUnit.Gbps:
                    m_reportTable[5][1] =
                               new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(m_row.ThroughputResult.Value,
                                 8))+
                                 appendVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                    break;
            }

            // Applied after the switch, so the cell state is set on whichever item the switch left
            // in row 5 column 1.
            m_reportTable[5][1].State = (EObjectState)(m_row.ThroughputResult.ValueDisplayValue);
            m_reportTable[5].State = EObjectState.ObjectStateEditable;



            //Service Verdict
            m_reportTable[6][0] = new ReportTableRowItem(BLANK_SPACE +m_networkConfigTestResultSummaryPageModelLR.StringLoader.SLAVerdictHeader.ToString());
            m_reportTable[6][0].State = EObjectState.ObjectStateEditable;
            
                // The SLA verdict row uses SetResult for pass or fail text, with the cell state
                // from the verdict display state.
                Boolean passed = m_row.ServiceVerdict.Verdict;
                string result = SetResult(passed);
                m_reportTable[6][1] = new ReportTableRowItem(result);
                m_reportTable[6][1].State = (EObjectState)(m_row.ServiceVerdict.VerdictDisplayValue);
                m_reportTable[6].State = EObjectState.ObjectStateEditable;

        }

        /// <summary>
        /// Maps a boolean verdict onto the ResultStatus overload: true gives the localized pass
        /// text and false the fail text. The NONE text is never produced through this overload.
        /// </summary>
        string SetResult(bool result)
        {
            string verdict = String.Empty;
            if (result)
            {
                verdict = SetResult(ResultStatus.PASS);
            }
            else
            {
                verdict = SetResult(ResultStatus.FAIL);
            }
            return verdict;

        }
        /// <summary>
        /// Looks up the localized text for PASS, FAIL or NONE from the expert mode strings; any
        /// other status value returns an empty string.
        /// </summary>
        string SetResult(ResultStatus result)
        {
            string verdictStatus = string.Empty;
            switch (result)
            {
                case ResultStatus.PASS:
                    verdictStatus = Services.Globalization.GetString(
                                               Design.Presentation.LanguageExpertMode.ID,
                                               "ExpertMode.Verdict.VerdictPass");
                    break;

                case ResultStatus.FAIL:
                    verdictStatus = Services.Globalization.GetString(
                                               Design.Presentation.LanguageExpertMode.ID,
                                               "ExpertMode.Verdict.VerdictFail");
                    break;
                case ResultStatus.NONE:
                    verdictStatus = Services.Globalization.GetString(
                                              Design.Presentation.LanguageExpertMode.ID,
                                              "ExpertMode.CrossingIndication.CrossingIndicationNone");
                    break;

                default:
                    break;

            }
            return verdictStatus;
        }

        #endregion

        #region SubTest2Summary
        /// <summary>
        /// Same per-service pattern as the network configuration summary, but with a 6-by-3 table
        /// built from the services summary models: row 1 throughput, row 2 jitter, row 3 frame
        /// loss, row 4 latency and row 5 service verdict. Rows pair with services by position, and
        /// only enabled services produce output.
        /// </summary>
        private void updateServiceTestResultSummary(bool isDts)
        {

            // Empty collections stand in when a summary model is null, which makes the loop run
            // zero times.
            ReadOnlyCollection<ServiceResultTableElement> serviceTestResultLR = new
                        ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());

            ReadOnlyCollection<ServiceResultTableElement> serviceTestResultRL = new
                        ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());

            if (m_serviceTestResultSummaryPageModelLR != null)
            {
                serviceTestResultLR = m_serviceTestResultSummaryPageModelLR.
               ServicesTestResultTable.Rows;
            }
            // Remote rows are used only in a dual test with an existing remote summary model.
            if (isDts && m_serviceTestResultSummaryPageModelRL != null)
                serviceTestResultRL = m_serviceTestResultSummaryPageModelRL.
                ServicesTestResultTable.Rows;

            // An exception anywhere in the loop ends it without rethrowing; sections already
            // appended for earlier services remain.
            try
            {
                for (int index = 0; index < (serviceTestResultLR.Count); index++)
                {
                    if (m_IsServiceEnabled[index])
                    {
                        ServiceResultTableElement subTest2row = serviceTestResultLR[index];
                        // Each enabled service gets its own table, section and header, declared
                        // inside the loop.
                        ReportTable reportTableSubTest2 = new ReportTable(Services, 6, 3, false, false);
                        ReportSection reportSectionDummy = new ReportSection(Services);
                        ReportTable reportTableSelectStreams =
                            new ReportTable(Services, 1, 3, false, false);
                        // The header uses the row's ServiceID, like the network configuration
                        // summary, rather than index + 1.
                        title = Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                           "EtherSam.Service");
                        reportTableSelectStreams[0][0] =
                                new ReportTableRowItem(title+ " "+subTest2row.ServiceID);
                        reportTableSelectStreams[0][0].State = EObjectState.ObjectStateEditable;
                        reportTableSelectStreams[0][1] =
                            new ReportTableRowItem(m_serviceNames[index]);
                        reportTableSelectStreams[0][1].State = EObjectState.ObjectStateEditable;
                        reportTableSelectStreams[0].State = EObjectState.ObjectStateEditable;
                        reportSectionDummy.AddComponent(
                             reportTableSelectStreams);
                        // The local helper runs first and marks the row 0 cells unapplicable; in a
                        // dual test the remote helper then replaces them with the direction
                        // header.
                        AddSubTest2SummarySectionLR(reportTableSubTest2, subTest2row);


                        if (isDts)
                        {
                            // The remote row at the same position must exist when isDts is true;
                            // otherwise the thrown exception ends the loop through the catch.
                            subTest2row = serviceTestResultRL[index];
                            AddSubTest2SummarySectionRL(reportTableSubTest2, subTest2row);

                        }

                        // Header table first, then results, and the section is appended before the
                        // next service.
                        reportSectionDummy.AddComponent(reportTableSubTest2);

                        AddComponent(reportSectionDummy);
                    }
                }
                
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Heading row for the services summary, built the same way as the other heading helpers
        /// but with the SubTest2ResultSummary string.
        /// </summary>
        private void AddSubTest2Summary()
        {

            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            reportTable[0][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.SubTest2ResultSummary")
                            );

            reportTable[0][1] =
                new ReportTableRowItem();


            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
        }

        /// <summary>
        /// Fills column 2 of the services summary with remote-to-local throughput, jitter, frame
        /// loss and service verdict, and writes the direction header in row 0. The latency row gets
        /// only a blank unapplicable cell in this column.
        /// </summary>
        private void AddSubTest2SummarySectionRL(ReportTable reportTableSubTest2, ServiceResultTableElement subTest2row)
        {
            Boolean passed;
            Double maxJitterValue = subTest2row.MaxJitterResult.Value;

            // Row 0 becomes the direction header: a '.' placeholder followed by the two direction
            // strings.
            reportTableSubTest2[0][0] = new ReportTableRowItem(".");
            reportTableSubTest2[0][0].State = EObjectState.ObjectStateEditable;

            reportTableSubTest2[0][1] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.LocaltoRemote"));
            reportTableSubTest2[0][1].State = EObjectState.ObjectStateEditable;

            reportTableSubTest2[0][2] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.RemotetoLocal"));

            // As in the other remote helpers, the percent base here is the local CurrentSpeed in
            // both modes.
            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                    {
                        case ESpeed.Speed100Mbps:

                            // For example, 60,000,000 bit/s at 100 Mbps divided by 1e6 gives 60.
                            reportTableSubTest2[1][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e6) + appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));

                            break;

                        case ESpeed.Speed10Mbps:

                            reportTableSubTest2[1][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 0.1e6) + appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest2[1][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e7) + appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));

                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest2[1][2] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e8) + appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    reportTableSubTest2[1][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(subTest2row.ThroughputResult.Value,
                                 7))+appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                    break;
                case BandwidthRateUnit.Gbps:
                    reportTableSubTest2[1][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(subTest2row.ThroughputResult.Value,
                                 8))+appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                    break;
            }

            reportTableSubTest2[1][2].State = (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue);
            // A pending throughput state replaces the cell text with "--", so pending cells do not
            // show the converted number and verdict suffix.
            if (reportTableSubTest2[1][2].State == EObjectState.ObjectStatePending)
            {
                reportTableSubTest2[1][2].Text = "--";
            }
            reportTableSubTest2[1].State = EObjectState.ObjectStateEditable;


            // Jitter below 0.015 shows the Less15Microsecond text; otherwise the formatted value.
            // The verdict suffix is appended in both cases.
            if (maxJitterValue < 0.015)
            {
                
                reportTableSubTest2[2][2] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                    + appendVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
            }
            else
            {
                reportTableSubTest2[2][2] =
                               new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.MaxJitterResult.Value) +
                               appendVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
            }

            reportTableSubTest2[2][2].State = (EObjectState)((subTest2row.MaxJitterResult).ValueDisplayValue);
            reportTableSubTest2[2].State = EObjectState.ObjectStateEditable;

            // Frame loss is printed as a formatted number plus verdict suffix.
            reportTableSubTest2[3][2] =
                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.FrameLossResult.Value) +
                           appendVerdict(subTest2row.FrameLossResult.Verdict, subTest2row.FrameLossResult.VerdictDisplayValue));
            reportTableSubTest2[3][2].State = (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue);
            reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;

            // Row 4 stays blank and unapplicable at both cell and row level in this column.
            reportTableSubTest2[4][2] = new ReportTableRowItem(" ");
            reportTableSubTest2[4][2].State = EObjectState.ObjectStateUnapplicable;
            reportTableSubTest2[4].State = EObjectState.ObjectStateUnapplicable;

            //Service Verdict
            passed = subTest2row.ServiceVerdict.Verdict;
            string result = SetResult(passed);
            // The verdict cell holds plain pass or fail text with the verdict's display state.
            reportTableSubTest2[5][2] = new ReportTableRowItem(result);

            reportTableSubTest2[5][2].State = (EObjectState)(subTest2row.ServiceVerdict.VerdictDisplayValue);
            reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;
        }

        /// <summary>
        /// Fills column 0 labels and column 1 local-to-remote values of the services summary.
        /// Throughput uses the average throughput header with the unit, jitter and latency follow
        /// the 0.015 and non-positive rules, and the service verdict row closes the table.
        /// </summary>
        private void AddSubTest2SummarySectionLR(ReportTable reportTableSubTest2, ServiceResultTableElement subTest2row)
        {
            Boolean passed;

            Double maxJitterValue = subTest2row.MaxJitterResult.Value;
            Double maxLatencyValue = subTest2row.MaxLatencyResult.Value;

            // The unit text matches the rate unit used by the switch below, so the header and the
            // number agree.
            string bandwidthUnit = (m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(
                ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit));

            // Row 0's first two cells are only marked unapplicable here; the remote helper
            // overwrites them in a dual test.
            reportTableSubTest2[0][0].State = EObjectState.ObjectStateUnapplicable;

            reportTableSubTest2[0][1].State = EObjectState.ObjectStateUnapplicable;

            reportTableSubTest2[1][0] = new ReportTableRowItem(BLANK_SPACE +
                string.Format("{0} ({1})",m_etherSamOverviewPageModel.StringLoader.AvgThroughputHeader,bandwidthUnit));
            reportTableSubTest2[1][0].State = EObjectState.ObjectStateEditable;

            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    // In percent mode the base speed is the remote port's speed in a dual test and
                    // the local speed otherwise.
                    ESpeed speed;
                    if (m_IsDualTestSetup)
                    {
                        speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    switch (speed)
                    {
                        case ESpeed.Speed100Mbps:

                            // For example, 30,000,000 bit/s at 100 Mbps divided by 1e6 gives 30.
                            reportTableSubTest2[1][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e6) +
                                           appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                            break;

                        case ESpeed.Speed10Mbps:

                            reportTableSubTest2[1][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 0.1e6) +
                                           appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest2[1][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e7) +
                                           appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));

                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest2[1][1] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.ThroughputResult.Value / 1e8) +
                                             appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    // Mbps uses the shared conversion with 7, Gbps below with 8.
                    reportTableSubTest2[1][1] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(subTest2row.ThroughputResult.Value,
                                 7))+
                                 appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));

                    break;
                case BandwidthRateUnit.Gbps:
                    reportTableSubTest2[1][1] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(subTest2row.ThroughputResult.Value,
                                 8))+
                                 appendVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));

                    break;
            }

            reportTableSubTest2[1][1].State = (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue);
            // A pending state replaces the text with "--", as in the remote column.
            if (reportTableSubTest2[1][1].State == EObjectState.ObjectStatePending)
            {
                reportTableSubTest2[1][1].Text = "--";
            }
            reportTableSubTest2[1].State = EObjectState.ObjectStateEditable;


            // Row labels come from the local services summary model's StringLoader, indented with
            // BLANK_SPACE.
            reportTableSubTest2[2][0] = new ReportTableRowItem(BLANK_SPACE + m_serviceTestResultSummaryPageModelLR.StringLoader.MaxJitterHeader);
            reportTableSubTest2[2][0].State = EObjectState.ObjectStateEditable;
            
               
                    // Jitter below 0.015 shows the Less15Microsecond text plus any suffix;
                    // otherwise the number plus suffix.
                    if (maxJitterValue < 0.015)
                    {
                       
                        reportTableSubTest2[2][1] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                            + appendVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
                    }
                    else
                    {
                        reportTableSubTest2[2][1] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.MaxJitterResult.Value) +
                                       appendVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
                    }
                reportTableSubTest2[2][1].State = (EObjectState)((subTest2row.MaxJitterResult).ValueDisplayValue);
                reportTableSubTest2[2].State = EObjectState.ObjectStateEditable;

            reportTableSubTest2[3][0] = new ReportTableRowItem(BLANK_SPACE + m_serviceTestResultSummaryPageModelLR.StringLoader.FrameLossHeader);
            reportTableSubTest2[3][0].State = EObjectState.ObjectStateEditable;
            // Frame loss is printed as a number plus verdict suffix.
            reportTableSubTest2[3][1] =
                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.FrameLossResult.Value) +
                           appendVerdict(subTest2row.FrameLossResult.Verdict, subTest2row.FrameLossResult.VerdictDisplayValue));
            reportTableSubTest2[3][1].State = (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue);
            reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;

            reportTableSubTest2[4][0] = new ReportTableRowItem(BLANK_SPACE + m_serviceTestResultSummaryPageModelLR.StringLoader.RTLHeader);
            reportTableSubTest2[4][0].State = EObjectState.ObjectStateEditable;
          
                
                    // Latency uses three cases: zero or negative prints NotMeasurable with no
                    // suffix; a positive value below 0.015 prints the short text with the suffix;
                    // larger values print the number with the suffix.
                    if (maxLatencyValue < 0.015)
                    {
                        if (maxLatencyValue <= 0)
                        {
                            reportTableSubTest2[4][1] = new ReportTableRowItem(m_etherSamOverviewPageModel.StringLoader.NotMeasurable);
                        }
                        else
                        {
                            reportTableSubTest2[4][1] =
                                           new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                                           + appendVerdict(subTest2row.MaxLatencyResult.Verdict, subTest2row.MaxLatencyResult.VerdictDisplayValue));

                        }
                    }
                    else
                    {
                        reportTableSubTest2[4][1] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(subTest2row.MaxLatencyResult.Value) +
                                       appendVerdict(subTest2row.MaxLatencyResult.Verdict, subTest2row.MaxLatencyResult.VerdictDisplayValue));
                    }
                   
                reportTableSubTest2[4][1].State = (EObjectState)(subTest2row.MaxLatencyResult.ValueDisplayValue);
                reportTableSubTest2[4].State = EObjectState.ObjectStateEditable;

                
                //Service Verdict
                reportTableSubTest2[5][0] = new ReportTableRowItem(BLANK_SPACE + m_serviceTestResultSummaryPageModelLR.StringLoader.ServiceVerdictHeader);
                reportTableSubTest2[5][0].State = EObjectState.ObjectStateEditable;
              
               
                    // The service verdict prints plain pass or fail text, with its state from the
                    // verdict display state.
                    passed = subTest2row.ServiceVerdict.Verdict;
                    string result = SetResult(passed);
                    reportTableSubTest2[5][1] = new ReportTableRowItem(result);
                    reportTableSubTest2[5][1].State = (EObjectState)(subTest2row.ServiceVerdict.VerdictDisplayValue);
                    reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;
                

            
        }
        #endregion

        #region NetworkConfigSubTest1
        /// <summary>
        /// Writes the per-step network configuration results for each service index. A header table
        /// is built for all ten indexes, but a section is added only for enabled services. Inside
        /// it, one 7-by-3 table per ramp step is titled with the step number and the step's ramp
        /// label, then filled by the local helper and, in a dual test, the remote helper.
        /// </summary>
        private void updateNetworkConfigTestResultDetails(bool isDts)
            {

                // These first instances are replaced inside the loops before use.
                ReportTable reportTableSubTest1 = new ReportTable(Services, 7, 3, false, false);
                ReportTable reportTableSelectStreams =
                 new ReportTable(Services, 1, 3, false, false);
                ReportSection reportSectionDummy = new ReportSection(Services);


                // These start empty and are replaced from the per-service models when those exist.
                // If a model entry is null, the collection from the previous enabled service stays
                // in use.
                ReadOnlyCollection<NetworkConfigurationResultTableElement> networkConfigTestResultLR = new
                            ReadOnlyCollection<NetworkConfigurationResultTableElement>
                            (new List<NetworkConfigurationResultTableElement>());

                ReadOnlyCollection<NetworkConfigurationResultTableElement> networkConfigTestResultRL = new
                            ReadOnlyCollection<NetworkConfigurationResultTableElement>
                            (new List<NetworkConfigurationResultTableElement>());
                for (int index = 0; index < 10; index++)
                {
                    // A fresh section and header are built for each index so services do not share
                    // components.
                    reportSectionDummy = new ReportSection(Services);
                    reportTableSelectStreams =
                        new ReportTable(Services, 1, 3, false, false);
                    title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                       "EtherSam.Service");
                    // Header numbering here is index + 1, so service index 0 is shown as service
                    // 1; the summaries print the row's ServiceID instead.
                    reportTableSelectStreams[0][0] =
                            new ReportTableRowItem(title + " " + (index + 1));
                    reportTableSelectStreams[0][0].State = EObjectState.ObjectStateEditable;
                    reportTableSelectStreams[0][1] =
                        new ReportTableRowItem(m_serviceNames[index]);
                    reportTableSelectStreams[0][1].State = EObjectState.ObjectStateEditable;
                    reportTableSelectStreams[0].State = EObjectState.ObjectStateEditable;
                    reportSectionDummy.AddComponent(
                         reportTableSelectStreams);
                    
                    // For disabled services the header is built but never added, because the
                    // AddComponent call is inside this block.
                    if (m_IsServiceEnabled[index])
                    {
                        if (m_etherSamResultsNetworkConfigurationTestPageModelLR[index] != null)
                        {
                            networkConfigTestResultLR = m_etherSamResultsNetworkConfigurationTestPageModelLR[index].
                           NetworkConfigTestResultTable.Rows;
                        }
                        // Remote step rows are read only in a dual test with a remote model
                        // present for this service.
                        if (isDts && m_etherSamResultsNetworkConfigurationTestPageModelRL[index] != null)
                            networkConfigTestResultRL = m_etherSamResultsNetworkConfigurationTestPageModelRL[index].
                                        NetworkConfigTestResultTable.Rows;



                        // The loop stops one short of the ramp step count, which keeps the Line[i
                        // + 1] lookup in the EIR branch inside the list. Result row i pairs with
                        // ramp step i; for example, with five ramp steps, rows 0 to 3 are
                        // reported. Each results table must hold at least that many rows, because
                        // an out-of-range index here is not caught in this method and propagates
                        // out of the constructor.
                        for (int i = 0; i < (rampStepList.Count - 1); i++)
                        {
                            NetworkConfigurationResultTableElement subTest1row = networkConfigTestResultLR[i];
                            reportTableSubTest1 = new ReportTable(Services, 7, 3, false, false);
                            title = Services.Globalization.GetString(
                           Design.Presentation.LanguageEtherSam.ID,
                          "EtherSam.Step");
                            // Row 0 column 1 shows the step value as read-only; column 0 receives
                            // the title in the branch chosen below.
                            reportTableSubTest1[0][1] = new ReportTableRowItem(subTest1row.step);
                            reportTableSubTest1[0][1].State = EObjectState.ObjectStateReadOnly;
                            reportTableSubTest1[0].State = EObjectState.ObjectStateEditable;
                            // The step's label chooses the layout by comparison with the ramp
                            // model's CIR, EIR and Overshoot strings; any other label is treated
                            // as a CIR percentage step.
                            if (m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.CIR)
                            {
                                {
                                    // The title is the localized step word, the step number, a
                                    // comma and the step label.
                                    reportTableSubTest1[0][0] = new ReportTableRowItem(title + " " + subTest1row.step.ToString() + "," + m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString());
                                    reportTableSubTest1[0][0].State = EObjectState.ObjectStateEditable;
                                    // CIR steps pass the CIR tag to both helpers.
                                    AddNetworkConfigSubTestDetailsLR(reportTableSubTest1, subTest1row, ResultTable.CIRResultTable);


                                    if (isDts)
                                    {
                                        subTest1row = networkConfigTestResultRL[i];
                                        AddNetworkConfigSubTestDetailsRL(reportTableSubTest1, subTest1row, ResultTable.CIRResultTable);

                                    }

                                    reportSectionDummy.AddComponent(reportTableSubTest1);

                                }
                            }
                            else if (m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.EIR)
                            {
                                // When this service has no EIR, the title takes the next step's
                                // label instead; the table is still filled with the EIR tag and
                                // added.
                                if (m_IsEIREnabled[index])
                                {
                                    reportTableSubTest1[0][0] = new ReportTableRowItem(title + " " + subTest1row.step.ToString() + "," + m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString());
                                    reportTableSubTest1[0][0].State = EObjectState.ObjectStateEditable;
                                }
                                else
                                {
                                    reportTableSubTest1[0][0] = new ReportTableRowItem(title + " " + subTest1row.step.ToString() + "," + m_etherSamRamConfigPageModel.RampStepList.Line[i + 1].Label.ToString());
                                    reportTableSubTest1[0][0].State = EObjectState.ObjectStateEditable;
                                }
                                // Local values are written whether or not EIR is enabled for this
                                // service.
                                AddNetworkConfigSubTestDetailsLR(reportTableSubTest1, subTest1row, ResultTable.EIRResultTable);
                                

                                if (isDts)
                                {
                                    subTest1row = networkConfigTestResultRL[i];
                                    AddNetworkConfigSubTestDetailsRL(reportTableSubTest1, subTest1row, ResultTable.EIRResultTable);

                                }

                                reportSectionDummy.AddComponent(reportTableSubTest1);


                            }
                                //Overshoot
                            else if (m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.Overshoot)
                            {
                                // Overshoot steps are written for a service when it has EIR
                                // enabled, or when no service has EIR enabled. Otherwise the step
                                // table is built but not added, so the step is absent from the
                                // report.
                                if (m_IsEIREnabled[index]||(!(m_IsEIREnabledForAnyOfTheSelectedService)))
                                {
                                    reportTableSubTest1[0][0] = new ReportTableRowItem(title + " " + subTest1row.step.ToString() + "," + m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString());
                                    reportTableSubTest1[0][0].State = EObjectState.ObjectStateEditable;
                                    AddNetworkConfigSubTestDetailsLR(reportTableSubTest1, subTest1row, ResultTable.EIRResultTable);
                                   
                                    if (isDts)
                                    {
                                        subTest1row = networkConfigTestResultRL[i];
                                        AddNetworkConfigSubTestDetailsRL(reportTableSubTest1, subTest1row, ResultTable.EIRResultTable);

                                    }

                                    reportSectionDummy.AddComponent(reportTableSubTest1);


                                } 
                            }
                            else
                            {
                                // Other steps get the CIRPercentage string appended after their
                                // label and are filled with the CIR tag.
                                reportTableSubTest1[0][0] = new ReportTableRowItem(title + " " + subTest1row.step.ToString() + "," + m_etherSamRamConfigPageModel.RampStepList.Line[i].Label.ToString()
                                    +Services.Globalization.GetString(Design.Presentation.LanguageEtherSam.ID,"EtherSam.CIRPercentage"));
                                reportTableSubTest1[0][0].State = EObjectState.ObjectStateEditable;
                                AddNetworkConfigSubTestDetailsLR(reportTableSubTest1, subTest1row, ResultTable.CIRResultTable);

                                if (isDts)
                                {
                                    subTest1row = networkConfigTestResultRL[i];
                                    AddNetworkConfigSubTestDetailsRL(reportTableSubTest1, subTest1row, ResultTable.CIRResultTable);

                                }

                                reportSectionDummy.AddComponent(reportTableSubTest1);

                            }
                        }
                        // The service section, holding its header and all kept step tables, is
                        // appended after the step loop finishes.
                        AddComponent(reportSectionDummy);
                    }
                }
            }
        
        /// <summary>
        /// Heading row for the network configuration details, built like the other heading helpers
        /// with the SubTest1ResultDetails string.
        /// </summary>
        private void AddSubTest1Details(){

            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            reportTable[0][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.SubTest1ResultDetails")
                            );

            reportTable[0][1] =
                new ReportTableRowItem();

            
            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
      }
        /// <summary>
        /// Fills column 2 of one per-step table with remote-to-local values. Row 1 holds the
        /// direction header, row 2 throughput, row 3 jitter, row 4 frame loss, row 5 a blank
        /// unapplicable cell and row 6 the step verdict. The layout is one row lower than in the
        /// summaries because row 0 holds the step title.
        /// </summary>
        private void AddNetworkConfigSubTestDetailsRL(ReportTable reportTableSubTest1, 
            NetworkConfigurationResultTableElement subTest1row, ResultTable resultTableType)
        {
            
            Double maxJitterValue = subTest1row.MaxJitterResult.Value;
            Double maxLatencyValue = subTest1row.MaxLatencyResult.Value;

            // Row 1 becomes the direction header, overwriting the cells that the local helper
            // marked unapplicable.
            reportTableSubTest1[1][0] = new ReportTableRowItem(".");
            reportTableSubTest1[1][0].State = EObjectState.ObjectStateEditable;

            reportTableSubTest1[1][1] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.LocaltoRemote"));
            reportTableSubTest1[1][1].State = EObjectState.ObjectStateEditable;

            reportTableSubTest1[1][2] = new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.RemotetoLocal"));
            // The raw bit rate is copied once and used by most of the conversion cases below.
            double throughput = subTest1row.ThroughputResult.Value;
            // As in the other remote helpers, the percent base is the local CurrentSpeed in both
            // modes.
            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                    {
                        case ESpeed.Speed100Mbps:
                            
                            reportTableSubTest1[2][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(subTest1row.ThroughputResult.Value /1e6)+
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));

                            break;

                        case ESpeed.Speed10Mbps:

                            // For example, 8,000,000 bit/s at 10 Mbps divided by 0.1e6 gives 80.
                            reportTableSubTest1[2][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 0.1e6) +
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest1[2][2] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 1e7) +
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest1[2][2] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 1e8) +
                                             appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    reportTableSubTest1[2][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(throughput,
                                 7))+
                                 appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));

                    break;
                case BandwidthRateUnit.Gbps:
                    reportTableSubTest1[2][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(throughput,
                                 8))+
                                 appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
   
                    break;
            }
            // The state is set after the switch, on whichever item row 2 column 2 holds at that
            // point.
            reportTableSubTest1[2][2].State = (EObjectState)(subTest1row.ThroughputResult.ValueDisplayValue);
            reportTableSubTest1[2].State = EObjectState.ObjectStateEditable;


                // Jitter below 0.015 shows the Less15Microsecond text, otherwise the formatted
                // value, each followed by any verdict suffix.
                if (maxJitterValue < 0.015)
                {
                    
                    reportTableSubTest1[3][2] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                        + appendVerdict(subTest1row.MaxJitterResult.Verdict, subTest1row.MaxJitterResult.VerdictDisplayValue));
                }
                else
                {
                    reportTableSubTest1[3][2] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(maxJitterValue) +
                                   appendVerdict(subTest1row.MaxJitterResult.Verdict, subTest1row.MaxJitterResult.VerdictDisplayValue));
                }
                


                reportTableSubTest1[3][2].State = (EObjectState)(subTest1row.MaxJitterResult.ValueDisplayValue);
                reportTableSubTest1[3].State = EObjectState.ObjectStateEditable;


                // Frame loss is printed as a number plus verdict suffix.
                reportTableSubTest1[4][2] =
                               new ReportTableRowItem(m_doubleFormatter.GetString(subTest1row.FrameLossResult.Value)+
                               appendVerdict(subTest1row.FrameLossResult.Verdict, subTest1row.FrameLossResult.VerdictDisplayValue));
                reportTableSubTest1[4][2].State = (EObjectState)(subTest1row.FrameLossResult.ValueDisplayValue);
                reportTableSubTest1[4].State = EObjectState.ObjectStateEditable;


                // The blank cell is unapplicable, but the row state stays editable here, unlike
                // the summary tables where the whole row is marked unapplicable.
                reportTableSubTest1[5][2] = new ReportTableRowItem(" ");
                reportTableSubTest1[5][2].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest1[5].State = EObjectState.ObjectStateEditable;




                //Service Verdict
                Boolean flagBase = false;

                // These defaults are overwritten at once from the row's service verdict.
                DisplayState displayState = DisplayState.Unsupported;


                flagBase = subTest1row.ServiceVerdict.Verdict;
                displayState = subTest1row.ServiceVerdict.VerdictDisplayValue;

                // The verdict cell shows plain pass or fail text from SetResult.
                string result = SetResult(flagBase);

                reportTableSubTest1[6][2] = new ReportTableRowItem(result);
                reportTableSubTest1[6][2].State = (EObjectState)(displayState);
                reportTableSubTest1[6].State = EObjectState.ObjectStateEditable;


            
        }

        /// <summary>
        /// Fills labels and local-to-remote values for one ramp step: row 2 throughput, row 3
        /// jitter, row 4 frame loss, row 5 latency and row 6 step verdict. Row 1's first two cells
        /// are marked unapplicable, and the remote helper replaces them with the direction header
        /// in a dual test.
        /// </summary>
        private void AddNetworkConfigSubTestDetailsLR(ReportTable reportTableSubTest1,
            NetworkConfigurationResultTableElement subTest1row, ResultTable resultTableType)
        {
            
            Double maxJitterValue = subTest1row.MaxJitterResult.Value;
            Double maxLatencyValue = subTest1row.MaxLatencyResult.Value;
            // The unit text follows the current rate unit and appears in the throughput label.
            string bandwidthUnit = (m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(
                ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit));
            
            reportTableSubTest1[1][0].State = EObjectState.ObjectStateUnapplicable;

            reportTableSubTest1[1][1].State = EObjectState.ObjectStateUnapplicable;

            // The throughput label joins the average throughput header and unit with the "{0}
            // ({1})" pattern.
            reportTableSubTest1[2][0] = new ReportTableRowItem(BLANK_SPACE + 
                string.Format("{0} ({1})", m_etherSamOverviewPageModel.StringLoader.AvgThroughputHeader
                , bandwidthUnit));
            double throughput = subTest1row.ThroughputResult.Value;
            reportTableSubTest1[2][0].State = EObjectState.ObjectStateEditable;
            
            switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    ESpeed speed;
                    // In percent mode the base is the remote port speed in a dual test, otherwise
                    // the local speed.
                    if (m_IsDualTestSetup)
                    {
                        speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    switch (speed)
                    {
                        case ESpeed.Speed100Mbps:

                            // For example, 45,000,000 bit/s at 100 Mbps divided by 1e6 gives 45.
                            reportTableSubTest1[2][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 1e6)+
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;

                        case ESpeed.Speed10Mbps:

                            reportTableSubTest1[2][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 0.1e6) +
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest1[2][1] =
                                           new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 1e7) +
                                           appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));

                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest1[2][1] =
                                             new ReportTableRowItem(m_doubleFormatter.GetString(throughput / 1e8) +
                                             appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    // Mbps converts through the shared helper with 7, Gbps below with 8.
                    reportTableSubTest1[2][1] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(throughput,
                                 7)) +
                                 appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));

                    break;
                case BandwidthRateUnit.Gbps:
                    reportTableSubTest1[2][1] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(throughput,
                                 8))+
                                 appendVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                    
                    break;
            }

            reportTableSubTest1[2][1].State = (EObjectState)(subTest1row.ThroughputResult.ValueDisplayValue);
            reportTableSubTest1[2].State = EObjectState.ObjectStateEditable;



            // Labels come from the local network configuration model at m_streamNumber, which is
            // 0, so every service shows the first model's strings.
            reportTableSubTest1[3][0] = new ReportTableRowItem(BLANK_SPACE + m_etherSamResultsNetworkConfigurationTestPageModelLR[m_streamNumber].StringLoader.MaxJitter);
                reportTableSubTest1[3][0].State = EObjectState.ObjectStateEditable;
                // Jitter below 0.015 shows the Less15Microsecond text; otherwise the formatted
                // value. Either way the verdict suffix follows.
                if (maxJitterValue < 0.015)
                {
                    
                    reportTableSubTest1[3][1] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                        + appendVerdict(subTest1row.MaxJitterResult.Verdict, subTest1row.MaxJitterResult.VerdictDisplayValue));
                }
                else
                {
                    reportTableSubTest1[3][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(maxJitterValue)+
                                   appendVerdict(subTest1row.MaxJitterResult.Verdict, subTest1row.MaxJitterResult.VerdictDisplayValue));
                }
                


                reportTableSubTest1[3][1].State = (EObjectState)(subTest1row.MaxJitterResult.ValueDisplayValue);
                reportTableSubTest1[3].State = EObjectState.ObjectStateEditable;

            reportTableSubTest1[4][0] = new ReportTableRowItem(BLANK_SPACE + m_etherSamResultsNetworkConfigurationTestPageModelLR[m_streamNumber].StringLoader.FrameLoss);
                reportTableSubTest1[4][0].State = EObjectState.ObjectStateEditable;
                // Frame loss is printed as a number plus verdict suffix.
                reportTableSubTest1[4][1] =
                               new ReportTableRowItem(m_doubleFormatter.GetString(subTest1row.FrameLossResult.Value)+"" +
                               appendVerdict(subTest1row.FrameLossResult.Verdict, subTest1row.FrameLossResult.VerdictDisplayValue));
                reportTableSubTest1[4][1].State = (EObjectState)(subTest1row.FrameLossResult.ValueDisplayValue);
                reportTableSubTest1[4].State = EObjectState.ObjectStateEditable;

                reportTableSubTest1[5][0] = new ReportTableRowItem(BLANK_SPACE + m_etherSamResultsNetworkConfigurationTestPageModelLR[m_streamNumber].StringLoader.MaxRTL);
                reportTableSubTest1[5][0].State = EObjectState.ObjectStateEditable;

                // Latency: zero or negative prints NotMeasurable with no suffix, a positive value
                // below 0.015 prints the short text with the suffix, and larger values print the
                // number with the suffix.
                if (maxLatencyValue < 0.015)
                {
                    if (maxLatencyValue <= 0)
                    {
                        reportTableSubTest1[5][1] = new ReportTableRowItem(m_etherSamOverviewPageModel.StringLoader.NotMeasurable);
                    }
                    else
                    {
                        reportTableSubTest1[5][1] = new ReportTableRowItem(m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond
                                    + appendVerdict(subTest1row.MaxLatencyResult.Verdict, subTest1row.MaxLatencyResult.VerdictDisplayValue));
                    }
                }
                else
                {
                    reportTableSubTest1[5][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(maxLatencyValue) +
                                   appendVerdict(subTest1row.MaxLatencyResult.Verdict, subTest1row.MaxLatencyResult.VerdictDisplayValue));
                }
                reportTableSubTest1[5][1].State = (EObjectState)(subTest1row.MaxLatencyResult.ValueDisplayValue);
                reportTableSubTest1[5].State = EObjectState.ObjectStateEditable;
                
                
                    //Service Verdict
                    reportTableSubTest1[6][0] = new ReportTableRowItem(BLANK_SPACE + m_etherSamResultsNetworkConfigurationTestPageModelLR[m_streamNumber].StringLoader.StepVerdict);
                    reportTableSubTest1[6][0].State = EObjectState.ObjectStateEditable;
                   

                    // These defaults are overwritten immediately from the row's service verdict.
                    Boolean flagBase = false;
                    DisplayState displayState = DisplayState.Unsupported;

                    flagBase = subTest1row.ServiceVerdict.Verdict;
                    displayState = subTest1row.ServiceVerdict.VerdictDisplayValue;

                    string result = SetResult(flagBase);

                    // The step verdict cell shows plain pass or fail text, with the verdict's
                    // display state.
                    reportTableSubTest1[6][1] = new ReportTableRowItem(result);
                    reportTableSubTest1[6][1].State = (EObjectState)(displayState);
                    reportTableSubTest1[6].State = EObjectState.ObjectStateEditable;
              
            
        }

        #endregion
        #region SubTest2ServiceDetailsKPIS

        /// <summary>
        /// Heading row for the KPI tables, built like the other heading helpers with the
        /// SubTest2ResultDetailsKPIS string.
        /// </summary>
        private void AddSubTest2KPIS()
        {
            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            reportTable[0][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.SubTest2ResultDetailsKPIS")
                            );

            reportTable[0][1] =
                new ReportTableRowItem();


            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
        }

        /// <summary>
        /// Builds one 15-by-3 KPI table for one service index. Row 0 is the service header and row
        /// 1 the direction header; rows 2 to 5 are the throughput title, average, minimum and
        /// maximum; rows 6 to 10 are the jitter title, average, minimum, maximum and estimate; rows
        /// 11 to 14 are the latency title, average, minimum and maximum. Column 1 holds
        /// local-to-remote values, and in a dual test column 2 holds remote-to-local throughput and
        /// jitter. Statistics are read from the first row of each table, keyed by column names such
        /// as "Average".
        /// </summary>
        private void AddSubTest2KPISSection(int selectedStreamNumber)
        {
            // The short-value text is taken once from the first service status model and reused
            // for every cell below the 0.015 threshold.
            string less15microSeconds = m_etherSamServicesStatusPageModel[0].StringLoader.Less15Microsecond; 
            // These rows come from the percent-based throughput table; the Mbps and Gbps cases
            // below switch to the bandwidth table.
            ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsThroughputTableStatisticsLR =
                m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputTable.Rows;
            ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsJitterTableStatisticsLR =
                m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsJitterTable.Rows;
            ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsLatencyTableStatisticsLR =
                m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsLatencyTable.Rows;

            ReportSection reportSectionDummy = new ReportSection(Services);
            ReportTable reportTableSubTest2 = new ReportTable(Services, 15, 3, false, false);
            title = Services.Globalization.GetString(
                               Design.Presentation.LanguageEtherSam.ID,
                              "EtherSam.Service");
                // The header uses index + 1 and reads the name straight from the status model.
                reportTableSubTest2[0][0] =
                        new ReportTableRowItem(title + " " + (selectedStreamNumber + 1));
                reportTableSubTest2[0][0].State = EObjectState.ObjectStateEditable;
                reportTableSubTest2[0][1] =
                    new ReportTableRowItem(m_etherSamServicesStatusPageModel[selectedStreamNumber].ServiceName.Value);
                reportTableSubTest2[0][1].State = EObjectState.ObjectStateEditable;
                reportTableSubTest2[0].State = EObjectState.ObjectStateEditable;

            // Remote-to-local cells are written first. The local column and all labels are written
            // after this block in both modes, and some of them reset row states set here.
            if (m_IsDualTestSetup)
            {
                ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsThroughputTableStatisticsRL =
                    m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputTable.Rows;
                // The display state starts from the percent table and switches to the bandwidth
                // table's state in the Mbps and Gbps cases; the minimum and maximum rows reuse
                // whatever the average switch left here.
                DisplayState displayStateThroughputRL =
                    m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputTable.DisplayState;
                ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsJitterTableStatisticsRL =
                    m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsJitterTable.Rows;
                ReadOnlyCollection<TableRowDoubleModelelement> m_ResultsLatencyTableStatisticsRL =
                    m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsLatencyTable.Rows;



                // Row 1 becomes the direction header only in a dual test.
                reportTableSubTest2[1][0] = new ReportTableRowItem(".");
                reportTableSubTest2[1][0].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[1][1] = new ReportTableRowItem(Services.Globalization.GetString(
                                Design.Presentation.LanguageEtherSam.ID,
                                "EtherSam.LocaltoRemote"));
                reportTableSubTest2[1][1].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[1][2] = new ReportTableRowItem(Services.Globalization.GetString(
                                Design.Presentation.LanguageEtherSam.ID,
                                "EtherSam.RemotetoLocal"));


                //Service TestResult Throughput Average Remote To Local
                switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
                {
                    // The remote average uses the local CurrentSpeed as its percent base in both
                    // modes.
                    case BandwidthRateUnit.Percent:
                        switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                        {
                            case ESpeed.Speed100Mbps:
                                // For example, an average of 70,000,000 bit/s at 100 Mbps divided
                                // by 1e6 gives 70, followed by any average throughput verdict
                                // suffix.
                                reportTableSubTest2[3][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Average"] / 1e6)+
                                       appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                       m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));

                                break;
                            case ESpeed.Speed10Mbps:
                                reportTableSubTest2[3][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Average"]
                                       / 0.1e6) + appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                       m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                                break;
                            case ESpeed.Speed1Gbps:
                                reportTableSubTest2[3][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Average"] / 1e7) +
                                       appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                       m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                                break;
                            case ESpeed.Speed10Gbps:
                            case ESpeed.Speed10GbpsWan:
                                reportTableSubTest2[3][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Average"] / 1e8) +
                                        appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                       m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                                break;

                        }


                        break;
                    case BandwidthRateUnit.Mbps:
                        // Mbps and Gbps read the bandwidth table and its display state before
                        // converting with 7 or 8.
                        m_ResultsThroughputTableStatisticsRL = 
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        displayStateThroughputRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.DisplayState;
                        reportTableSubTest2[3][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(
                                 m_ResultsThroughputTableStatisticsRL[0]["Average"],
                                 7)) +
                                 appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                 m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                        break;
                    case BandwidthRateUnit.Gbps:
                        m_ResultsThroughputTableStatisticsRL = 
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        displayStateThroughputRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.DisplayState;
                        reportTableSubTest2[3][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(m_ResultsThroughputTableStatisticsRL[0]["Average"],
                                 8))+
                                 appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.Value,
                                 m_etherSamKpisPageModelRL[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                        break;
                }

                // The average, minimum and maximum cells all take the state chosen by the average
                // switch.
                reportTableSubTest2[3][2].State = (EObjectState)(displayStateThroughputRL);
                reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;


                //Minimum TestResult Throughput
                switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
                {
                    case BandwidthRateUnit.Percent:
                        switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                        {
                            case ESpeed.Speed100Mbps:
                                // The minimum and maximum rows carry no verdict suffix; only the
                                // averages and the jitter and latency maxima do.
                                reportTableSubTest2[4][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Minimum"]
                                       / 1e6));

                                break;
                            case ESpeed.Speed10Mbps:
                                reportTableSubTest2[4][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Minimum"]
                                       / 0.1e6));
                                break;
                            case ESpeed.Speed1Gbps:
                                reportTableSubTest2[4][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Minimum"]/1e7));
                                break;
                            case ESpeed.Speed10Gbps:
                            case ESpeed.Speed10GbpsWan:
                                reportTableSubTest2[4][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Minimum"]/1e8));
                                break;

                        }


                        break;
                    case BandwidthRateUnit.Mbps:
                        // The rows are set again from the bandwidth table; the source is the same
                        // as in the average switch.
                        m_ResultsThroughputTableStatisticsRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        reportTableSubTest2[4][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(
                                 m_ResultsThroughputTableStatisticsRL[0]["Minimum"],
                                 7)));
                        break;
                    case BandwidthRateUnit.Gbps:
                        m_ResultsThroughputTableStatisticsRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        reportTableSubTest2[4][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit
                                 (m_ResultsThroughputTableStatisticsRL[0]["Minimum"],
                                 8)));
                        break;
                }

                reportTableSubTest2[4][2].State = (EObjectState)(displayStateThroughputRL);
                reportTableSubTest2[4].State = EObjectState.ObjectStateEditable;

                //Maximum TestResult Throughput
                switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
                {
                    case BandwidthRateUnit.Percent:
                        switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed)
                        {
                            case ESpeed.Speed100Mbps:
                                reportTableSubTest2[5][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Maximum"]
                                       /1e6));

                                break;
                            case ESpeed.Speed10Mbps:
                                reportTableSubTest2[5][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Maximum"] 
                                       /0.1e6));
                                break;
                            case ESpeed.Speed1Gbps:
                                reportTableSubTest2[5][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Maximum"] / 1e7));
                                break;
                            case ESpeed.Speed10Gbps:
                            case ESpeed.Speed10GbpsWan:
                                reportTableSubTest2[5][2] =
                                       new ReportTableRowItem(m_doubleFormatter.GetString(
                                       m_ResultsThroughputTableStatisticsRL[0]["Maximum"] / 1e8));
                                break;

                        }


                        break;
                    case BandwidthRateUnit.Mbps:
                        m_ResultsThroughputTableStatisticsRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        reportTableSubTest2[5][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(
                                 m_ResultsThroughputTableStatisticsRL[0]["Maximum"],
                                 7)));
                        break;
                    case BandwidthRateUnit.Gbps:
                        m_ResultsThroughputTableStatisticsRL =
                        m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                        reportTableSubTest2[5][2] =
                                 new ReportTableRowItem(m_doubleFormatter.GetString(
                                 SuiConversion.ConvertBitpsToBandwidthRateUnit(
                                 m_ResultsThroughputTableStatisticsRL[0]["Maximum"],
                                 8)));
                        break;
                }
                reportTableSubTest2[5][2].State = (EObjectState)(displayStateThroughputRL);
                reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;

                // One display state, taken from the remote jitter table, is used for all four
                // remote jitter cells.
                DisplayState displayStateJitterRL =
                    m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsJitterTable.DisplayState;

                //Jitter Average

                if (m_ResultsJitterTableStatisticsRL[0]["Average"] < 0.015)
                {
                    // Below 0.015 only the Text of the cell already at this position is changed to
                    // the short-value text. Otherwise a new item holds the formatted value
                    // followed by ':'.
                    reportTableSubTest2[7][2].Text =
                           less15microSeconds;
                }
                else
                {
                    reportTableSubTest2[7][2] =
                                  new ReportTableRowItem(m_doubleFormatter.GetString(
                                 (m_ResultsJitterTableStatisticsRL[0]["Average"]))+":");
                }
                
                reportTableSubTest2[7][2].State = (EObjectState)(displayStateJitterRL);
                reportTableSubTest2[7].State = EObjectState.ObjectStateEditable;

                //Jitter Minimum
                if (m_ResultsJitterTableStatisticsRL[0]["Minimum"] < 0.015)
                {
                    reportTableSubTest2[8][2].Text =
                           less15microSeconds;
                }
                else
                {
                    reportTableSubTest2[8][2] =
                                  new ReportTableRowItem(m_doubleFormatter.GetString(
                                 (m_ResultsJitterTableStatisticsRL[0]["Minimum"]))+":");
                }
                reportTableSubTest2[8][2].State = (EObjectState)(displayStateJitterRL);
                reportTableSubTest2[8].State = EObjectState.ObjectStateEditable;

                //JItter Maximum
                if (m_ResultsJitterTableStatisticsRL[0]["Maximum"] < 0.015)
                {
                    // Maximum jitter is the only remote jitter value that carries the verdict
                    // suffix; in the numeric branch the ':' comes after the suffix.
                    reportTableSubTest2[9][2].Text =
                           less15microSeconds +
                           appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].MaxJitterVerdict.Value,
                            m_etherSamKpisPageModelRL[selectedStreamNumber].MaxJitterVerdict.DisplayState);

                }
                else
                {
                    reportTableSubTest2[9][2] =
                                  new ReportTableRowItem(m_doubleFormatter.GetString(
                                 (m_ResultsJitterTableStatisticsRL[0]["Maximum"]))+
                                 appendVerdict(m_etherSamKpisPageModelRL[selectedStreamNumber].MaxJitterVerdict.Value,
                                 m_etherSamKpisPageModelRL[selectedStreamNumber].MaxJitterVerdict.DisplayState)+":");

                }





                reportTableSubTest2[9][2].State = (EObjectState)(displayStateJitterRL);
                reportTableSubTest2[9].State = EObjectState.ObjectStateEditable;

                //Jitter Estimate
                if (m_ResultsJitterTableStatisticsRL[0]["Estimate"] < 0.015)
                {
                    // The estimate follows the same threshold rule as the other remote jitter
                    // cells.
                    reportTableSubTest2[10][2].Text =
                           less15microSeconds;

                }
                else
                {
                    reportTableSubTest2[10][2] =
                                  new ReportTableRowItem(m_doubleFormatter.GetString(
                                 (m_ResultsJitterTableStatisticsRL[0]["Estimate"]))+":");

                }
                reportTableSubTest2[10][2].State = (EObjectState)(displayStateJitterRL);
                reportTableSubTest2[10].State = EObjectState.ObjectStateEditable;

                //Empty Row
                reportTableSubTest2[12][2] =
                               new ReportTableRowItem(" ");
                // Latency rows 12 to 14 have no remote-to-local values. Column 2 gets blank
                // unapplicable cells and the rows are marked unapplicable here, but the local code
                // below sets these rows back to editable.
                reportTableSubTest2[12][2].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest2[12].State = EObjectState.ObjectStateUnapplicable;

                //Empty Row
                reportTableSubTest2[13][2] =
                               new ReportTableRowItem(" ");
                reportTableSubTest2[13][2].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest2[13].State = EObjectState.ObjectStateUnapplicable;

                //Empty Row
                reportTableSubTest2[14][2] =
                               new ReportTableRowItem(" ");
                reportTableSubTest2[14][2].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest2[14].State = EObjectState.ObjectStateUnapplicable;




            }

            else
            {
                // In a single test the direction header cells are only marked unapplicable and no
                // remote cells are written.
                reportTableSubTest2[1][0].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest2[1][1].State = EObjectState.ObjectStateUnapplicable;

            }

            // The throughput group title sits in row 2 without indentation; the statistic labels
            // below it are indented.
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Throughput");
            reportTableSubTest2[2][0]=
                new ReportTableRowItem(title);
            reportTableSubTest2[2][0].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[2].State = EObjectState.ObjectStateEditable;


            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Average");
            reportTableSubTest2[3][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[3][0].State = EObjectState.ObjectStateEditable;

            // This display state comes from the percent table and is replaced by the bandwidth
            // table's state in the Mbps and Gbps cases.
            DisplayState displayStateThroughputLR =
             m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputTable.DisplayState;

            


            //Service TestResult Throughput Average LR

      switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                case BandwidthRateUnit.Percent:
                    // The default ESpeed is replaced by the if/else below in both branches.
                    ESpeed speedService = new ESpeed();
                    if (m_IsDualTestSetup)
                    {
                        speedService = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speedService = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    switch (speedService)
                    {
                        case ESpeed.Speed100Mbps:
                            // For example, an average of 20,000,000 bit/s at 100 Mbps divided by
                            // 1e6 gives 20, plus any average throughput verdict suffix.
                            reportTableSubTest2[3][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Average"]
                                   / 1e6)+
                                   appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                                   m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                      
                            break;

                        case ESpeed.Speed10Mbps:
                      
                            reportTableSubTest2[3][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Average"] 
                                   / 0.1e6)+
                                   appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                                   m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest2[3][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Average"] 
                                   / 1e7)+
                                   appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                                   m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest2[3][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Average"] 
                                   / 1e8)+
                                    appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                                   m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                            break;

                    }


                    break;
                // Mbps and Gbps switch the rows and display state to the bandwidth table before
                // converting with 7 or 8.
                case BandwidthRateUnit.Mbps:
                    m_ResultsThroughputTableStatisticsLR = 
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    displayStateThroughputLR = 
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.DisplayState;
                    reportTableSubTest2[3][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(
                             SuiConversion.ConvertBitpsToBandwidthRateUnit(
                             m_ResultsThroughputTableStatisticsLR[0]["Average"],
                             7))+
                             appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                             m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                    break;
                case BandwidthRateUnit.Gbps:
                    m_ResultsThroughputTableStatisticsLR = 
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    displayStateThroughputLR =
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.DisplayState;
                    reportTableSubTest2[3][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(
                             SuiConversion.ConvertBitpsToBandwidthRateUnit(m_ResultsThroughputTableStatisticsLR[0]["Average"],
                             8))+
                             appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.Value,
                             m_etherSamKpisPageModelLR[selectedStreamNumber].AverageThroughputVerdict.DisplayState));
                    break;
            }

            // The minimum and maximum rows below reuse this same display state.
            reportTableSubTest2[3][1].State = (EObjectState)(displayStateThroughputLR);
            reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;




            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Minimum");
            reportTableSubTest2[4][0]=
                new ReportTableRowItem(BLANK_SPACE + title+ COLON_SEPRATOR);
            reportTableSubTest2[4][0].State = EObjectState.ObjectStateEditable;
            //Minimum LR Throughput
      switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                // The minimum uses the same percent base rule: remote speed in a dual test, local
                // speed otherwise.
                case BandwidthRateUnit.Percent:
                    ESpeed speed;
                    if (m_IsDualTestSetup)
                    {
                        speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    switch (speed)
                    {
                        case ESpeed.Speed100Mbps:
                            // The minimum is shown without a verdict suffix.
                            reportTableSubTest2[4][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Minimum"] / 1e6));
                            break;

                        case ESpeed.Speed10Mbps:

                            reportTableSubTest2[4][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Minimum"] / 0.1e6));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest2[4][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Minimum"] / 1e7));
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest2[4][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Minimum"] / 1e8));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    m_ResultsThroughputTableStatisticsLR =
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    reportTableSubTest2[4][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(
                             SuiConversion.ConvertBitpsToBandwidthRateUnit(
                             m_ResultsThroughputTableStatisticsLR[0]["Minimum"],
                             7)));
                    break;
                case BandwidthRateUnit.Gbps:
                    m_ResultsThroughputTableStatisticsLR =
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    reportTableSubTest2[4][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(m_ResultsThroughputTableStatisticsLR[0]["Minimum"],
                             8)));
                    break;
            }




            reportTableSubTest2[4][1].State = (EObjectState)(displayStateThroughputLR);
            reportTableSubTest2[4].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Maximum");
            reportTableSubTest2[5][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[5][0].State = EObjectState.ObjectStateEditable;
            
            //Maximum LR Throughput
      switch (((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentRateUnit)
            {
                // The maximum uses the same speed choice and divisors as the minimum, again
                // without a verdict suffix.
                case BandwidthRateUnit.Percent:
                    ESpeed speed;
                    if (m_IsDualTestSetup)
                    {
                        speed = m_scenarioUIElementsProvider.CurrentRemoteSpeed;
                    }
                    else
                    {
                        speed = ((IScenarioUIElementsProvider)m_scenarioUIElementsProvider).CurrentSpeed;
                    }
                    switch (speed)
                    {
                        case ESpeed.Speed100Mbps:
                            reportTableSubTest2[5][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Maximum"] / 1e6));
                            break;

                        case ESpeed.Speed10Mbps:

                            reportTableSubTest2[5][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Maximum"] / 0.1e6));
                            break;
                        case ESpeed.Speed1Gbps:
                            reportTableSubTest2[5][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Maximum"] / 1e7));
                            break;
                        case ESpeed.Speed10Gbps:
                        case ESpeed.Speed10GbpsWan:
                            reportTableSubTest2[5][1] =
                                   new ReportTableRowItem(m_doubleFormatter.GetString(
                                   m_ResultsThroughputTableStatisticsLR[0]["Maximum"] / 1e8));
                            break;

                    }


                    break;
                case BandwidthRateUnit.Mbps:
                    m_ResultsThroughputTableStatisticsLR =
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    reportTableSubTest2[5][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(
                             SuiConversion.ConvertBitpsToBandwidthRateUnit(
                             m_ResultsThroughputTableStatisticsLR[0]["Maximum"],
                             7)));
                    break;
                case BandwidthRateUnit.Gbps:
                    m_ResultsThroughputTableStatisticsLR =
                    m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                    reportTableSubTest2[5][1] =
                             new ReportTableRowItem(m_doubleFormatter.GetString(
                             SuiConversion.ConvertBitpsToBandwidthRateUnit(
                             m_ResultsThroughputTableStatisticsLR[0]["Maximum"],
                             8)));
                    break;
            }
            // The cell state comes from the display state chosen in the average switch.
            reportTableSubTest2[5][1].State = (EObjectState)(displayStateThroughputLR);
            reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;

            //Jitter
            DisplayState displayStateJitterLR =
                m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsJitterTable.DisplayState;

            // The jitter group title in row 6 is unindented and editable.
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Jitter");
            reportTableSubTest2[6][0]=
                new ReportTableRowItem(title);
            reportTableSubTest2[6][0].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[6].State = EObjectState.ObjectStateEditable;

            //Jitter Average LR
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Average");
            reportTableSubTest2[7][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[7][0].State = EObjectState.ObjectStateEditable;

            // Below 0.015 only the cell text is replaced with the short-value text; otherwise a
            // new item holds the formatted value, with no trailing ':' in this column.
            if (m_ResultsJitterTableStatisticsLR[0]["Average"] < 0.015)
            {
                reportTableSubTest2[7][1].Text = less15microSeconds;
            }
            else
            {
                reportTableSubTest2[7][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             (m_ResultsJitterTableStatisticsLR[0]["Average"])));
            }
            reportTableSubTest2[7][1].State = (EObjectState)(displayStateJitterLR);
            reportTableSubTest2[7].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Minimum");
            reportTableSubTest2[8][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[8][0].State = EObjectState.ObjectStateEditable;
            // The minimum follows the same threshold rule with no verdict suffix.
            if (m_ResultsJitterTableStatisticsLR[0]["Minimum"] < 0.015)
            {
                reportTableSubTest2[8][1].Text = (less15microSeconds);
            }
            else
            {
                reportTableSubTest2[8][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             (m_ResultsJitterTableStatisticsLR[0]["Minimum"])));
            }
            reportTableSubTest2[8][1].State = (EObjectState)(displayStateJitterLR);
            reportTableSubTest2[8].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Maximum");
            reportTableSubTest2[9][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[9][0].State = EObjectState.ObjectStateEditable;

            //JItter Maximum LR
            if (m_ResultsJitterTableStatisticsLR[0]["Maximum"] < 0.015)
            {
                // The maximum appends the max jitter verdict suffix in both branches.
                reportTableSubTest2[9][1].Text =
                       (less15microSeconds +
                       appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].MaxJitterVerdict.Value,
                        m_etherSamKpisPageModelLR[selectedStreamNumber].MaxJitterVerdict.DisplayState));


            }
            else
            {
                reportTableSubTest2[9][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             m_ResultsJitterTableStatisticsLR[0]["Maximum"]) +
                             appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].MaxJitterVerdict.Value,
                             m_etherSamKpisPageModelLR[selectedStreamNumber].MaxJitterVerdict.DisplayState));

            }
            reportTableSubTest2[9][1].State = (EObjectState)(displayStateJitterLR);
            reportTableSubTest2[9].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Estimate");
            reportTableSubTest2[10][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[10][0].State = EObjectState.ObjectStateEditable;

                //Jitter Estimate
                if (m_ResultsJitterTableStatisticsLR[0]["Estimate"] < 0.015)
                {
                    // The estimate follows the threshold rule with no suffix.
                    reportTableSubTest2[10][1].Text = less15microSeconds;
                }
                else
                {
                    reportTableSubTest2[10][1] =
                       new ReportTableRowItem(m_doubleFormatter.GetString(
                      (m_ResultsJitterTableStatisticsLR[0]["Estimate"])));
                }
                reportTableSubTest2[10][1].State = (EObjectState)(displayStateJitterLR);
                reportTableSubTest2[10].State = EObjectState.ObjectStateEditable;

            //Latency
            DisplayState displayStateLatencyLR =
                m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsLatencyTable.DisplayState;
            
            // The latency group title in row 11 is filled for both modes; latency values are
            // written only to column 1.
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Latency");
            reportTableSubTest2[11][0]=
                new ReportTableRowItem(title);
            reportTableSubTest2[11][0].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[11].State = EObjectState.ObjectStateEditable;

            //Latency Average
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Average");
            reportTableSubTest2[12][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[12][0].State = EObjectState.ObjectStateEditable;

            // Latency cells use three cases: zero or negative shows NotMeasurable, a positive
            // value below 0.015 shows the short-value text, and larger values show the formatted
            // number.
            if (m_ResultsLatencyTableStatisticsLR[0]["Average"] < 0.015)
            {
                if (m_ResultsLatencyTableStatisticsLR[0]["Average"] <= 0)
                {
                    reportTableSubTest2[12][1].Text = m_etherSamOverviewPageModel.StringLoader.NotMeasurable;
                }
                else
                {
                    reportTableSubTest2[12][1].Text = less15microSeconds;
                }
            }
            else
            {
                reportTableSubTest2[12][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             (m_ResultsLatencyTableStatisticsLR[0]["Average"])));
            }
            // This also resets row 12 to editable after the dual block marked it unapplicable.
            reportTableSubTest2[12][1].State = (EObjectState)(displayStateLatencyLR);
            reportTableSubTest2[12].State = EObjectState.ObjectStateEditable;

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Minimum");
            reportTableSubTest2[13][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[13][0].State = EObjectState.ObjectStateEditable;
            // The minimum uses the same three cases, with no verdict suffix.
            if (m_ResultsLatencyTableStatisticsLR[0]["Minimum"] < 0.015)
            {
                if (m_ResultsLatencyTableStatisticsLR[0]["Minimum"] <= 0)
                {
                    reportTableSubTest2[13][1].Text = m_etherSamOverviewPageModel.StringLoader.NotMeasurable;
                }
                else
                {
                    reportTableSubTest2[13][1].Text = less15microSeconds;
                }
            }
            else
            {
                reportTableSubTest2[13][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             (m_ResultsLatencyTableStatisticsLR[0]["Minimum"])));
            }
            reportTableSubTest2[13][1].State = (EObjectState)(displayStateLatencyLR);
            reportTableSubTest2[13].State = EObjectState.ObjectStateEditable;

            //MaximumLatency
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Maximum");
            reportTableSubTest2[14][0]=
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[14][0].State = EObjectState.ObjectStateEditable;
            // Only the maximum appends the max latency verdict suffix, and only in its positive
            // branches; NotMeasurable has no suffix.
            if (m_ResultsLatencyTableStatisticsLR[0]["Maximum"] < 0.015)
            {
                if (m_ResultsLatencyTableStatisticsLR[0]["Maximum"] <= 0)
                {
                    reportTableSubTest2[14][1].Text = m_etherSamOverviewPageModel.StringLoader.NotMeasurable;

                }
                else
                {
                    reportTableSubTest2[14][1].Text = less15microSeconds +
                              appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.Value,
                              m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.DisplayState);
                }
            }
            else
            {
                reportTableSubTest2[14][1] =
                              new ReportTableRowItem(m_doubleFormatter.GetString(
                             (m_ResultsLatencyTableStatisticsLR[0]["Maximum"])) +
                              appendVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.Value,
                              m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.DisplayState));
            }
                // The cell state comes from the local latency table's display state.
                reportTableSubTest2[14][1].State = (EObjectState)(displayStateLatencyLR);
                reportTableSubTest2[14].State = EObjectState.ObjectStateEditable;

            // The table goes into its own section, appended after any earlier service's KPI
            // section.
            reportSectionDummy.AddComponent(reportTableSubTest2);

            AddComponent(reportSectionDummy);
            
        }

        #endregion
        #region SubTest2ServiceDetailsFLOSS_OOSEQUENCE

        /// <summary>
        /// Heading row for the frame loss and out-of-sequence tables, built like the other heading
        /// helpers with the SubTest2ResultDetailsFLossOOSeq string.
        /// </summary>
        private void AddSubTest2FlossOOSeq()
        {

            ReportSection reportSectionDummy = new ReportSection(Services);

            ReportTable reportTable = new ReportTable(Services, 1, 2, false, false);

            reportTable[0][0] =
                new ReportTableRowItem(Services.Globalization.GetString(
                            Design.Presentation.LanguageEtherSam.ID,
                            "EtherSam.SubTest2ResultDetailsFLossOOSeq")
                            );

            reportTable[0][1] =
                new ReportTableRowItem();


            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportSectionDummy.AddComponent(reportTable);

            AddComponent(reportSectionDummy);
        }

        /// <summary>
        /// Builds a 10-by-3 table for one service. Row 0 is the header, row 1 the direction header
        /// and row 2 the frame loss title; row 3 is the frame loss verdict, row 4 the count and row
        /// 5 the rate. Row 6 is the out-of-sequence title, row 7 a verdict row kept unapplicable,
        /// row 8 the count and row 9 the rate. Column 1 holds local values and, in a dual test,
        /// column 2 holds remote values.
        /// </summary>
        private void AddSubTest2FlossOOSeqSection(int selectedStreamNumber)
        {
            ReportSection reportSectionDummy = new ReportSection(Services);
            ReportTable reportTableSubTest2 = new ReportTable(Services, 10, 3, false, false);
            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.Service");
            // The header uses index + 1 and the status model's service name.
            reportTableSubTest2[0][0] =
                new ReportTableRowItem( title +" "+ (selectedStreamNumber + 1));
            reportTableSubTest2[0][0].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[0][1] =
                new ReportTableRowItem(
                m_etherSamServicesStatusPageModel[selectedStreamNumber].ServiceName.Value);
            reportTableSubTest2[0][1].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[0].State = EObjectState.ObjectStateEditable;

            if (m_IsDualTestSetup)
            {
                reportTableSubTest2[1][0] = new ReportTableRowItem(".");
                reportTableSubTest2[1][0].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[1][1] = new ReportTableRowItem(Services.Globalization.GetString(
                                Design.Presentation.LanguageEtherSam.ID,
                                "EtherSam.LocaltoRemote"));
                reportTableSubTest2[1][1].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[1][2] = new ReportTableRowItem(Services.Globalization.GetString(
                                Design.Presentation.LanguageEtherSam.ID,
                                "EtherSam.RemotetoLocal"));
                // Frame loss and out-of-sequence cells in column 2 each take the display state of
                // their own remote element.
                DisplayState displayStateFlossRL =
                    m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.DisplayState;
                DisplayState displayStateOutOfSequenceRL =
                    m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.DisplayState;


                


                 // Counts come from CountInDouble. The frame loss rate is turned into text with
                 // ToString, while the out-of-sequence rate is passed to the row item as it is.
                 reportTableSubTest2[4][2] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.CountInDouble);
                reportTableSubTest2[4][2].State = (EObjectState)(displayStateFlossRL);
                reportTableSubTest2[4].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[5][2] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.Rate.ToString());
                reportTableSubTest2[5][2].State = (EObjectState)(displayStateFlossRL);
                reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[8][2] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.CountInDouble);
                reportTableSubTest2[8][2].State = (EObjectState)(displayStateOutOfSequenceRL);
                reportTableSubTest2[8].State = EObjectState.ObjectStateEditable;

                reportTableSubTest2[9][2] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.Rate);
                reportTableSubTest2[9][2].State = (EObjectState)(displayStateOutOfSequenceRL);
                reportTableSubTest2[9].State = EObjectState.ObjectStateEditable;



            }

            else
            {
                // In a single test the direction header cells are only marked unapplicable.
                reportTableSubTest2[1][0].State = EObjectState.ObjectStateUnapplicable;
                reportTableSubTest2[1][1].State = EObjectState.ObjectStateUnapplicable;

            }

           

            title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.FrameLoss");
            reportTableSubTest2[2][0] =
                new ReportTableRowItem(title);
            reportTableSubTest2[2][0].State = EObjectState.ObjectStateEditable;
            reportTableSubTest2[2].State = EObjectState.ObjectStateEditable;

            #region Common_Verdict
            //Verdict
            Boolean flagBase = ((IValueModelElement<bool>)(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLossVerdict)).Value;
                    // The pass or fail text comes from the local frame loss verdict.
                    string resultBase = SetResult(flagBase);

                    title = Services.Globalization.GetString(
                     Design.Presentation.LanguageEtherSam.ID,
                     "EtherSam.PassFailVerdict");
            reportTableSubTest2[3][0] =
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
                    reportTableSubTest2[3][0].State = EObjectState.ObjectStateEditable;
                    reportTableSubTest2[3][1] = new ReportTableRowItem(resultBase);
                    // The verdict cell state follows the frame loss verdict element's display
                    // state.
                    reportTableSubTest2[3][1].State = (EObjectState)(((IModelElement)m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLossVerdict).DisplayState);
                   
                   
                    reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;

                    // Row 7 repeats the frame loss verdict but is marked unapplicable at cell and
                    // row level; its column 0 label is replaced further down, and the row stays
                    // unapplicable.
                    flagBase = ((IValueModelElement<bool>)(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLossVerdict)).Value;
                    resultBase = SetResult(flagBase);

                    reportTableSubTest2[7][0] = new ReportTableRowItem(BLANK_SPACE + title);
                    reportTableSubTest2[7][0].State = EObjectState.ObjectStateUnapplicable;
                    reportTableSubTest2[7][1] = new ReportTableRowItem(resultBase);
                    reportTableSubTest2[7][1].State = EObjectState.ObjectStateUnapplicable;
                    reportTableSubTest2[7].State = EObjectState.ObjectStateUnapplicable;

                    if (m_IsDualTestSetup)
                    {
                        title = Services.Globalization.GetString(
                                 Design.Presentation.LanguageEtherSam.ID,
                                 "EtherSam.PassFailVerdict");
                        // The remote verdict is read from the remote model for the same service
                        // index.
                        flagBase = ((IValueModelElement<bool>)(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLossVerdict)).Value;
                        resultBase = SetResult(flagBase);

                         // Cell [3][2] first receives the verdict title and is then replaced by
                         // the remote verdict text, so the cell ends up showing pass or fail text
                         // with the remote verdict's display state.
                         reportTableSubTest2[3][2] =
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
                            reportTableSubTest2[3][2].State = EObjectState.ObjectStateEditable;

                            reportTableSubTest2[3][2] = new ReportTableRowItem(resultBase);
                            reportTableSubTest2[3][2].State = (EObjectState)(((IModelElement)(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLossVerdict)).DisplayState);
                            reportTableSubTest2[3].State = EObjectState.ObjectStateEditable;

                        flagBase = ((IValueModelElement<bool>)(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLossVerdict)).Value;
                        resultBase = SetResult(flagBase);

                            // Row 7 column 2 likewise ends up holding the remote verdict text, and
                            // the cell and the row stay unapplicable.
                            reportTableSubTest2[7][2] = new ReportTableRowItem(BLANK_SPACE + title);
                            reportTableSubTest2[7][2].State = EObjectState.ObjectStateUnapplicable;
                            reportTableSubTest2[7][2] = new ReportTableRowItem(resultBase);
                            reportTableSubTest2[7][2].State = EObjectState.ObjectStateUnapplicable;
                            reportTableSubTest2[7].State = EObjectState.ObjectStateUnapplicable;


                    }

            #endregion

            // Local display states for the frame loss and out-of-sequence cells in column 1.
            DisplayState displayStateFloss =
                    m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.DisplayState;
                DisplayState displayStateOutOfSequence =
                    m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.DisplayState;

                // The count label is indented and ends with a colon.
                title = Services.Globalization.GetString(
                    Design.Presentation.LanguageEtherSam.ID,
                    "EtherSam.Count");

            //Service FrameLoss Count 
                reportTableSubTest2[4][0] =
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[4][0].State = EObjectState.ObjectStateEditable;

                // The local frame loss count comes from CountInDouble.
                reportTableSubTest2[4][1] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.CountInDouble);
                reportTableSubTest2[4][1].State = (EObjectState)(displayStateFloss);
                reportTableSubTest2[4].State = EObjectState.ObjectStateEditable;
                
                title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.FrameRate");
                //Service FrameLoss Framerate
                reportTableSubTest2[5][0] =
                new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
            reportTableSubTest2[5][0].State = EObjectState.ObjectStateEditable;
            
                // The local frame loss rate is turned into text with ToString.
                reportTableSubTest2[5][1] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.Rate.ToString());
                reportTableSubTest2[5][1].State = (EObjectState)(displayStateFloss);
                reportTableSubTest2[5].State = EObjectState.ObjectStateEditable;
           
                title = Services.Globalization.GetString(
                    Design.Presentation.LanguageEtherSam.ID,
                    "EtherSam.OutOfSequence");
                // The out-of-sequence title in row 6 is unindented and editable.
                reportTableSubTest2[6][0] =
                    new ReportTableRowItem(title);
                reportTableSubTest2[6][0].State = EObjectState.ObjectStateEditable;
                reportTableSubTest2[6].State = EObjectState.ObjectStateEditable;

                //Verdict
                title = Services.Globalization.GetString(
                     Design.Presentation.LanguageEtherSam.ID,
                     "EtherSam.PassFailVerdict");
                // Replaces the row 7 label set earlier with the verdict title and a colon, without
                // indentation; the cell and row remain unapplicable.
                reportTableSubTest2[7][0] =
                new ReportTableRowItem(title + COLON_SEPRATOR);
            reportTableSubTest2[7][0].State = EObjectState.ObjectStateUnapplicable;
            reportTableSubTest2[7].State = EObjectState.ObjectStateUnapplicable;

            title = Services.Globalization.GetString(
                    Design.Presentation.LanguageEtherSam.ID,
                    "EtherSam.Count");

            //Service OOSeq Count 
            reportTableSubTest2[8][0] =
            new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
        reportTableSubTest2[8][0].State = EObjectState.ObjectStateEditable;

            // The local out-of-sequence count comes from CountInDouble.
            reportTableSubTest2[8][1] =
                new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.CountInDouble);
                reportTableSubTest2[8][1].State = (EObjectState)(displayStateOutOfSequence);
                reportTableSubTest2[8].State = EObjectState.ObjectStateEditable;
               
                title = Services.Globalization.GetString(
                        Design.Presentation.LanguageEtherSam.ID,
                        "EtherSam.FrameRate");
        //Service OOSeq Framerate
        reportTableSubTest2[9][0] =
        new ReportTableRowItem(BLANK_SPACE + title + COLON_SEPRATOR);
    reportTableSubTest2[9][0].State = EObjectState.ObjectStateEditable;

                // The local out-of-sequence rate is passed to the row item as it is.
                reportTableSubTest2[9][1] =
                    new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.Rate);
                reportTableSubTest2[9][1].State = (EObjectState)(displayStateOutOfSequence);
                reportTableSubTest2[9].State = EObjectState.ObjectStateEditable;

            // The table is appended in its own section after any earlier service's table.
            reportSectionDummy.AddComponent(reportTableSubTest2);

            AddComponent(reportSectionDummy);
       
        }
        #endregion
        #region ResultEvalutionHelpers
        

        /// <summary>
        /// Returns the suffix text for a verdict. It is empty unless m_showVerdicts is true and the
        /// display state is ReadOnly or Editable; in that case a failed verdict gives the fail text
        /// and a pass gives empty. Other display states, including any not listed in the switch,
        /// give empty.
        /// </summary>
        string EvaluateResult(bool verdict, DisplayState displayState)
        {
            string string2Show = String.Empty;
            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.ReadOnly:
                    case DisplayState.Editable:
                        // A passing verdict adds nothing, so only failures are marked next to
                        // values.
                        string2Show = (verdict == true) ? String.Empty : failVerdict;
             break;
                    case DisplayState.Unapplicable:
                    case DisplayState.Unsupported:
                    case DisplayState.Pending:
                        string2Show = String.Empty;
                        break;
                }

            }
            return string2Show;
        }

        /// <summary>
        /// Puts '/' in front of a non-empty EvaluateResult, so a failed, displayed value X becomes
        /// X followed by '/' and the fail text; passes, hidden verdicts and non-displayable states
        /// add nothing.
        /// </summary>
        string appendVerdict(bool verdict, DisplayState displayState)
        {
            string string2Show = String.Empty;
            string result = EvaluateResult(verdict,displayState);
            if (result.Length > 0)
            {
                string2Show = "/" + result;
            }
            
            return string2Show;

        }
        #endregion
    }

}
