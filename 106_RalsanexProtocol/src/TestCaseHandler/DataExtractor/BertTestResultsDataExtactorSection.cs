/*
 * Fills the test summary with BERT results taken from six page models. The constructor runs every
 * step: it looks up each page model under index 1 and calls Update on each so their values are
 * current. It then sets the shared rate unit from the instrument's bit threshold unit. Finally it
 * writes report nodes in a fixed order: time, global verdict, BERT verdict, bit error rows, SDT
 * verdict and SDT times. Every value goes through the TestSummaryHelper singleton, first mapped by
 * GetValidValueFromMDF to a value allowed for its node name, then stored with SetTestSummaryNode.
 */
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    public class BertTestResultsDataExtactorSection : TestResultsDataExtractorSection
    {
        #region Private data members

        /// <summary>
        /// Page models are fetched and updated once in the constructor; all report values come from
        /// this snapshot.
        /// </summary>
        private readonly TestStatisticsPageModel m_testStatisticsPageModel;
        private readonly ExpertModePageModel m_expertModePageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        private readonly PatternPageModel m_patternPageModel;
        private readonly SdtStatisticsPageModel m_sdtStatisticsPageModel;
        private readonly TrafficStreamPageModel m_trafficStreamPageModel;
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Each lookup uses the page model type plus index 1, and the result is cast directly. A
        /// provider returning another type throws InvalidCastException, and a null result fails at
        /// the Update calls below.
        /// </summary>
        public BertTestResultsDataExtactorSection(IScenarioUIElementsProvider scenarioUIElementsProvider,
                                                  IPageModelProvider provider,
                                                  ICommonServicesProvider servicesProvider)
       : base(provider, servicesProvider)
        {
            PageModelID id = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel) PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(SdtStatisticsPageModel), 1);
            m_sdtStatisticsPageModel = (SdtStatisticsPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel)PageModelProvider.GetPageModel(id);

            id = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(id);
            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            // update the pagemodel to load configuration
            m_expertModeBertPageModel.Update();
            // Updates run before any report section so every section reads refreshed values.
            m_sdtStatisticsPageModel.Update();
            m_testStatisticsPageModel.Update();
            m_expertModePageModel.Update();
            m_patternPageModel.Update();
            m_trafficStreamPageModel.Update();
            // This must run before AddReportSectionGlobalVerdict, which reads CurrentRateUnit from
            // the scenario UI provider.
            LoadRateUnit();

            // The order of these calls is the order in which nodes are written into the summary.
            AddReportSectionTime();
            AddReportSectionGlobalVerdict();
            AddReportSectionVerdict();
            AddReportSectionBitError();
            AddReportSectionSDTVerdict();
            AddReportSectionServiceDisruptionTimes();
        }
        #endregion

        #region base class overrides for Bert Functions

        /// <summary>
        /// Writes the start time as given, then converts the running timer string to seconds with
        /// the base class helper for the duration node.
        /// </summary>
        protected virtual void AddReportSectionTime()
        {
            TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
            string seconds = GetSecondsForDateString(m_testStatisticsPageModel.RunningTimer.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("durationSeconds", seconds);
        }

        /// <summary>
        /// Reads the threshold unit for "Bit" from the pattern threshold injection interface. That
        /// interface must already have been fetched by the page model's interface loader, or this
        /// chain hits null. Bps maps to Mbps and Percent to Percent. Any other unit leaves
        /// CurrentRateUnit as it was.
        /// </summary>
        private void LoadRateUnit()
        {
            if (m_expertModeBertPageModel != null)
            {
                Ralsanex.Protocol.Instrument.Interop.EThresholdUnit currentDisplayedThresholdUnit =
                m_expertModeBertPageModel.InterfaceLoader.PatternThresholdInjectionInstance.
                GetThresholdUnit("Bit");
                switch (currentDisplayedThresholdUnit)
                {
                    case Ralsanex.Protocol.Instrument.Interop.EThresholdUnit.ThresholdUnitBps:
                        m_scenarioUIElementsProvider.CurrentRateUnit = SuiConversion.BandwidthRateUnit.Mbps;
                        break;
                    case Ralsanex.Protocol.Instrument.Interop.EThresholdUnit.ThresholdUnitPercent:
                        m_scenarioUIElementsProvider.CurrentRateUnit = SuiConversion.BandwidthRateUnit.Percent;
                        break;
                    default:
                        // No value
                        break;
                }
            }
        }

        /// <summary>
        /// Writes six SDT nodes: longest, shortest, last, average, total and count, each with the
        /// third argument true.
        /// </summary>
        private void AddReportSectionServiceDisruptionTimes()
        {
            createReportSectionLongestServiceDisruption();
            createReportSectionShortestServiceDisruption();
            createReportSectionLastServiceDisruption();
            createReportSectionAverageServiceDisruption();
            createReportSectionTotalServiceDisruption();
            createReportSectionServiceDisruptionCount();
        }

        /// <summary>
        /// With expert mode on, the pattern page's bit error verdict is converted by GetResult.
        /// With it off, the localized expert mode "Disabled" text is used instead, so the node
        /// always gets a value.
        /// </summary>
        protected virtual void AddReportSectionVerdict()
        {
            string BitErrorVerdict;

            if (m_expertModePageModel.ExpertModeStatusTyped.Value == true)
            {
                BitErrorVerdict = TestSummaryHelper.GetInstance().GetValidValueFromMDF("berPassFailVerdict", GetResult(m_patternPageModel.BitErrorVerdict.Value));
            }
            else
            {
                BitErrorVerdict = TestSummaryHelper.GetInstance().GetValidValueFromMDF("berPassFailVerdict", GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
            }

            TestSummaryHelper.GetInstance().SetTestSummaryNode("berPassFailVerdict", BitErrorVerdict); 
        }

        /// <summary>
        /// The test status node comes straight from the test condition. The pass/fail node follows
        /// the same expert-mode rule as the BERT verdict, but uses the expert mode page's own
        /// verdict.
        /// </summary>
        private void AddReportSectionGlobalVerdict()
        {
            string ServiceDisruption = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_testStatisticsPageModel.TestCondition.Value);                        
            TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", ServiceDisruption);

            string passFailVerdict;
            if (m_expertModePageModel.ExpertModeStatusTyped.Value == true)
            {
                passFailVerdict = TestSummaryHelper.GetInstance().GetValidValueFromMDF("passFailVerdict", GetResult(m_expertModePageModel.ExpertModeVerdictTyped.Value));
            }
            else
            {
                passFailVerdict = TestSummaryHelper.GetInstance().GetValidValueFromMDF("passFailVerdict", GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict.Disabled"));
            }
            TestSummaryHelper.GetInstance().SetTestSummaryNode("passFailVerdict", passFailVerdict);

            m_trafficStreamPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);

        }


        /// <summary>
        /// Builds three result rows, for total bit errors, mismatch 0 and mismatch 1, each with
        /// type, count and rate. The first row fills the existing group with the flag true. Each
        /// later row starts with CloneGroup on "portResultType" and then writes its nodes with the
        /// flags false, true. Keep this clone-then-fill order when adding a row.
        /// </summary>
        protected virtual void AddReportSectionBitError()
        {
            // display maximum bit error count
            string maximalBitErrorCount;
            Int64Formatter int64Formatter = new Int64Formatter();


            // The count string is parsed to Int64 and capped for the report: a count of 1500000 is
            // written as "999999", while a count of 42 keeps its original string.
            if (int64Formatter.GetValue(m_patternPageModel.BitError.Count) > 999999)
            {
                maximalBitErrorCount = "999999";
            }
            else
            {
                maximalBitErrorCount = m_patternPageModel.BitError.Count;
            }

            string portResultType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("portResultType", GetString(LanguageSdt.ID, "Sdt.SdtBertCountTotal"));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultType", portResultType, true);
            //Sdt.SdtBertCountTotal
            string portResultCount = GetValidNumericValue(maximalBitErrorCount);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultCount", portResultCount, true);          

            // Counts and rates pass through the base class GetValidNumericValue before being
            // stored.
            string sdtBertRateTotal = GetValidNumericValue(m_patternPageModel.BitError.Rate);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultRate", sdtBertRateTotal, true);
            //Mismatch0 
            TestSummaryHelper.GetInstance().CloneGroup("portResultType", false, true);

            // The mismatch 0 row reuses the portResultType local, now with the localized mismatch
            // label.
            portResultType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("portResultType", GetString(LanguageSdt.ID, "Sdt.SdtBertCountMismatch"));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultType", portResultType, false, true);

            portResultCount = GetValidNumericValue(m_patternPageModel.Mismatch0.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultCount", portResultCount, false, true);

            string sdtBertRateMismatch0 = GetValidNumericValue(m_patternPageModel.Mismatch0.Rate);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultRate", sdtBertRateMismatch0, false, true);
            //Mismatch1 
            TestSummaryHelper.GetInstance().CloneGroup("portResultType", false, true);

            // The mismatch 1 row repeats the same pattern with its own label and the Mismatch1
            // count and rate.
            portResultType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("portResultType", GetString(LanguageSdt.ID, "Sdt.SdtBertCountMismatch1"));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultType", portResultType, false, true);

            portResultCount = GetValidNumericValue(m_patternPageModel.Mismatch1.Count);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultCount", portResultCount, false, true);

            string sdtBertRateMismatch1 = GetValidNumericValue(m_patternPageModel.Mismatch1.Rate);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portResultRate", sdtBertRateMismatch1, false, true);
        }

        private void AddReportSectionSDTVerdict()
        {
            // SDT verdict should not be displayed, if ExpertMode state is off

            if (m_expertModePageModel.ExpertModeStatusTyped.Value == false)
            {
                // With expert mode off, the verdict node is removed rather than filled. With it
                // on, it takes the longest-time SDT verdict.
                TestSummaryHelper.GetInstance().RemoveNode("verdict");
            }
            else
            {
                string sdtVerdict = TestSummaryHelper.GetInstance().GetValidValueFromMDF("verdict", m_sdtStatisticsPageModel.LongestTimeVerdict.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("verdict", sdtVerdict, true);
            }
        }

        /// <summary>
        /// Each SDT helper below copies one SDT statistic into its node unchanged, apart from the
        /// MDF mapping.
        /// </summary>
        private void createReportSectionLongestServiceDisruption()
        {
            string SDTLongestTimeDuration = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTLongestDisruptionTimeUs", m_sdtStatisticsPageModel.SdtLongestTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTLongestDisruptionTimeUs", SDTLongestTimeDuration, true);
        }

        private void createReportSectionShortestServiceDisruption()
        {
            string SDTShortestTimeDuration = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTShortestDisruptionTimeUs", m_sdtStatisticsPageModel.SdtShortestTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTShortestDisruptionTimeUs", SDTShortestTimeDuration, true);
        }

        private void createReportSectionLastServiceDisruption()
        {
            string SDTLastTimeDuration = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTLastDisruptionTimeUs", m_sdtStatisticsPageModel.SdtLastTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTLastDisruptionTimeUs", SDTLastTimeDuration, true);
        }

        private void createReportSectionAverageServiceDisruption()
        {
            string SDTAverageTime = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTAverageDisruptionTimeUs", m_sdtStatisticsPageModel.SdtAverageTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTAverageDisruptionTimeUs", SDTAverageTime, true);
        }

        private void createReportSectionTotalServiceDisruption()
        {
            string SDTTotalTime = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTTotalDisruptionTimeUs", m_sdtStatisticsPageModel.SdtTotalTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTTotalDisruptionTimeUs", SDTTotalTime, true);
        }

        private void createReportSectionServiceDisruptionCount()
        {
            // The count string is parsed as a double, then converted to UInt64, so "3.0" becomes
            // "3". Convert.ToUInt64 rounds to the nearest even value, so 2.5 gives 2. A negative
            // value throws OverflowException, and text that is not a number throws
            // FormatException. Parsing uses the current culture.
            string SdtCountTotal = TestSummaryHelper.GetInstance().GetValidValueFromMDF("SDTCount", (System.Convert.ToUInt64(System.Convert.ToDouble(m_sdtStatisticsPageModel.SdtCount.Value))).ToString());

            TestSummaryHelper.GetInstance().SetTestSummaryNode("SDTCount", SdtCountTotal, true);
        }
        #endregion
    }
}
