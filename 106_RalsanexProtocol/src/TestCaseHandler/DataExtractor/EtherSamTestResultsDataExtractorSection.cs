/*
 * Builds the EtherSAM section of the test summary. The constructor fetches page models from the
 * provider and works out which of the ten services are enabled. It then writes time, status and
 * verdict nodes, network configuration results and services test results through the
 * TestSummaryHelper singleton. Each value is first passed through GetValidValueFromMDF, or
 * GetValidNumericValue for some numbers, and then stored with SetTestSummaryNode under a fixed
 * key. Repeated blocks are built by filling a group, calling CloneGroup and switching an isClone
 * flag to true, then calling RemoveGroup once after the loop. In a dual test setup each block is
 * written once per direction, from local-to-remote (LR) and remote-to-local (RL) page models, and
 * all of this runs inside the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// Every field below is filled once in the constructor, and the private methods only read those
    /// fields rather than fetching page models themselves. Service-indexed arrays have ten slots,
    /// indexed 0 to 9. The detail sections write the index plus one as the service ID, while the
    /// summary sections write the row's own ServiceID.
    /// </summary>
    public class EtherSamTestResultsDataExtractorSection : TestResultsDataExtractorSection
    {
        /// <summary>
        /// Source of the start time, running timer and test condition written by
        /// AddDataExtractorSectionTimeStatusVerdict.
        /// </summary>
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Decides m_showVerdicts in the constructor and supplies the global verdict, which is
        /// written as verdict text only when ExpertModeStatusTyped is true.
        /// </summary>
        private readonly ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Read only in AddNetworkConfigSummaryLR, where its CurrentRateUnit is passed to the
        /// overview model's StringLoader.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        //EtherSAM Page Model Objects
        private readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Frame loss and out-of-sequence models per service. In a single test setup only the LR
        /// array is filled and the RL array stays all null, so RL entries are read only on the
        /// dual-setup path.
        /// </summary>
        private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelLR;
        private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelRL;
        /// <summary>
        /// Only the LR profile is read, for FrameTransmission and EIREnable per service; the RL
        /// profile is fetched and updated only in a dual setup.
        /// </summary>
        private readonly ProfilePageModel m_profilePageModelLR;
        private readonly ProfilePageModel m_profilePageModelRL;
        /// <summary>
        /// Per-service KPI tables. Row 0 of each table holds Average, Minimum and Maximum columns,
        /// plus Estimate for jitter, and these are read by AddDataExtractorSectionSubTest2KPI and
        /// AddServicesDetailPerDirection.
        /// </summary>
        private readonly EtherSamKpisPageModel[] m_etherSamKpisPageModelLR;
        private readonly EtherSamKpisPageModel[] m_etherSamKpisPageModelRL;
        /// <summary>
        /// Services test summary tables, with one row per service. The RL model is assigned only in
        /// a dual setup, which is why every reader null-checks it before use.
        /// </summary>
        private EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelLR;
        private EtheSamServicesTestResultSummaryPageModel m_serviceTestResultSummaryPageModelRL;
        /// <summary>
        /// Network configuration summary tables, with one row per service. As with the services
        /// summary, the RL model is assigned only in a dual setup.
        /// </summary>
        private EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelLR;
        private EtheSamNetworkConfigTestResultSummaryPageModel m_networkConfigTestResultSummaryPageModelRL;
        /// <summary>
        /// Per-service network configuration tables, with one row per ramp step, read by
        /// updateNetworkConfigTestResultDetails.
        /// </summary>
        private EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelLR;
        private EtherSamResultsNetworkConfigurationTestPageModel[] m_etherSamResultsNetworkConfigurationTestPageModelRL;
        private EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
        /// <summary>
        /// Captured after the ramp config model is updated. Its Count bounds the per-step loop in
        /// updateNetworkConfigTestResultDetails, although that loop reads the step labels from the
        /// ramp config model's RampStepList.Line directly.
        /// </summary>
        private ReadOnlyCollection<DoubleDataPoint> rampStepList;
        /// <summary>
        /// One status model per service, always fetched at the plain index 0 to 9 whatever the
        /// setup; they supply the service names.
        /// </summary>
        private readonly EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        private EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;
        /// <summary>
        /// Read once from the overview model. It chooses the page model IDs fetched and decides
        /// whether every RL block is written.
        /// </summary>
        private bool m_IsDualTestSetup;
        /// <summary>
        /// Shared formatter for every latency, jitter, frame loss and converted throughput value
        /// written by this class.
        /// </summary>
        private readonly DoubleFormatter m_doubleFormatter = new DoubleFormatter(3, true);
        /// <summary>
        /// An entry becomes true when the LR profile has frame transmission on for that stream, and
        /// it is never reset. Every summary and detail loop skips services whose entry is false.
        /// </summary>
        private bool[] m_IsServiceEnabled = new bool[10];
        /// <summary>
        /// Filled from each service's status model ServiceName.
        /// </summary>
        string[] m_serviceNames = new string[10];
        /// <summary>
        /// Localized fail text that EvaluateResult returns for a failed, visible verdict. It is
        /// loaded in the constructor before any result section calls getVerdict.
        /// </summary>
        private string failVerdict;
        /// <summary>
        /// Per-service EIR flags from the LR profile. They decide how EIR and Overshoot ramp steps
        /// are labelled for each service.
        /// </summary>
        private bool[] m_IsEIREnabled = new bool[10];
        /// <summary>
        /// Becomes true as soon as any of the ten services has EIR enabled, even one with
        /// transmission off. It decides whether an Overshoot ramp step is labelled for a service
        /// without EIR.
        /// </summary>
        private bool m_IsEIREnabledForAnyOfTheSelectedService = false;
        /// <summary>
        /// Carries state between ramp steps, and across services, because it is a field. It is set
        /// when an EIR step of a service without EIR is written as an overshoot step, and it is
        /// cleared by the next Overshoot-labelled step, which is then skipped.
        /// </summary>
        private bool m_IsOvershootenabledForpreviousSelectedService = false;
        /// <summary>
        /// The initial value is always replaced in the constructor from the expert mode status.
        /// When false, EvaluateResult returns empty text, so no per-metric fail verdict appears.
        /// </summary>
        bool m_showVerdicts = true;
        /// <summary>
        /// Reassigned to the localized service title throughout the write methods.
        /// </summary>
        String Title;

        /// <summary>
        /// The order of steps matters. Page models are fetched and updated, then m_showVerdicts,
        /// failVerdict and the ramp list are set before any results are written, because the write
        /// methods read these fields. The enabled-service, name and EIR arrays are filled next, and
        /// only then are the network configuration and services test sections written.
        /// </summary>
        public EtherSamTestResultsDataExtractorSection(IEtherSamScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider,servicesProvider)
        {
            // Both models use instance 1. Each is updated further down, before its values are
            // first read.
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModePageModel), 1));
            //EtherSAM page model objects
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamOverviewPageModel), 1));
            // Updated here so DualTestStatusTyped can be read below. It is updated a second time
            // just before the ramp list is captured.
            m_etherSamOverviewPageModel.Update();
            m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1));
            m_etherSamOverviewStatisticsPageModel.Update();
            m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamRamConfigPageModel), 1));
            // Chooses the page model IDs below. Example for service index 3: in a dual setup the
            // LR models use ID 13 and the RL models use ID 3; without a dual setup the LR slot
            // uses ID 3 and no RL model is fetched.
            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            // All per-service arrays get ten slots in both setups. Slots that are not fetched stay
            // null.
            m_etherSamServicesTestFLossOOSeqPageModelLR = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamServicesTestFLossOOSeqPageModelRL = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamKpisPageModelLR = new EtherSamKpisPageModel[10];
            m_etherSamKpisPageModelRL = new EtherSamKpisPageModel[10];
            m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            m_etherSamResultsNetworkConfigurationTestPageModelLR = new EtherSamResultsNetworkConfigurationTestPageModel[10];
            m_etherSamResultsNetworkConfigurationTestPageModelRL = new EtherSamResultsNetworkConfigurationTestPageModel[10];

            // In a dual setup the per-service LR models sit at IDs 10 to 19 and the RL ones at 0
            // to 9. The two summary models are swapped: LR uses instance 2 and RL uses instance 1.
            // The profiles keep LR at 1 and RL at 2.
            if (m_IsDualTestSetup)
            {
                for (int serviceNo = 0; serviceNo < 10; serviceNo++)
                {                   
                    // Each model is updated right after it is fetched, so its tables and values
                    // are refreshed before the write methods read them.
                    m_etherSamServicesTestFLossOOSeqPageModelLR[serviceNo] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 10 + serviceNo));
                    m_etherSamServicesTestFLossOOSeqPageModelLR[serviceNo].Update();
                    m_etherSamServicesTestFLossOOSeqPageModelRL[serviceNo] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), serviceNo));
                    m_etherSamServicesTestFLossOOSeqPageModelRL[serviceNo].Update();

                    m_etherSamKpisPageModelLR[serviceNo] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamKpisPageModel), 10 + serviceNo));
                    m_etherSamKpisPageModelLR[serviceNo].Update();
                    m_etherSamKpisPageModelRL[serviceNo] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamKpisPageModel), serviceNo));
                    m_etherSamKpisPageModelRL[serviceNo].Update();

                    m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo] = (EtherSamResultsNetworkConfigurationTestPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), 10 + serviceNo));
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo].Update();
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[serviceNo] = (EtherSamResultsNetworkConfigurationTestPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), serviceNo));
                    m_etherSamResultsNetworkConfigurationTestPageModelRL[serviceNo].Update();

                    // The status model stays at the plain index in both setups.
                    m_etherSamServicesStatusPageModel[serviceNo] = (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamServicesStatusPageModel), serviceNo));
                    m_etherSamServicesStatusPageModel[serviceNo].Update();
                }
                m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ProfilePageModel), 1));
                m_profilePageModelLR.Update();
                m_profilePageModelRL = (ProfilePageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ProfilePageModel), 2));
                m_profilePageModelRL.Update();
                m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 2));
                m_networkConfigTestResultSummaryPageModelLR.Update();
                m_networkConfigTestResultSummaryPageModelRL = (EtheSamNetworkConfigTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1));
                m_networkConfigTestResultSummaryPageModelRL.Update();
                m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 2));
                m_serviceTestResultSummaryPageModelLR.Update();
                m_serviceTestResultSummaryPageModelRL = (EtheSamServicesTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1));
                m_serviceTestResultSummaryPageModelRL.Update();
            }
            else
            {
                // Single setup: only the LR slots are filled, each at the plain service index, and
                // every shared model uses instance 1.
                for (int serviceNo = 0; serviceNo < 10; serviceNo++)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelLR[serviceNo] = (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), serviceNo));
                    m_etherSamServicesTestFLossOOSeqPageModelLR[serviceNo].Update();

                    m_etherSamKpisPageModelLR[serviceNo] = (EtherSamKpisPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamKpisPageModel), serviceNo));
                    m_etherSamKpisPageModelLR[serviceNo].Update();

                    m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo] = (EtherSamResultsNetworkConfigurationTestPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamResultsNetworkConfigurationTestPageModel), serviceNo));
                    m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo].Update();

                    m_etherSamServicesStatusPageModel[serviceNo] = (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamServicesStatusPageModel), serviceNo));
                    m_etherSamServicesStatusPageModel[serviceNo].Update();
                }
                m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ProfilePageModel), 1));
                m_profilePageModelLR.Update();
                m_networkConfigTestResultSummaryPageModelLR = (EtheSamNetworkConfigTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamNetworkConfigTestResultSummaryPageModel), 1));
                m_networkConfigTestResultSummaryPageModelLR.Update();
                m_serviceTestResultSummaryPageModelLR = (EtheSamServicesTestResultSummaryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtheSamServicesTestResultSummaryPageModel), 1));
                m_serviceTestResultSummaryPageModelLR.Update();
            }

            // Stored before any write method runs, because AddNetworkConfigSummaryLR reads
            // CurrentRateUnit from it.
            m_scenarioUIElementsProvider = scenarioUIElementsProvider;
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            // Verdicts are shown only when the expert mode status equals its own Max value. Any
            // lower value hides the per-metric fail text everywhere in this class.
            if (m_expertModePageModel.ExpertModeStatus.Value.Equals(m_expertModePageModel.ExpertModeStatus.Max))
            {
                m_showVerdicts = true;
            }
            else
            {
                m_showVerdicts = false;
            }
            // Loaded once; EvaluateResult reuses this text for every failed metric.
            failVerdict = GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictFail");
            // Update the Page models needed for requirements
            m_etherSamOverviewPageModel.Update();
            // Updated before RampStepList.Line is captured, so rampStepList and the labels read
            // later come from the same refreshed model.
            m_etherSamRamConfigPageModel.Update();
            // Create the RAMP list
            rampStepList = m_etherSamRamConfigPageModel.RampStepList.Line;

            // Written first, before any service data. It reads only the statistics and expert mode
            // models, not the per-service arrays.
            AddDataExtractorSectionTimeStatusVerdict();//Add Test Time, Status and Verdict from Test Summary Page

            // Fills the per-service arrays for all ten services before any section is written,
            // because every section loop reads m_IsServiceEnabled and the EIR flags. A service
            // whose FrameTransmission is false keeps its default false entry.
            for (int serviceIndex = 0; serviceIndex < 10; serviceIndex++)
            {
                if (m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)serviceIndex))
                    m_IsServiceEnabled[serviceIndex] = true;
                m_serviceNames[serviceIndex] = m_etherSamServicesStatusPageModel[serviceIndex].ServiceName.Value;
                // EIR state is recorded even for services with transmission off, so the
                // any-service EIR flag can be set by a service that is never written.
                m_IsEIREnabled[serviceIndex] = m_profilePageModelLR.EIREnable.GetValue((ETrafficStreamIdentifier)serviceIndex);
                if (m_IsEIREnabled[serviceIndex])
                    m_IsEIREnabledForAnyOfTheSelectedService = true;
            }
            // The network configuration summary and the per-step details are written only when
            // that test is part of the run.
            if (m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value)
            {
                updateNetworkConfigTestResultSummary(m_IsDualTestSetup);
                updateNetworkConfigTestResultDetails(m_IsDualTestSetup);
            }
            if (m_etherSamOverviewPageModel.ServicesTestStatus.Value)
            {
                // The services test section is written when the services test ran and either the
                // network configuration test was not part of the run or it completed. Example:
                // both tests enabled but NetworkConfigurationTestCompletionStatus false, so no
                // services rows are written.
                if (!m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value || m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value)
                {
                    updateServiceTestResultSummary(m_IsDualTestSetup);
                    // Passed by reference to every service, so only the first enabled service
                    // writes its ID node with isClone false; every later one writes with true.
                    bool isClone = false;
                    for (int serviceIndex = 0; serviceIndex < 10; serviceIndex++)
                    {
                        if (m_IsServiceEnabled[serviceIndex])
                            AddDataExtractorSectionSubTest2KPI(serviceIndex, ref isClone);
                    }
                    // Each AddDataExtractorSectionSubTest2KPI call ends with CloneGroup, so after
                    // the loop there is one more clone than services written. RemoveGroup is
                    // called once, and only when at least one service was written.
                    if (isClone)
                    {
                        TestSummaryHelper.GetInstance().RemoveGroup("servicesTestDetailsServiceID", true);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the start time, the duration in seconds, the overall test status and the global
        /// verdict. The running timer text is turned into seconds by GetSecondsForDateString, and
        /// each node carries the display state of the model value it came from.
        /// </summary>
        private void AddDataExtractorSectionTimeStatusVerdict()
        {
            TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
            string strValue = GetSecondsForDateString(m_testStatisticsPageModel.RunningTimer.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("durationSeconds", strValue, false, (EObjectState)(m_testStatisticsPageModel.RunningTimer.DisplayState));
            //etherSAMTestStatus
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("etherSAMTestStatus", m_testStatisticsPageModel.TestCondition.Value);
            // The status node takes the display state of TestCondition, so a hidden or pending
            // condition is reflected in the summary.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("etherSAMTestStatus", strValue, false, (EObjectState)(m_testStatisticsPageModel.TestCondition.DisplayState));
            //etherSAMGlobalVerdict
            String verdict = m_expertModePageModel.ExpertModeStatusTyped.Value ? GetResult(m_expertModePageModel.ExpertModeVerdictTyped.Value) : GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled");
            // The verdict is the expert mode verdict text when expert mode is on, otherwise the
            // localized Disabled text. It is uppercased before the lookup, so GetValidValueFromMDF
            // sees only the upper-case form.
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("etherSAMGlobalVerdict", verdict.ToUpper());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("etherSAMGlobalVerdict", strValue, false, (EObjectState)(m_expertModePageModel.ExpertModeStatusTyped.DisplayState));
        }

        /// <summary>
        /// Writes one summary block per enabled service: the service ID and max latency with its
        /// verdict, then the per-direction block for LR and, in a dual setup, for RL. Rows are
        /// matched to services by position, so row i belongs to service index i.
        /// </summary>
        private void updateNetworkConfigTestResultSummary(bool isDts)
        {
            // Empty collections are the defaults, so a null model gives zero rows and the loop
            // below writes nothing.
            ReadOnlyCollection<ServiceResultTableElement> rowLR = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            ReadOnlyCollection<ServiceResultTableElement> rowRL = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            if (m_networkConfigTestResultSummaryPageModelLR != null)
            {
                rowLR = m_networkConfigTestResultSummaryPageModelLR.NetworkConfigTestResultTable.Rows;
            }
            // RL rows are read only in a dual setup; otherwise rowRL stays empty and is never
            // indexed.
            if (isDts)
            {
                if (m_networkConfigTestResultSummaryPageModelRL != null)
                {
                    rowRL = m_networkConfigTestResultSummaryPageModelRL.NetworkConfigTestResultTable.Rows;
                }
            }

            // Any exception inside the loop ends the writing of this section and is not passed on,
            // so the constructor goes on to the next section.
            try
            {
                string strValue = string.Empty;
                bool isClone = false;
                // The LR row count bounds the loop, and the same index is used for
                // m_IsServiceEnabled, so the table is expected to have no more rows than the ten
                // service slots.
                for (int serviceIndex = 0; serviceIndex < rowLR.Count; serviceIndex++)
                {
                    if (m_IsServiceEnabled[serviceIndex])
                    {
                        ServiceResultTableElement m_row = rowLR[serviceIndex];
                        double maxLatencyResultRow = m_row.MaxLatencyResult.Value;
                        Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");
                        // Add the service ID.
                        strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryServiceID", m_row.ServiceID.ToString());
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryServiceID", strValue, false, isClone);
                        // Add the MaxLatencyResult and vrdict
                        if (m_row.MaxLatencyResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.MaxLatencyResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
                        {
                            // Reached only when the latency display state is neither Unapplicable
                            // nor Unsupported. The value is formatted once, and that text goes to
                            // whichever key the threshold below selects.
                            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxRoundtripLatencyMs", m_doubleFormatter.GetString(m_row.MaxLatencyResult.Value));
                            // Values below 0.015 go to the StatusMs key. For example, 0.012 is
                            // stored under netConfigSummaryMaxRoundtripLatencyStatusMs and 0.020
                            // under netConfigSummaryMaxRoundtripLatencyMs.
                            if (maxLatencyResultRow < 0.015)
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxRoundtripLatencyStatusMs", strValue, false, isClone);
                            else
                                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxRoundtripLatencyMs", strValue, false, isClone);

                            // getVerdict yields empty text for a pass or a hidden verdict, and the
                            // upper-case fail text otherwise.
                            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxRoundtripLatencyVerdict", getVerdict(m_row.MaxLatencyResult.Verdict, m_row.MaxLatencyResult.VerdictDisplayValue));
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxRoundtripLatencyVerdict", strValue, false, isClone);
                        }

                        // Add the row LR data.
                        AddNetworkConfigSummaryLR(m_row, isClone);

                        // Add the row RL data.
                        if (isDts)
                        {
                            // The RL row is taken at the same index as the LR row, so the RL table
                            // must have a row at every index the LR loop reaches.
                            m_row = rowRL[serviceIndex];
                            AddNetworkConfigSummaryRL(m_row, isClone);
                        }

                        // Clone the group name
                        TestSummaryHelper.GetInstance().CloneGroup("netConfigSummaryServiceID", false, true);
                        // From here on later services write their ID node with isClone true. Every
                        // service ends with a clone, which leaves one extra clone for the
                        // RemoveGroup below.
                        isClone = true;
                    }
                }
                if (isClone)
                {
                    TestSummaryHelper.GetInstance().RemoveGroup("netConfigSummaryServiceID", true);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes the remote-to-local direction block for one summary row. The block starts with
        /// its own CloneGroup, and every node is written with isClone true. Jitter, frame loss and
        /// throughput are skipped when their display state is Unapplicable or Unsupported, but the
        /// service verdict is always written. Unlike the LR version, it never removes the direction
        /// group.
        /// </summary>
        private void AddNetworkConfigSummaryRL(ServiceResultTableElement m_row, bool isClone)
        {
            double maxJitterResultRow = m_row.MaxJitterResult.Value;
            double maxLatencyResultRow = m_row.MaxLatencyResult.Value;
            Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");

            TestSummaryHelper.GetInstance().CloneGroup("netConfigSummaryDirection", false, true);
            // The direction label is fixed English text passed through the lookup, not a localized
            // string.
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryDirection", "Remote to local");
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryDirection", strValue, false, true);


            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryPerDirectionServiceID", m_row.ServiceID.ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryPerDirectionServiceID", strValue, false, true);

            if (m_row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxJitterValueMs", m_doubleFormatter.GetString(m_row.MaxJitterResult.Value).ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxJitterValueMs", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxJitterVerdict", getVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxJitterVerdict", strValue, false, true);
            }

            if (m_row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryFrameLossValuePercent", m_doubleFormatter.GetString(m_row.FrameLossResult.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryFrameLossValuePercent", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryFrameLossVerdict", getVerdict(m_row.FrameLossResult.Verdict, m_row.FrameLossResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryFrameLossVerdict", strValue, false, true);
            }

            if (m_row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                // Throughput is converted to Mbps before formatting, whatever the current rate
                // unit.
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxThroughputValueMbps", GetThroughputValueForUnit(m_row.ThroughputResult.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxThroughputValueMbps", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxThroughputVerdict", getVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxThroughputVerdict", strValue, false, true);
            }

            // The service verdict goes through SetResult(bool), so it is always pass or fail text,
            // uppercased. It is not hidden by m_showVerdicts or by any display state.
            var result = m_row.ServiceVerdict.Verdict;
            var verdict = SetResult(result);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryServiceVerdict", verdict.ToUpper());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryServiceVerdict", strValue, false, true);
        }

        /// <summary>
        /// Same fields as the RL block, with the local-to-remote label; it runs first for each
        /// service. When isClone is false, which means the first enabled service, the direction
        /// group is removed after being filled.
        /// </summary>
        private void AddNetworkConfigSummaryLR(ServiceResultTableElement m_row, bool isClone)
        {
            double maxJitterResultRow = m_row.MaxJitterResult.Value;
            double maxLatencyResultRow = m_row.MaxLatencyResult.Value;
            // Looks up the bandwidth unit item for the current rate unit through the overview
            // model's StringLoader.
            m_etherSamOverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            TestSummaryHelper.GetInstance().CloneGroup("netConfigSummaryDirection", false, true);
            Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryDirection", "Local to remote");
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryDirection", strValue, false, true);

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryPerDirectionServiceID", m_row.ServiceID.ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryPerDirectionServiceID", strValue, false, true);

            if (m_row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxJitterValueMs", m_doubleFormatter.GetString(m_row.MaxJitterResult.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxJitterValueMs", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxJitterVerdict", getVerdict(m_row.MaxJitterResult.Verdict, m_row.MaxJitterResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxJitterVerdict", strValue, false, true);
            }

            if (m_row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryFrameLossValuePercent", m_doubleFormatter.GetString(m_row.FrameLossResult.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryFrameLossValuePercent", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryFrameLossVerdict", getVerdict(m_row.FrameLossResult.Verdict, m_row.FrameLossResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryFrameLossVerdict", strValue, false, true);
            }

            if (m_row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && m_row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxThroughputValueMbps", GetThroughputValueForUnit(m_row.ThroughputResult.Value));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxThroughputValueMbps", strValue, false, true);

                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryMaxThroughputVerdict", getVerdict(m_row.ThroughputResult.Verdict, m_row.ThroughputResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryMaxThroughputVerdict", strValue, false, true);
            }

            var result = m_row.ServiceVerdict.Verdict;
            var verdict = SetResult(result);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigSummaryServiceVerdict", verdict.ToUpper());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigSummaryServiceVerdict", strValue, false, true);
            if (!isClone)
                TestSummaryHelper.GetInstance().RemoveGroup("netConfigSummaryDirection", false);
        }

        /// <summary>
        /// Convert the data from bps to the appropriate Bandwidth Unit and format it accordingly
        /// </summary>
        /// <param name="throughPut">Throughput in bps (1000's exponent)</param>
        /// <returns>sting of the Throughput for the unit</returns>
        private string GetThroughputValueForUnit(double throughPut)
        {
            string strValue = string.Empty;
            // The unit is fixed to Mbps, and the converted number is formatted with the shared
            // m_doubleFormatter.
            strValue = m_doubleFormatter.GetString(SuiConversion.ConvertBitpsToBandwidthRateUnit(throughPut, (int)SuiConversion.BandwidthRateUnit.Mbps));
            return strValue;
        }

        /// <summary>
        /// Maps true to the localized pass text and false to the fail text by delegating to the
        /// ResultStatus overload.
        /// </summary>
        private string SetResult(bool result)
        {
            string verdictMessage;
            if (result == true)
            {
                verdictMessage = SetResult(ResultStatus.PASS);
            }
            else
            {
                verdictMessage = SetResult(ResultStatus.FAIL);
            }
            return verdictMessage;
        }

        /// <summary>
        /// Returns the localized text for PASS, FAIL or NONE. Any other status falls through to the
        /// default and returns an empty string.
        /// </summary>
        private string SetResult(ResultStatus result)
        {
            string strResult = string.Empty;
            switch (result)
            {
                case ResultStatus.PASS:
                    strResult = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictPass");
                    return strResult;
                case ResultStatus.FAIL:
                    strResult = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictFail");
                    return strResult;
                case ResultStatus.NONE:
                    strResult = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.CrossingIndication.CrossingIndicationNone");
                    return strResult;
                default:
                    return strResult;
            }
        }

        /// <summary>
        /// Services test counterpart of updateNetworkConfigTestResultSummary, with the same
        /// row-per-service matching and group cloning. Here latency, throughput, jitter and frame
        /// loss are written without a display-state check; instead, each value's display state is
        /// passed to SetTestSummaryNode.
        /// </summary>
        private void updateServiceTestResultSummary(bool isDts)
        {
            ReadOnlyCollection<ServiceResultTableElement> rowLR = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            ReadOnlyCollection<ServiceResultTableElement> rowRL = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            if (m_serviceTestResultSummaryPageModelLR != null)
            {
                rowLR = m_serviceTestResultSummaryPageModelLR.ServicesTestResultTable.Rows;
            }
            if (isDts)
            {
                if (m_serviceTestResultSummaryPageModelRL != null)
                {
                    rowRL = m_serviceTestResultSummaryPageModelRL.ServicesTestResultTable.Rows;
                }
            }
            // Declared outside the try so the RemoveGroup check below sees how far the loop got.
            bool isClone = false;
            try
            {
                for (int serviceIndex = 0; serviceIndex < rowLR.Count; serviceIndex++)
                {
                    if (m_IsServiceEnabled[serviceIndex])
                    {
                        ServiceResultTableElement m_row = rowLR[serviceIndex];
                        Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");
                        // Add the service ID.
                        String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryServiceID", m_row.ServiceID.ToString());
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryServiceID", strValue, false, isClone);
                        // Add the service RTD data.
                        strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxRoundtripLatencyMs", m_doubleFormatter.GetString(m_row.MaxLatencyResult.Value));
                        // Same 0.015 threshold as the network configuration summary. A max latency
                        // of 0.010 goes under servicesTestSummaryMaxRoundtripLatencyStatusMs, and
                        // 0.5 goes under servicesTestSummaryMaxRoundtripLatencyMs.
                        if (m_row.MaxLatencyResult.Value < 0.015)
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxRoundtripLatencyStatusMs", strValue, false, isClone, (EObjectState)(m_row.MaxLatencyResult.ValueDisplayValue));
                        else
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxRoundtripLatencyMs", strValue, false, isClone, (EObjectState)(m_row.MaxLatencyResult.ValueDisplayValue));
                        // The verdict node carries the latency value's display state, not the
                        // verdict's own display state.
                        strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxRoundtripLatencyVerdict", getVerdict(m_row.MaxLatencyResult.Verdict, m_row.MaxLatencyResult.VerdictDisplayValue));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxRoundtripLatencyVerdict", strValue, false, isClone, (EObjectState)(m_row.MaxLatencyResult.ValueDisplayValue));
                        // Add the row LR data.
                        AddSubTest2SummarySectionLR(m_row, Title, isClone);
                        // Add the row RL data.
                        if (isDts)
                        {
                            // The RL row is read at the LR index, so both summary tables must line
                            // up row for row.
                            m_row = rowRL[serviceIndex];
                            AddSubTest2SummarySectionRL(m_row, Title, isClone);
                        }
                        // Clone the group name
                        TestSummaryHelper.GetInstance().CloneGroup("servicesTestSummaryServiceID", false, true);
                        // As in the network configuration summary, each service ends with a clone,
                        // and one RemoveGroup follows the loop.
                        isClone = true;
                    }
                }
                if (isClone)
                {
                    TestSummaryHelper.GetInstance().RemoveGroup("servicesTestSummaryServiceID", true);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes the remote-to-local block of the services summary. It covers throughput in Mbps,
        /// jitter and frame loss, each value followed by its verdict and each carrying the value's
        /// display state, and it ends with the service's pass or fail verdict. It never removes the
        /// direction group, whatever isClone is.
        /// </summary>
        private void AddSubTest2SummarySectionRL(ServiceResultTableElement subTest2row, string title, bool isClone)
        {
            double maxJitterResultRow = subTest2row.MaxJitterResult.Value;
            double maxLatencyResultRow = subTest2row.MaxLatencyResult.Value;
            TestSummaryHelper.GetInstance().CloneGroup("servicesTestSummaryDirection", false, true);
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryDirection", "Remote to local");
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryDirection", strValue, false, true);


            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryPerDirectionServiceID", subTest2row.ServiceID.ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryPerDirectionServiceID", strValue, false, true);

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryAverageThroughputValueMbps", GetThroughputValueForUnit((subTest2row.ThroughputResult.Value)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryAverageThroughputValueMbps", strValue, false, true, (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryAverageThroughputVerdict", getVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryAverageThroughputVerdict", strValue, false, true, (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxJitterValueMs", m_doubleFormatter.GetString(subTest2row.MaxJitterResult.Value).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxJitterValueMs", strValue, false, true, (EObjectState)(subTest2row.MaxJitterResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxJitterVerdict", getVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxJitterVerdict", strValue, false, true, (EObjectState)(subTest2row.MaxJitterResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryFrameLossValuePercent", m_doubleFormatter.GetString(subTest2row.FrameLossResult.Value).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryFrameLossValuePercent", strValue, false, true, (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryFrameLossVerdict", getVerdict(subTest2row.FrameLossResult.Verdict, subTest2row.FrameLossResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryFrameLossVerdict", strValue, false, true, (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue));

            var result = subTest2row.ServiceVerdict.Verdict;
            var verdict = SetResult(result);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryServiceVerdict", verdict.ToUpper());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryServiceVerdict", strValue, false, true);
        }

        /// <summary>
        /// Runs before the RL block for the same row. On the first enabled service, where isClone
        /// is false, the direction group is removed after the block is written.
        /// </summary>
        private void AddSubTest2SummarySectionLR(ServiceResultTableElement subTest2row, string title, bool isClone)
        {
            double maxJitterResultRow = subTest2row.MaxJitterResult.Value;
            double maxLatencyResultRow = subTest2row.MaxLatencyResult.Value;
            TestSummaryHelper.GetInstance().CloneGroup("servicesTestSummaryDirection", false, true);
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryDirection", "Local to remote");
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryDirection", strValue, false, true);


            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryPerDirectionServiceID", subTest2row.ServiceID.ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryPerDirectionServiceID", strValue, false, true);

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryAverageThroughputValueMbps", GetThroughputValueForUnit((subTest2row.ThroughputResult.Value)));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryAverageThroughputValueMbps", strValue, false, true, (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryAverageThroughputVerdict", getVerdict(subTest2row.ThroughputResult.Verdict, subTest2row.ThroughputResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryAverageThroughputVerdict", strValue, false, true, (EObjectState)(subTest2row.ThroughputResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxJitterValueMs", m_doubleFormatter.GetString(subTest2row.MaxJitterResult.Value).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxJitterValueMs", strValue, false, true, (EObjectState)(subTest2row.MaxJitterResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryMaxJitterVerdict", getVerdict(subTest2row.MaxJitterResult.Verdict, subTest2row.MaxJitterResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryMaxJitterVerdict", strValue, false, true, (EObjectState)(subTest2row.MaxJitterResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryFrameLossValuePercent", m_doubleFormatter.GetString(subTest2row.FrameLossResult.Value).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryFrameLossValuePercent", strValue, false, true, (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryFrameLossVerdict", getVerdict(subTest2row.FrameLossResult.Verdict, subTest2row.FrameLossResult.VerdictDisplayValue));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryFrameLossVerdict", strValue, false, true, (EObjectState)(subTest2row.FrameLossResult.ValueDisplayValue));

            var result = subTest2row.ServiceVerdict.Verdict;
            var verdict = SetResult(result);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestSummaryServiceVerdict", verdict.ToUpper());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestSummaryServiceVerdict", strValue, false, true);
            if (!isClone)
                TestSummaryHelper.GetInstance().RemoveGroup("servicesTestSummaryDirection");
        }

        /// <summary>
        /// Writes one detail block per enabled service and per ramp step. Each step takes the LR
        /// row at that step index and labels it from the ramp step label. Latency is written at the
        /// outer level, and throughput, jitter and frame loss are written per direction. One
        /// isClone flag spans all services and steps, so only the very first written step uses
        /// false.
        /// </summary>
        private void updateNetworkConfigTestResultDetails(bool isDts)
        {
            // Both start empty. When a service's model slot is null, the rows kept are those of
            // the previous service, or none.
            ReadOnlyCollection<NetworkConfigurationResultTableElement> rowLR = new ReadOnlyCollection<NetworkConfigurationResultTableElement>(new List<NetworkConfigurationResultTableElement>());
            ReadOnlyCollection<NetworkConfigurationResultTableElement> rowRL = new ReadOnlyCollection<NetworkConfigurationResultTableElement>(new List<NetworkConfigurationResultTableElement>());
            // stepType and step live outside both loops. Most label branches set them, but one
            // Overshoot case leaves stepType at the previous step's value.
            String serviceID;
            String step = string.Empty, stepType = string.Empty;
            bool isClone = false;
            for (int serviceNo = 0; serviceNo < 10; serviceNo++)
            {
                if (m_IsServiceEnabled[serviceNo])
                {
                    if (m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo] != null)
                    {
                        rowLR = m_etherSamResultsNetworkConfigurationTestPageModelLR[serviceNo].NetworkConfigTestResultTable.Rows;
                    }
                    if (isDts)
                    {
                        if (m_etherSamResultsNetworkConfigurationTestPageModelRL[serviceNo] != null)
                        {
                            rowRL = m_etherSamResultsNetworkConfigurationTestPageModelRL[serviceNo].NetworkConfigTestResultTable.Rows;
                        }
                    }
                    // Steps run from 0 to Count minus 2, so the last ramp entry is not written.
                    // Example: a ramp list of 5 entries gives steps 0 to 3. The LR table, and in a
                    // dual setup the RL table, must have a row at each of those indexes.
                    for (int stepNo = 0; stepNo < rampStepList.Count - 1; stepNo++)
                    {
                        Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");
                        // The service ID is the 1-based index: index 0 becomes "1".
                        serviceID = (serviceNo + 1).ToString();

                        NetworkConfigurationResultTableElement subTest1row = rowLR[stepNo];
                        // The step index text comes from the row. It is kept for Pre-CIR steps and
                        // blanked by each branch that assigns a named step type.
                        step = subTest1row.step.ToString();
                        // Labels are compared with the ramp config's StringLoader texts in the
                        // order CIR, EIR, Overshoot. Any other label is treated as a Pre-CIR step.
                        if (m_etherSamRamConfigPageModel.RampStepList.Line[stepNo].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.CIR)
                        {
                            stepType = "CIR step";
                            step = string.Empty;
                        }
                        else if (m_etherSamRamConfigPageModel.RampStepList.Line[stepNo].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.EIR)
                        {
                            // For a service with EIR on, an EIR-labelled step is written as an EIR
                            // step. Without EIR, the same step is written as an overshoot step and
                            // the flag is raised, so the next Overshoot-labelled step is skipped.
                            if (m_IsEIREnabled[serviceNo])
                            {
                                stepType = "EIR step";
                                step = string.Empty;
                            }
                            else
                            {
                                stepType = "Overshoot step";
                                step = string.Empty;
                                m_IsOvershootenabledForpreviousSelectedService = true;
                            }
                        }
                        else if (m_etherSamRamConfigPageModel.RampStepList.Line[stepNo].Label.ToString() == m_etherSamRamConfigPageModel.StringLoader.Overshoot)
                        {
                            // Example: labels CIR, EIR, Overshoot for a service with EIR off. The
                            // EIR step is written as an overshoot step; then this branch clears
                            // the flag, and continue skips the Overshoot step, writing no nodes
                            // and making no clone.
                            if (m_IsOvershootenabledForpreviousSelectedService)
                            {
                                m_IsOvershootenabledForpreviousSelectedService = false;
                                stepType = string.Empty;
                                step = string.Empty;
                                continue;
                            }
                            else if (m_IsEIREnabled[serviceNo] || !m_IsEIREnabledForAnyOfTheSelectedService)
                            {
                                // An overshoot step is labelled when this service has EIR, or when
                                // no service has EIR. If another service has EIR but this one does
                                // not, neither field changes here, so stepType keeps the previous
                                // step's value and step keeps the row's index text.
                                stepType = "Overshoot step";
                                step = string.Empty;
                            }
                            
                        }
                        else stepType = "Pre-CIR step";
                        // Service ID, step type and step index are written at the outer level,
                        // with isClone false only for the very first step written across all
                        // services.
                        String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsServiceID", serviceID);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsServiceID", strValue, false, isClone);
                        strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsStep", stepType);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsStep", strValue, false, isClone);
                        strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsPreCirStepIndex", step);
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsPreCirStepIndex", strValue, false, isClone);
                        // Do the outer loop only Max Latency
                        if (subTest1row.MaxLatencyResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && subTest1row.MaxLatencyResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
                        {
                            // Latency is written once per step, from the LR row only, and only
                            // when its display state is neither Unapplicable nor Unsupported.
                            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsRoundtripLatencyValueMs", m_doubleFormatter.GetString(subTest1row.MaxLatencyResult.Value).ToString());
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsRoundtripLatencyValueMs", strValue, false, isClone, (EObjectState)(subTest1row.MaxLatencyResult.ValueDisplayValue));
                            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsRoundtripLatencyVerdict", getVerdict(subTest1row.MaxLatencyResult.Verdict, subTest1row.MaxLatencyResult.VerdictDisplayValue));
                            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsRoundtripLatencyVerdict", strValue, false, isClone, (EObjectState)(subTest1row.MaxLatencyResult.ValueDisplayValue));
                        }

                        // The LR block gets the caller's isClone. The RL block, in a dual setup,
                        // always gets true, so it never removes the direction group.
                        string strDirection = "Local to remote";
                        AddDataExtractorSectionNetworkConfigDetails(subTest1row, serviceID, strDirection, step, stepType, isClone);
                        if (isDts)
                        {
                            subTest1row = rowRL[stepNo];
                            strDirection = "Remote to local";
                            AddDataExtractorSectionNetworkConfigDetails(subTest1row, serviceID, strDirection, step, stepType, true);
                        }
                        // Clone the group name
                        TestSummaryHelper.GetInstance().CloneGroup("netConfigDetailsServiceID", false, true);
                        // Every written step ends with a clone of the service ID group, so the
                        // RemoveGroup after both loops runs once, and only when something was
                        // written.
                        isClone = true;
                    }
                }
            }
            if (isClone)
            {
                TestSummaryHelper.GetInstance().RemoveGroup("netConfigDetailsServiceID", true);
            }
        }

        /// <summary>
        /// Writes one direction block for a ramp step. It clones the direction group, writes the
        /// direction, service ID, step type and step index, then throughput, jitter and frame loss,
        /// each with its verdict. Any metric whose display state is Unapplicable or Unsupported is
        /// skipped. With isClone false, the direction group is removed at the end.
        /// </summary>
        private void AddDataExtractorSectionNetworkConfigDetails(NetworkConfigurationResultTableElement subTest1row, string serviceID, string direction, string step, string stepType, bool isClone)
        {
            TestSummaryHelper.GetInstance().CloneGroup("netConfigDetailsDirection", false, true);
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsDirection", direction);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsDirection", strValue, false, true);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsPerDirectionServiceID", serviceID);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsPerDirectionServiceID", strValue, false, true);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsPerDirectionStep", stepType);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsPerDirectionStep", strValue, false, true);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsPerDirectionPreCirStepIndex", step);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsPerDirectionPreCirStepIndex", strValue, false, true);
            // Do the inner loop 
            // Throughput
            if (subTest1row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && subTest1row.ThroughputResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {

                // Throughput is converted to Mbps and formatted by GetThroughputValueForUnit
                // before the lookup.
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsAverageThroughputValueMbps", GetThroughputValueForUnit((subTest1row.ThroughputResult.Value)));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsAverageThroughputValueMbps", strValue, false, true);
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailspAverageThroughputValueVerdict", getVerdict(subTest1row.ThroughputResult.Verdict, subTest1row.ThroughputResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailspAverageThroughputValueVerdict", strValue, false, true);
            }
            // Jitter
            if (subTest1row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && subTest1row.MaxJitterResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsMaxJitterValueMs", m_doubleFormatter.GetString(subTest1row.MaxJitterResult.Value).ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsMaxJitterValueMs", strValue, false, true);
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsMaxJitterVerdict", getVerdict(subTest1row.MaxJitterResult.Verdict, subTest1row.MaxJitterResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsMaxJitterVerdict", strValue, false, true);
            }
            // Frame loss 
            if (subTest1row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnapplicable && subTest1row.FrameLossResult.ValueDisplayValue != (DisplayState)EObjectState.ObjectStateUnsupported)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsFrameLossValuePercent", m_doubleFormatter.GetString(subTest1row.FrameLossResult.Value).ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsFrameLossValuePercent", strValue, false, true);
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("netConfigDetailsFrameLossVerdict", getVerdict(subTest1row.FrameLossResult.Verdict, subTest1row.FrameLossResult.VerdictDisplayValue));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("netConfigDetailsFrameLossVerdict", strValue, false, true);
            }
            // Only the first block written, from the LR side with the first step's isClone false,
            // reaches this removal.
            if (!isClone)
                TestSummaryHelper.GetInstance().RemoveGroup("netConfigDetailsDirection");
        }

        /// <summary>
        /// Writes the services test detail block for one enabled service. It covers the service ID,
        /// the round-trip latency average, minimum and maximum from row 0 of the LR latency table,
        /// and the max latency verdict, then a direction block for LR and, in a dual setup, for RL.
        /// isClone is passed by reference, so the caller's flag becomes true after the first
        /// service.
        /// </summary>
        private void AddDataExtractorSectionSubTest2KPI(int selectedStreamNumber, ref bool isClone)
        {
            string direction = string.Empty;
            string serviceID = string.Empty;
            ReadOnlyCollection<TableRowDoubleModelelement> throughputRow = m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
            ReadOnlyCollection<TableRowDoubleModelelement> jitterRow = m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsJitterTable.Rows;
            ReadOnlyCollection<TableRowDoubleModelelement> latencyRow = m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsLatencyTable.Rows;
            // Latency is taken from the LR KPI model only. All four latency nodes, including the
            // verdict, carry this table's display state.
            DisplayState latencyRow_DisplayState = m_etherSamKpisPageModelLR[selectedStreamNumber].ResultsLatencyTable.DisplayState;
            Title = GetString(LanguageEtherSam.ID, "EtherSam.Service");
            // Example: selectedStreamNumber 0 gives service ID "1".
            serviceID = Convert.ToString(selectedStreamNumber + 1);
            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsServiceID", serviceID);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsServiceID", strValue, false, isClone);
            // Row 0 is indexed directly, so each KPI table must hold at least one row.
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsAverageRoundtripLatencyMs", m_doubleFormatter.GetString(latencyRow[0]["Average"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsAverageRoundtripLatencyMs", strValue, false, isClone, (EObjectState)(latencyRow_DisplayState));
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMinRoundtripLatencyMs", m_doubleFormatter.GetString(latencyRow[0]["Minimum"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMinRoundtripLatencyMs", strValue, false, isClone, (EObjectState)(latencyRow_DisplayState));
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMaxRoundtripLatencyMs", m_doubleFormatter.GetString(latencyRow[0]["Maximum"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMaxRoundtripLatencyMs", strValue, false, isClone, (EObjectState)(latencyRow_DisplayState));
            // The verdict comes from the KPI model's MaxLatencyVerdict, not from the latency table
            // row.
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMaxRoundtripLatencyVerdict", getVerdict(m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.Value, m_etherSamKpisPageModelLR[selectedStreamNumber].MaxLatencyVerdict.DisplayState));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMaxRoundtripLatencyVerdict", strValue, false, isClone, (EObjectState)(latencyRow_DisplayState));

            direction = "Local to remote";
            // The LR block gets isRemoteToLocal false and the caller's isClone; the RL block
            // always gets true for both.
            AddServicesDetailPerDirection(throughputRow, jitterRow, direction, serviceID, selectedStreamNumber, false, isClone);
            if (m_IsDualTestSetup)
            {
                ReadOnlyCollection<TableRowDoubleModelelement> throughputRowRL = m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsThroughputBandwidthTable.Rows;
                ReadOnlyCollection<TableRowDoubleModelelement> jitterRowRL = m_etherSamKpisPageModelRL[selectedStreamNumber].ResultsJitterTable.Rows;
                direction = "Remote to local";
                AddServicesDetailPerDirection(throughputRowRL, jitterRowRL, direction, serviceID, selectedStreamNumber, true, true);
            }
            // Clone the group name
            TestSummaryHelper.GetInstance().CloneGroup("servicesTestDetailsServiceID", false, true);
            // Setting the shared flag here is what makes every later service write its ID node
            // with isClone true.
            isClone = true;
        }

        /// <summary>
        /// Writes one direction's throughput and jitter details for a service, then its frame loss
        /// and out-of-sequence details. isRemoteToLocal selects the KPI model that supplies the
        /// display states and verdicts; the row collections from the caller supply the values.
        /// Returns the last text written, which is the estimated jitter.
        /// </summary>
        private string AddServicesDetailPerDirection(ReadOnlyCollection<TableRowDoubleModelelement> throughputRow, ReadOnlyCollection<TableRowDoubleModelelement> jitterRow, string direction, string serviceID, int streamNumber, bool isRemoteToLocal, bool isClone)
        {
            TestSummaryHelper.GetInstance().CloneGroup("servicesTestDetailsDirection", false, true);
            DisplayState throughputRow_DisplayState = DisplayState.ReadOnly;
            DisplayState jitterRow_DisplayState = DisplayState.ReadOnly;
            // Display states come from the same side's ResultsJitterTable and
            // ResultsThroughputTable, while the throughput values come from the
            // ResultsThroughputBandwidthTable rows passed in.
            if (isRemoteToLocal)
            {
                jitterRow_DisplayState = m_etherSamKpisPageModelRL[streamNumber].ResultsJitterTable.DisplayState;
                throughputRow_DisplayState = m_etherSamKpisPageModelRL[streamNumber].ResultsThroughputTable.DisplayState;
            }
            else
            {
                jitterRow_DisplayState = m_etherSamKpisPageModelLR[streamNumber].ResultsJitterTable.DisplayState;
                throughputRow_DisplayState = m_etherSamKpisPageModelLR[streamNumber].ResultsThroughputTable.DisplayState;
            }

            String strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsDirection", direction);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsDirection", strValue, false, true);
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsPerDirectionServiceID", serviceID);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsPerDirectionServiceID", strValue, false, true);
            // Throughput average, minimum and maximum are converted to Mbps and passed through
            // GetValidNumericValue rather than GetValidValueFromMDF.
            strValue = GetValidNumericValue(GetThroughputValueForUnit(throughputRow[0]["Average"]));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsAverageThroughputMbps", strValue, false, true, (EObjectState)(throughputRow_DisplayState));
            if (isRemoteToLocal)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsAverageThroughputVerdict", getVerdict(m_etherSamKpisPageModelRL[streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelRL[streamNumber].AverageThroughputVerdict.DisplayState));
            }
            else
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsAverageThroughputVerdict", getVerdict(m_etherSamKpisPageModelLR[streamNumber].AverageThroughputVerdict.Value, m_etherSamKpisPageModelLR[streamNumber].AverageThroughputVerdict.DisplayState));
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsAverageThroughputVerdict", strValue, false, true, (EObjectState)(throughputRow_DisplayState));
            strValue = GetValidNumericValue(GetThroughputValueForUnit(throughputRow[0]["Minimum"]));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMinThroughputMbps", strValue, false, true, (EObjectState)(throughputRow_DisplayState));
            strValue = GetValidNumericValue(GetThroughputValueForUnit(throughputRow[0]["Maximum"]));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMaxThroughputMbps", strValue, false, true, (EObjectState)(throughputRow_DisplayState));

            // Jitter values go through GetValidValueFromMDF like the other detail keys, and the
            // jitter table also supplies an Estimate column.
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsAverageJitterMs", m_doubleFormatter.GetString(jitterRow[0]["Average"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsAverageJitterMs", strValue, false, true, (EObjectState)(jitterRow_DisplayState));
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMinJitterMs", m_doubleFormatter.GetString(jitterRow[0]["Minimum"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMinJitterMs", strValue, false, true, (EObjectState)(jitterRow_DisplayState));
            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMaxJitterMs", m_doubleFormatter.GetString(jitterRow[0]["Maximum"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMaxJitterMs", strValue, false, true, (EObjectState)(jitterRow_DisplayState));
            if (isRemoteToLocal)
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMaxJitterVerdict", getVerdict(m_etherSamKpisPageModelRL[streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelRL[streamNumber].MaxJitterVerdict.DisplayState));
            }
            else
            {
                strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsMaxJitterVerdict", getVerdict(m_etherSamKpisPageModelLR[streamNumber].MaxJitterVerdict.Value, m_etherSamKpisPageModelLR[streamNumber].MaxJitterVerdict.DisplayState));
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsMaxJitterVerdict", strValue, false, true, (EObjectState)(jitterRow_DisplayState));

            strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsEstimateJitterMs", m_doubleFormatter.GetString(jitterRow[0]["Estimate"]).ToString());
            TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsEstimateJitterMs", strValue, false, true, (EObjectState)(jitterRow_DisplayState));
            // Frame loss and out-of-sequence nodes land in the same direction block, before the
            // group may be removed below.
            AddDataExtractorSectionSubTest2FlossOOSeq(streamNumber, isRemoteToLocal);
            // Only the LR block of the first service reaches this removal, because the RL call and
            // every later service pass isClone true.
            if (!isClone)
                TestSummaryHelper.GetInstance().RemoveGroup("servicesTestDetailsDirection");
            return strValue;
        }

        /// <summary>
        /// Writes the frame loss count and rate and the out-of-sequence count and rate for one
        /// direction, each with its own counter's display state, then the frame loss and
        /// out-of-sequence verdicts. The services summary rows are also fetched here and indexed by
        /// stream number.
        /// </summary>
        private void AddDataExtractorSectionSubTest2FlossOOSeq(int selectedStreamNumber, bool isRemoteToLocal)
        {
            ReadOnlyCollection<ServiceResultTableElement> rowLR = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            ReadOnlyCollection<ServiceResultTableElement> rowRL = new ReadOnlyCollection<ServiceResultTableElement>(new List<ServiceResultTableElement>());
            string strValue = string.Empty;
            if (m_serviceTestResultSummaryPageModelLR != null)
            {
                rowLR = m_serviceTestResultSummaryPageModelLR.ServicesTestResultTable.Rows;
            }
            if (m_IsDualTestSetup)
            {
                if (m_serviceTestResultSummaryPageModelRL != null)
                {
                    rowRL = m_serviceTestResultSummaryPageModelRL.ServicesTestResultTable.Rows;
                }
            }

            // The RL models are read only when isRemoteToLocal is true, which happens only on the
            // dual-setup call.
            if (isRemoteToLocal)
            {
                DisplayState frameLoss_displayState = m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.DisplayState;
                DisplayState outOfSequence_DisplayState = m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.DisplayState;
                // Counts and rates are passed through GetValidNumericValue rather than
                // GetValidValueFromMDF.
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.CountInDouble);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossCount", strValue, false, true, (EObjectState)(frameLoss_displayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLoss.Rate.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossRate", strValue, false, true, (EObjectState)(frameLoss_displayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.CountInDouble.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSCount", strValue, false, true, (EObjectState)(outOfSequence_DisplayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].OutOfSequence.Rate.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSRate", strValue, false, true, (EObjectState)(outOfSequence_DisplayState));
            }
            else
            {
                DisplayState frameLoss_displayState = m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.DisplayState;
                DisplayState outOfSequence_DisplayState = m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.DisplayState;
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.CountInDouble);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossCount", strValue, false, true, (EObjectState)(frameLoss_displayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLoss.Rate.ToString());
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossRate", strValue, false, true, (EObjectState)(frameLoss_displayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.CountInDouble);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSCount", strValue, false, true, (EObjectState)(outOfSequence_DisplayState));
                strValue = GetValidNumericValue(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].OutOfSequence.Rate);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSRate", strValue, false, true, (EObjectState)(outOfSequence_DisplayState));
            }

            // Callers in this class pass only enabled services, so this check is true for every
            // call made from the constructor.
            if (m_IsServiceEnabled[selectedStreamNumber])
            {
                if (isRemoteToLocal)
                {
                    // Indexing the summary row needs that table to have a row at this stream
                    // number.
                    var fLossrowRL = rowRL[selectedStreamNumber];
                    // The frame loss verdict is converted by SetResult(bool), so it is pass or
                    // fail text regardless of m_showVerdicts.
                    bool result = m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLossVerdict.Value;
                    string verdict = SetResult(result);
                    strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsFrameLossVerdict", verdict.ToUpper());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossVerdict", strValue, false, true, (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelRL[selectedStreamNumber].FrameLossVerdict.DisplayState));
                    strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsOOSVerdict", verdict.ToUpper());
                    // The out-of-sequence verdict node reuses the frame loss verdict text and is
                    // always written with the Unsupported state.
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSVerdict", strValue, false, true, EObjectState.ObjectStateUnsupported);
                }  else
                {
                    var fLossrowLR = rowLR[selectedStreamNumber];
                    bool result = m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLossVerdict.Value;
                    string verdict = SetResult(result);
                    strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsFrameLossVerdict", verdict.ToUpper());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsFrameLossVerdict", strValue, false, true, (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[selectedStreamNumber].FrameLossVerdict.DisplayState));
                    strValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("servicesTestDetailsOOSVerdict", verdict.ToUpper());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("servicesTestDetailsOOSVerdict", strValue, false, true, EObjectState.ObjectStateUnsupported);
                }
            }
        }

        /// <summary>
        /// Returns the fail text only when verdicts are shown, the display state is Editable or
        /// ReadOnly, and the verdict is false. Example: false with ReadOnly gives failVerdict,
        /// while true, a Pending state, or m_showVerdicts false gives an empty string. A state not
        /// listed in the switch keeps the empty default.
        /// </summary>
        private string EvaluateResult(bool verdict, DisplayState displayState)
        {
            string retString = string.Empty;
            if (m_showVerdicts)
            {
                switch (displayState)
                {
                    case DisplayState.Editable:
                    case DisplayState.ReadOnly:
                        retString = verdict ? string.Empty : failVerdict;
                        break;
                    case DisplayState.Pending:
                    case DisplayState.Unsupported:
                    case DisplayState.Unapplicable:
                        retString = string.Empty;
                        break;
                }
            }
            return retString;
        }

        /// <summary>
        /// Wraps EvaluateResult and uppercases the result, so the summary receives either an empty
        /// string or the upper-case fail text. A pass is never written as text on this path.
        /// </summary>
        private string getVerdict(bool verdict, DisplayState displayState)
        {
            string result = string.Empty;
            string verdictString = EvaluateResult(verdict, displayState);
            if (verdictString.Length > 0)
            {
                result = verdictString;
            }
            return result.ToUpper();
        }
    }
}
