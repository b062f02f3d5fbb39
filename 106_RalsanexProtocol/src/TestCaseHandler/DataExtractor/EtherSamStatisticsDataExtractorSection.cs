/*
 * Fills the EtherSAM statistics part of the test summary from the MAC and traffic generator result
 * page models. The constructor fetches instance 1 of both models and the pause-time unit setting,
 * then refreshes both models. It then runs three writers in a fixed order: frame counts by type,
 * frame counts by size with percentages, and flow-control figures. The two table writers call
 * CloneGroup before each row, set the row's nodes, and call RemoveGroup once all rows are written.
 * GetFramePercent and the two pause-time getters turn raw counters into the strings that are
 * validated and written.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
  /// <summary>
  /// Represents the EtherSAM Statistics section for the DataExtractor.
  /// </summary>
  public class EtherSamStatisticsDataExtractorSection : DataExtractorSection
  {
    /// <summary>
    /// Traffic generator result page model, instance 1; besides being refreshed it supplies only
    /// the "Total" label of the frame count table.
    /// </summary>
    private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
    /// <summary>
    /// MAC page model, instance 1; supplies every counter and display state written by this section
    /// and most row labels.
    /// </summary>
    private readonly MacPageModel m_macPageModel;
    /// <summary>
    /// Its integer value is cast to SuiConversionEthernet.PauseTimeUnit to choose how the
    /// pause-time getters express their result.
    /// </summary>
    private readonly SuiSetting<int> m_pauseTimeUnit;

    /// <summary>
    /// The Constructor
    /// </summary>
    /// <param name="provider">The PageModel provider</param>
    /// <param name="servicesProvider">ICommonServicesProvider</param>
    public EtherSamStatisticsDataExtractorSection(IScenarioUIElementsProvider scenarioUIElementsProvider, 
        IPageModelProvider provider, ICommonServicesProvider servicesProvider)
      : base(provider, servicesProvider)
    {
      // Both page models are looked up by type and instance number 1 through PageModelProvider and
      // cast to their concrete types.
      PageModelID tragenpageModelId = new PageModelID(typeof(TrafficGenResultPageModel), 1);
      m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(tragenpageModelId);

      PageModelID macPageModelId = new PageModelID(typeof(MacPageModel), 1);
      m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelId);

      // Looked up by name; the explicit cast fails with InvalidCastException if the returned
      // setting is not a SuiSetting<int>.
      m_pauseTimeUnit = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("TrafficGen_PauseTimeStatisticsUnit");

      // Update the pagemodel to get the latest measured values in the frame statistics
      m_trafficGenResultPageModel.Update();
      // Both models are updated before any writer runs, so every counter read below comes from the
      // refreshed models.
      m_macPageModel.Update();

      // The whole section is written during construction; these calls rely on the fields above
      // being assigned and refreshed, so they must stay after the Update calls.
      AddDataExtractorSectionFrameCounts();
      AddDataExtractorSectionFrameSize();
      AddDataExtractorSectionFlowControl();
    }

    /// <summary>
    /// Adds the DataExtractorSection for the Frame Counts
    /// </summary>
    private void AddDataExtractorSectionFrameCounts()
    {
      // Frame-count table: a group is cloned before each of its five rows, the TX count group for
      // the first row and frameType for the others, and then the row's label, TX count and RX
      // count nodes are set.
      TestSummaryHelper.GetInstance().CloneGroup("TrafficFrameStatisticsTXCount", false, true);

      //Add the values for the Frame Types
      //Unicast
      string nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameType", m_macPageModel.StringLoader.Unicast);
      // Label nodes are validated through GetValidValueFromMDF and set without a display state.
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", nodeValue, false, true);
      // Each count goes through GetValidNumericValue, and the TX and RX nodes each take the
      // display state of their own counter, so the two directions can differ in state.
      nodeValue = GetValidNumericValue(m_macPageModel.UnicastTxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.UnicastTxCount.DisplayState));
      nodeValue = GetValidNumericValue(m_macPageModel.UnicastRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.UnicastRxCount.DisplayState));

      //Multicast
      TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
      // Same row pattern as the unicast row, for the multicast counters.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameType", m_macPageModel.StringLoader.Multicast);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MulticastTxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MulticastTxCount.DisplayState));
      nodeValue = GetValidNumericValue(m_macPageModel.MulticastRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MulticastRxCount.DisplayState));

      //Broadcast
      TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
      // Same row pattern, for the broadcast counters.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameType", m_macPageModel.StringLoader.Broadcast);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.BroadcastTxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.BroadcastTxCount.DisplayState));
      nodeValue = GetValidNumericValue(m_macPageModel.BroadcastRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.BroadcastRxCount.DisplayState));

      //Non-UnicastOP
      TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
      // The non-unicast row reads the NUnicast counters.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameType", m_macPageModel.StringLoader.NonUnicast);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.NUnicastTxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.NUnicastTxCount.DisplayState));
      nodeValue = GetValidNumericValue(m_macPageModel.NUnicastRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.NUnicastRxCount.DisplayState));

      //Total
      TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
      // The total row takes its label from the traffic generator model's strings but its counts
      // from the MAC model's totals.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameType", m_trafficGenResultPageModel.StringLoader.Total);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.TotalTxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalTxCount.DisplayState));
      nodeValue = GetValidNumericValue(m_macPageModel.TotalRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalRxCount.DisplayState));

      //Explicitly removing the group along with its child nodes
      TestSummaryHelper.GetInstance().RemoveGroup("TrafficFrameStatisticsTXCount");
    }

    /// <summary>
    /// Adds the DataExtractorSection for the FrameSize
    /// </summary>
    private void AddDataExtractorSectionFrameSize()
    {
      // Frame-size table: eight size rows and a total row, each preceded by cloning frameSize. A
      // size row writes its label, its RX count and its share of MacCounterFramesTotalOctets.Count
      // as a percentage. Both the count node and the percent node take the bucket's display state.
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);

      //Add the values for the FrameSize Group
      //Frames < 64 Octets
      string nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.FramesLess64);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFramesLess64Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false,  true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState));
      // Both counts are converted to double before GetFramePercent, and the resulting percent
      // string is then validated against the percent node. For example, 300 frames in this bucket
      // out of 1200 in total gives 25.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState));

      //Frames = 64 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.FramesEqual64);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames64Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState));

      //Frames 65 - 127 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames65to127);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames65to127Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState));

      //Frames 128 - 255 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames128to255);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames128to255Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState));

      //Frames 256 - 511 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames256to511);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames256to511Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState));

      //Frames 512 - 1023 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames512to1023);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames512to1023Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState));

      //Frames 1024 - 1518 Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames1024to1518);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames1024to1518Octets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState));

      //Frames 1519 - Max Octets
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      // The last bucket, 1519 octets up to the maximum, closes the size rows before the total.
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Frames1519toMax);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames1519toMaxOctets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState));
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("TrafficStatisticsFrameSizePercent"
        , GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState));

      //Total
      TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
      nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("frameSize", m_macPageModel.StringLoader.Total);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);
      // The total row writes only the RX count, with no percent node.
      nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFramesTotalOctets.Count);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesTotalOctets.DisplayState));

      //Explicitly removing the group along with its child nodes.
      TestSummaryHelper.GetInstance().RemoveGroup("frameSize");
    }

    /// <summary>
    /// Adds the DataExtractorSection for the Flow Control
    /// </summary>
    private void AddDataExtractorSectionFlowControl()
    {
      //Add the values for the FlowControl Group
      //Maximum RX PauseTime
      string nodeValue = GetValidNumericValue(getMaxPauseTime());
      // Flow-control nodes are single values, so no groups are cloned or removed. The pause times
      // come from the unit-dependent getters below but keep the display state of their typed
      // page-model fields.
      TestSummaryHelper.GetInstance().SetTestSummaryNode("maximumRXPauseTimeMs", nodeValue, false, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MaximumPauseTimeTyped.DisplayState));

      //Total Pause Time.
      nodeValue = GetValidNumericValue(getTotalPauseTime());
      // The total pause time is converted with the same unit setting as the maximum, so both nodes
      // share one unit.
      TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXPauseTimeMs", nodeValue, false, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalPauseTimeTyped.DisplayState));

      //Pause Frames RX Count
      nodeValue = GetValidNumericValue(m_macPageModel.PauseFramesRxCount.Value);
      // Raw counters from the MAC model follow, each written with its own display state.
      TestSummaryHelper.GetInstance().SetTestSummaryNode("pauseFramesRXCount", nodeValue, false, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.PauseFramesRxCount.DisplayState));

      //Abort Frames RX Count
      nodeValue = GetValidNumericValue(m_macPageModel.AbortFramesRxCount.Value);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("abortFramesRXCount", nodeValue, false, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.AbortFramesRxCount.DisplayState));

      //Total Frames RX Count
      nodeValue = GetValidNumericValue(m_macPageModel.TotalRxFrameCount.Value);
      // TotalRxFrameCount is written under totalRXCount here, separately from the TotalRxCount
      // used in the frame-count table.
      TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXCount", nodeValue, false, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalRxFrameCount.DisplayState));
    }

    /// <summary>
    /// Gets the Frame Percentage
    /// </summary>
    /// <returns>String</returns>
    private string GetFramePercent(double currentCount, double totalCount)
    {
      // Stays empty unless a positive total exists.
      string percentValue="";
      // In double division a zero total would give Infinity or NaN, so no percentage is produced
      // in that case; a negative total is treated the same way.
      if (totalCount > 0)
      {
       DoubleFormatter formatter = new DoubleFormatter(2);
       // The ratio is scaled to a percentage: 50 out of 400 gives 12.5, which is then formatted by
       // a DoubleFormatter built with 2.
       percentValue =  formatter.GetString((currentCount / totalCount) * 100);
      }
      return percentValue;
    }

    /// <summary>
    /// Gets the maximum RX Pausetime in a specific unit
    /// </summary>
    /// <returns>Rx Pause Time as a string</returns>
    private string getMaxPauseTime()
    {
      string pauseTime=string.Empty;
      // The setting's integer value is cast to the enum; any value that is neither Quanta nor ms
      // falls through to the default case.
      switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
      {
        case SuiConversionEthernet.PauseTimeUnit.Quanta:
        {
          // For Quanta the page model's string is returned as is, without parsing.
          return m_macPageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
        }
        case SuiConversionEthernet.PauseTimeUnit.ms:
        {
          double val = Convert.ToDouble(m_macPageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
          // Convert.ToString formats with the current culture, so the decimal separator can vary.
          pauseTime = Convert.ToString(val * 1000);
          return pauseTime;
        }
        default:
          // Any other unit returns an empty string.
          return pauseTime;
      }

    }

    /// <summary>
    /// Gets the total Pause Time in a specific unit.
    /// </summary>
    private string getTotalPauseTime()
    {
      // Works like getMaxPauseTime, but reads TotalPauseTimeTyped.
      string pauseTime = string.Empty;
      switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
      {
        case SuiConversionEthernet.PauseTimeUnit.Quanta:
        {
          // The Quanta value is passed through unparsed, as for the maximum.
          return m_macPageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
        }
        case SuiConversionEthernet.PauseTimeUnit.ms:
        {
          // Same seconds-to-milliseconds conversion as for the maximum, so 2.5 s becomes 2500.
          double val = Convert.ToDouble(m_macPageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
          pauseTime = Convert.ToString(val * 1000);
          return pauseTime;
        }
        default:
          // Units other than Quanta and ms give an empty string.
          return pauseTime;
      }
    }
  }
}
