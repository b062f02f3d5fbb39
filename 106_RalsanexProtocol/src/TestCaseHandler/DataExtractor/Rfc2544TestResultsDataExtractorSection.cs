/*
 * Reads RFC 2544 test results from page models and writes them as named nodes into the shared
 * TestSummaryHelper instance, all from inside the constructor. The constructor fetches ten page
 * models and calls Update on each. It then writes the start time, per-test durations, per-test
 * states, the global test status and per-test verdicts, in that order, and finally constructs a
 * statistics section with the same providers. Each per-test block runs only when the matching
 * status flag on the overview page model is true, so a disabled test adds no node. The field
 * m_nodeValue is reused as scratch between each value lookup and the write that follows it.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestCaseHandler.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
   /// <summary>
   /// The PageModelProvider and Services members used below are not declared in this class; they
   /// are reached through this instance after the base constructor has received the provider and
   /// services arguments.
   /// </summary>
   public sealed class Rfc2544TestResultsDataExtractorSection : TestResultsDataExtractorSection
   {
      /// <summary>
      /// Each page model is fetched once in the constructor and held readonly, so every Add method
      /// reads the same instances.
      /// </summary>
      readonly TestStatisticsPageModel m_testStatisticsPageModel;
      readonly ExpertModeRfc2544PageModel m_expertModeRfc2544PageModel;
      readonly Rfc2544BackToBackPageModel m_backToBackPageModel;
      readonly Rfc2544FrameLossPageModel m_frameLossPageModel;
      readonly Rfc2544LatencyPageModel m_latencyPageModel;
      readonly Rfc2544ThroughputPageModel m_throughputPageModel;
      readonly Rfc2544OverviewPageModel m_overviewPageModel;
      readonly ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
      readonly ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
      readonly ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel;
      /// <summary>
      /// Kept only so the statistics section created at the end of the constructor gets the same
      /// scenario provider.
      /// </summary>
      readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
      /// <summary>
      /// Scratch holder for the value about to be written; each write sequence overwrites it, so it
      /// carries no meaning between sections.
      /// </summary>
      string m_nodeValue = string.Empty;

      public Rfc2544TestResultsDataExtractorSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
      {
         // Every model is requested with the ID (type, 1). The direct cast throws
         // InvalidCastException if the provider returns another type. A null result passes the
         // cast and only fails at the Update calls below.
         var testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
         m_testStatisticsPageModel = (TestStatisticsPageModel)PageModelProvider.GetPageModel(testStatisticsPageModelID);

         var expertModeRfc2544PageModelID = new PageModelID(typeof(ExpertModeRfc2544PageModel), 1);
         m_expertModeRfc2544PageModel = (ExpertModeRfc2544PageModel)PageModelProvider.GetPageModel(expertModeRfc2544PageModelID);

         var backToBackPageModelID = new PageModelID(typeof(Rfc2544BackToBackPageModel), 1);
         m_backToBackPageModel = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(backToBackPageModelID);

         var frameLossPageModelID = new PageModelID(typeof(Rfc2544FrameLossPageModel), 1);
         m_frameLossPageModel = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(frameLossPageModelID);

         var latencyPageModelID = new PageModelID(typeof(Rfc2544LatencyPageModel), 1);
         m_latencyPageModel = (Rfc2544LatencyPageModel)PageModelProvider.GetPageModel(latencyPageModelID);

         var throughputPageModelID = new PageModelID(typeof(Rfc2544ThroughputPageModel), 1);
         m_throughputPageModel = (Rfc2544ThroughputPageModel)PageModelProvider.GetPageModel(throughputPageModelID);

         var overviewPageModelID = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
         m_overviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelID);

         var expertModeRfc2544ThroughputPageModelID = new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1);
         m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(expertModeRfc2544ThroughputPageModelID);

         var expertModeRfc2544BackToBackPageModelID = new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1);
         m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(expertModeRfc2544BackToBackPageModelID);

         var expertModeRfc2544FrameLossPageModelID = new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1);
         m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)PageModelProvider.GetPageModel(expertModeRfc2544FrameLossPageModelID);

         // Assigned before the Add calls because AddStatisticsDataExtractorSection passes this
         // field on.
         m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;

         // All Update calls finish before any Add method reads a model's values.
         m_testStatisticsPageModel.Update();
         m_expertModeRfc2544PageModel.Update();
         m_backToBackPageModel.Update();
         m_frameLossPageModel.Update();
         m_latencyPageModel.Update();
         m_throughputPageModel.Update();
         m_overviewPageModel.Update();
         m_expertModeRfc2544ThroughputPageModel.Update();
         m_expertModeRfc2544BackToBackPageModel.Update();
         m_expertModeRfc2544FrameLossPageModel.Update();

         // Nodes are written in this order, and the statistics section is built last, after every
         // node of this class is set.
         AddDataExtractorSectionRfc2544Time();
         AddDataExtractorSectionDuration();
         AddDataExtractorSectionStatus();
         AddDataExtractorSectionGlobalVerdict();
         AddDataExtractorSectionVerdict();
         AddStatisticsDataExtractorSection();
      }

      void AddDataExtractorSectionRfc2544Time()
      {
         // Written unconditionally and without a display state, unlike the per-test nodes.
         TestSummaryHelper.GetInstance().SetTestSummaryNode("startTime", m_testStatisticsPageModel.StartTimeTyped.Value);
      }

      void AddDataExtractorSectionStatus()
      {
         // The four checks are independent, so any mix of enabled tests is handled. For each
         // enabled test, TestState.Value is passed through GetValidValueFromMDF under the node
         // key, and the result is written with TestState.DisplayState cast to EObjectState. The
         // key "backtoBackStatus" keeps its spelling here and must match exactly in both calls.
         if (m_overviewPageModel.ThroughputStatusTyped.Value)
         {
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputStatus", m_throughputPageModel.TestState.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputStatus", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.TestState.DisplayState));
         }

         if (m_overviewPageModel.BackToBackStatusTyped.Value)
         {
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtoBackStatus", m_backToBackPageModel.TestState.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("backtoBackStatus", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.TestState.DisplayState));
         }

         if (m_overviewPageModel.FrameLossStatusTyped.Value)
         {
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossStatus", m_frameLossPageModel.TestState.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossStatus", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.TestState.DisplayState));
         }

         if (m_overviewPageModel.LatencyStatusTyped.Value)
         {
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyStatus", m_latencyPageModel.TestState.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyStatus", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_latencyPageModel.TestState.DisplayState));
         }
      }

      void AddDataExtractorSectionGlobalVerdict()
      {
         // The global status has no overview flag, so this node is written on every construction.
         m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("testStatus", m_testStatisticsPageModel.TestCondition.Value);
         TestSummaryHelper.GetInstance().SetTestSummaryNode("testStatus", m_nodeValue);
      }

      void AddDataExtractorSectionVerdict()
      {
         // When the dual flag is true and the remote flag is false, each of throughput,
         // back-to-back and frame loss gets two direction entries, "Local to remote" and then
         // "Remote to local". Otherwise it gets a single verdict node. For example, with dual
         // true, remote false and ThroughputVerdictTyped PASS, both direction entries receive the
         // localized pass string.
         if (m_overviewPageModel.ThroughputStatusTyped.Value)
         {
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputVerdictDirection", "Local to remote");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputVerdictDirection", m_nodeValue);

               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputDirectionVerdict", GetVerdict(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirectionVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState));

               // The second direction starts with CloneGroup on the direction key. Its two
               // SetTestSummaryNode calls then pass the extra false, true arguments that the first
               // pair does not pass. The code keeps this clone-then-write order for every dual
               // block.
               TestSummaryHelper.GetInstance().CloneGroup("throughputVerdictDirection", false, true);
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputVerdictDirection", "Remote to local");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputVerdictDirection", m_nodeValue, false, true);

               // The same ThroughputVerdictTyped value and display state as the first direction
               // are used, so both directions always show one verdict.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputDirectionVerdict", GetVerdict(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDirectionVerdict", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState));
            }
            else
            {
               // Single-direction case, also reached when the remote flag is true even if the dual
               // flag is set.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("throughputVerdict", GetVerdict(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState));
            }
         }

         if (m_overviewPageModel.BackToBackStatusTyped.Value)
         {
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
               // The dual-case keys are spelled "backtToBack..." while the single case below uses
               // "backToBackVerdict". Each lookup and its write use the same literal, so the
               // spelling has to be changed in pairs.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtToBackVerdictDirection", "Local to remote");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("backtToBackVerdictDirection", m_nodeValue);

               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtToBackDirectionVerdict", GetVerdict(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("backtToBackDirectionVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState));

               TestSummaryHelper.GetInstance().CloneGroup("backtToBackVerdictDirection", false, true);
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtToBackVerdictDirection", "Remote to local");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("backtToBackVerdictDirection", m_nodeValue, false, true);

               // As with throughput, the remote-to-local entry repeats the BackToBackVerdictTyped
               // value used for local-to-remote.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backtToBackDirectionVerdict",
                GetVerdict(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("backtToBackDirectionVerdict", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState));
            }
            else
            {
               // A node only under the "backToBackVerdict" key, separate from the dual-case keys.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("backToBackVerdict", GetVerdict(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("backToBackVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState));
            }
         }

         if (m_overviewPageModel.FrameLossStatusTyped.Value)
         {
            // The same dual and remote condition as throughput, so all three tests branch together
            // for a given overview state.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossVerdictDirection", "Local to remote");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossVerdictDirection", m_nodeValue);

               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossDirectionVerdict", GetVerdict(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirectionVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState));

               // The clone of the frame loss direction group precedes the writes carrying false,
               // true, matching the throughput and back-to-back blocks.
               TestSummaryHelper.GetInstance().CloneGroup("frameLossVerdictDirection", false, true);
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossVerdictDirection", "Remote to local");
               TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossVerdictDirection", m_nodeValue, false, true);

               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossDirectionVerdict", GetVerdict(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDirectionVerdict", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState));
            }
            else
            {
               // GetVerdict turns the ResultStatus into text before GetValidValueFromMDF checks it
               // against the "frameLossVerdict" key.
               m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameLossVerdict", GetVerdict(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value));
               TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState));
            }
         }

         // Latency has no dual-direction branch and always writes one verdict node when enabled.
         if (m_overviewPageModel.LatencyStatusTyped.Value)
         {
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("latencyVerdict", GetVerdict(m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value));
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyVerdict", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_expertModeRfc2544PageModel.LatencyVerdictTyped.DisplayState));
         }
      }

      void AddDataExtractorSectionDuration()
      {
         // Reset first; if no test flag is true, nothing is written and the field stays empty.
         m_nodeValue = string.Empty;

         if (m_overviewPageModel.ThroughputStatusTyped.Value)
         {
            // Elapsed times are converted by GetSecondsForDateString and written directly, without
            // passing through GetValidValueFromMDF like the status and verdict values.
            m_nodeValue = GetSecondsForDateString(m_throughputPageModel.ElapsedTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("throughputDuration", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_throughputPageModel.ElapsedTime.DisplayState));
         }

         if (m_overviewPageModel.BackToBackStatusTyped.Value)
         {
            m_nodeValue = GetSecondsForDateString(m_backToBackPageModel.ElapsedTime.Value);
            // The key "backtoBackDuration" uses the same lower-case "to" spelling as the status
            // key.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("backtoBackDuration", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_backToBackPageModel.ElapsedTime.DisplayState));
         }

         if (m_overviewPageModel.FrameLossStatusTyped.Value)
         {
            m_nodeValue = GetSecondsForDateString(m_frameLossPageModel.ElapsedTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameLossDuration", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_frameLossPageModel.ElapsedTime.DisplayState));
         }

         if (m_overviewPageModel.LatencyStatusTyped.Value)
         {
            m_nodeValue = GetSecondsForDateString(m_latencyPageModel.ElapsedTime.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("latencyDuration", m_nodeValue, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_latencyPageModel.ElapsedTime.DisplayState));
         }
      }

      /// <summary>
      /// Maps a result to display text. PASS and FAIL look up localized strings in the ExpertMode
      /// language set; for example, FAIL returns the string for "ExpertMode.Verdict.VerdictFail".
      /// NONE returns the fixed text "Not available", and any other value falls through the switch
      /// and returns an empty string.
      /// </summary>
      public string GetVerdict(ResultStatus result)
      {
         var verdict = string.Empty;
         switch (result)
         {
            case ResultStatus.PASS:
               verdict = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictPass");
               break;
            case ResultStatus.FAIL:
               verdict = Services.Globalization.GetString(LanguageExpertMode.ID, "ExpertMode.Verdict.VerdictFail");
               break;
            case ResultStatus.NONE:
               // This text is a literal and is not localized, unlike the two cases above.
               verdict = "Not available";
               break;
         }
         return verdict;
      }

      void AddStatisticsDataExtractorSection()
      {
         // The new section is built with this section's page model provider and services and is
         // not stored; nothing in this class refers to it after construction.
         new Rfc2544StatisticsDataExtractorSection(m_rfc2544ScenarioUIElementsProvider, this.PageModelProvider, this.Services);
      }
   }
}
