/*
 * Fills the Traffic Generator Statistics part of the test summary from two page models, a MAC
 * statistics model and a traffic generator result model, both read once at construction. The
 * constructor resolves the models, refreshes them with Update, and then writes three blocks in a
 * fixed order: TX and RX counts per frame type, RX counts per frame-size bucket with each bucket's
 * share of the total, and flow-control pause figures. Each table row follows the same pattern:
 * clone a group in the shared TestSummaryHelper, write the row's label and value nodes, and after
 * the last row remove a group by key. Every value node also carries the display state of the value
 * it reports, cast to the instrument's object state type.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.DataExtractor
{
    #region Class(es)

    /// <summary>
    /// Class to write inforation for Traffic Generator Statistics tree
    /// </summary>
    public class TrafficGenStatisticsDataExtractorSection : DataExtractorSection
    {
        #region Fields

        /// <summary>
        /// Read for only one thing after its Update call: the label of the Total row in the
        /// frame-type table. Every count written by this class comes from the MAC model.
        /// </summary>
        private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
        /// <summary>
        /// Supplies all counts, frame-size buckets, pause times and their display states, plus most
        /// row labels through its StringLoader.
        /// </summary>
        private readonly MacPageModel m_macPageModel;
        /// <summary>
        /// Scratch value shared by the frame-count and flow-control writers. It is overwritten
        /// before each node is set, so no value carries from one node to the next. The frame-size
        /// writer uses a local variable instead.
        /// </summary>
        private string m_nodeValue = string.Empty;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public TrafficGenStatisticsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            PageModelID tempModel;

            // Both models are looked up as instance 1 of their type. The provider's result is cast
            // directly, so an object of another type throws InvalidCastException here, and a null
            // result fails later at its Update call.
            tempModel = new PageModelID(typeof(TrafficGenResultPageModel), 1);
            m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(tempModel);

            tempModel = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(tempModel);

            // The writers below read both models right after these calls, so the refresh has to
            // stay ahead of the three Add calls.
            m_trafficGenResultPageModel.Update();
            m_macPageModel.Update();

            // The summary receives the three blocks in this order: frame counts, then frame sizes,
            // then flow control.
            AddDataExtractorSectionFrameCounts();
            AddDataExtractorSectionFrameSize();
            AddDataExtractorSectionFlowControl();
        }

        #endregion

        #region Method(s)

        /// <summary>
        /// This Method for writing Frame Counts information.
        /// </summary>
        private void AddDataExtractorSectionFrameCounts()
        {
            #region Unicast Statistics

            // The first row clones the group keyed on the TX count node, while the rows after it
            // clone on frameType. The RemoveGroup call at the end of this method uses the TX count
            // key again, so the key of this first clone and the key of the final removal must
            // change together.
            TestSummaryHelper.GetInstance().CloneGroup("TrafficFrameStatisticsTXCount", false, true);
            // Write Unicast Statistics
            m_nodeValue = string.Empty;
            // The row label comes from the MAC model's string loader and goes through
            // GetValidValueFromMDF under the frameType node name before it is written.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameType", m_macPageModel.StringLoader.Unicast);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", m_nodeValue, false, true);

            // Each count goes through GetValidNumericValue before it is set. The TX and RX nodes
            // each take the display state of the same counter whose value they report.
            m_nodeValue = GetValidNumericValue(m_macPageModel.UnicastTxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.UnicastTxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.UnicastRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.UnicastRxCount.DisplayState));

            #endregion

            #region Multicast Statistics

            // Write Multicast Statistics
            TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
            // The clone just above opens the Multicast row. Its label and counts follow the same
            // validation steps as the Unicast row.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameType", m_macPageModel.StringLoader.Multicast);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", m_nodeValue, false, true);

            m_nodeValue = GetValidNumericValue(m_macPageModel.MulticastTxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MulticastTxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.MulticastRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MulticastRxCount.DisplayState));

            #endregion

            #region Broadcast Statistics
            // Write Broadcast Statistics

            TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
            // The Broadcast row repeats the pattern with the broadcast label and counters.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameType", m_macPageModel.StringLoader.Broadcast);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", m_nodeValue, false, true);

            m_nodeValue = GetValidNumericValue(m_macPageModel.BroadcastTxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", m_nodeValue , false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.BroadcastTxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.BroadcastRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.BroadcastRxCount.DisplayState));

            #endregion

            #region Non-Unicast Ststistics
            // Write Non-Unicast Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
            // The Non-Unicast row reads the NUnicast TX and RX counters.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameType", m_macPageModel.StringLoader.NonUnicast);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", m_nodeValue, false, true);

            m_nodeValue = GetValidNumericValue(m_macPageModel.NUnicastTxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.NUnicastTxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.NUnicastRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.NUnicastRxCount.DisplayState));

            #endregion

            #region Total Ststistics
            // Write Total Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameType", false, true);
            // This label is the only value taken from the traffic generator result model. The TX
            // and RX counts of the Total row still come from the MAC model's TotalTxCount and
            // TotalRxCount; they are not summed from the rows above.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameType", m_trafficGenResultPageModel.StringLoader.Total);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameType", m_nodeValue, false, true);

            m_nodeValue = GetValidNumericValue(m_macPageModel.TotalTxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsTXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalTxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.TotalRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficFrameStatisticsRXCount", m_nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalRxCount.DisplayState));

            #endregion

            // Runs once, after all five rows, keyed on the same node as the first clone. If any
            // earlier call in this method throws, this removal does not run.
            TestSummaryHelper.GetInstance().RemoveGroup("TrafficFrameStatisticsTXCount");
        }

        /// <summary>
        /// This Method for writing Frame Size Counts information.
        /// </summary>
        private void AddDataExtractorSectionFrameSize()
        {
            #region Write Frames < 64 bytes Ststistics
            // Each of the eight size buckets takes the same four steps: clone the frameSize group,
            // write the validated label, write the bucket's RX count, and write its percentage of
            // MacCounterFramesTotalOctets. The Total row at the end takes only the first three
            // steps.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            string nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.FramesLess64);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            // Bucket counts are read from Count, not Value as in the frame-type table, and pass
            // through GetValidNumericValue.
            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFramesLess64Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState));

            // The percentage divides this bucket's Count by the total counter's Count, both
            // converted to double. For example, 250 of 1000 frames gives 25, which is then
            // formatted by GetFramePercent. When the total is zero the percentage is an empty
            // string, and that string is still passed through GetValidValueFromMDF.
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            // The percentage node takes the bucket's display state, not the total counter's, even
            // though both counts feed it.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState));
            #endregion

            #region Write Frames = 64 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.FramesEqual64);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            // This row covers frames of exactly 64 bytes, kept apart from the smaller-frame bucket
            // above it.
            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames64Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState));
            #endregion

            #region Write Frames 65-127 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames65to127);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            // Every bucket row divides by the same MacCounterFramesTotalOctets count, so all
            // percentages in this table share one denominator.
            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames65to127Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState));
            #endregion

            #region Write Frames 128-255 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames128to255);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames128to255Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState));
            #endregion

            #region Write Frames 256-511 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames256to511);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames256to511Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState));
            #endregion

            #region Write Frames 512-1023 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames512to1023);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames512to1023Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState));
            #endregion

            #region Write Frames 1024-1518 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames1024to1518);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames1024to1518Octets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState));
            #endregion

            #region Write Frames >= 1519 bytes Ststistics
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Frames1519toMax);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            // Open-ended bucket for frames of 1519 bytes and more. It takes its count and display
            // state from MacCounterFrames1519toMaxOctets.
            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFrames1519toMaxOctets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState));

            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("TrafficStatisticsFrameSizePercent", GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizePercent", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState));
            #endregion

            #region Write Total Frames Ststistics
            // The Total row writes a label and an RX count only; no percentage node is set for it.
            TestSummaryHelper.GetInstance().CloneGroup("frameSize", false, true);
            // This label comes from the MAC model's string loader, unlike the Total label in the
            // frame-type table.
            nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("frameSize", m_macPageModel.StringLoader.Total);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("frameSize", nodeValue, false, true);

            // The same total counter that serves as the denominator for every bucket's percentage
            // is written here as a count.
            nodeValue = GetValidNumericValue(m_macPageModel.MacCounterFramesTotalOctets.Count);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("TrafficStatisticsFrameSizeRXCount", nodeValue, false, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MacCounterFramesTotalOctets.DisplayState));
            #endregion

            // Removed once, after the Total row, with the frameSize key used by every clone in
            // this method.
            TestSummaryHelper.GetInstance().RemoveGroup("frameSize");
        }

        /// <summary>
        /// This Method for writing Flow Control information.
        /// </summary>
        private void AddDataExtractorSectionFlowControl()
        {
            m_nodeValue = string.Empty;

            // The pause-time helpers below return strings already scaled to milliseconds. These go
            // through GetValidNumericValue just as the counts do.
            m_nodeValue = GetValidNumericValue(getMaxPauseTime());

            // Flow-control values are single nodes with no cloned group. They are set through the
            // overload that takes one flag, passed as true, where the table rows pass false and
            // true.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("maximumRXPauseTimeMs", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.MaximumPauseTimeTyped.DisplayState));

            m_nodeValue = GetValidNumericValue(getTotalPauseTime());

            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXPauseTimeMs", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalPauseTimeTyped.DisplayState));

            // Pause and abort frame counts are written from Value, with each count's own display
            // state.
            m_nodeValue = GetValidNumericValue(m_macPageModel.PauseFramesRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("pauseFramesRXCount", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.PauseFramesRxCount.DisplayState));

            m_nodeValue = GetValidNumericValue(m_macPageModel.AbortFramesRxCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("abortFramesRXCount", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.AbortFramesRxCount.DisplayState));

            // The overall RX frame count here comes from TotalRxFrameCount, a different counter
            // from the TotalRxCount written in the frame-type table.
            m_nodeValue = GetValidNumericValue(m_macPageModel.TotalRxFrameCount.Value);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("totalRXCount", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_macPageModel.TotalRxFrameCount.DisplayState));
        }

        /// <summary>
        /// This Method gets the Frame percentage.
        /// </summary>
        private string GetFramePercent(double currentCount, double totalCount)
        {
            // Starts empty, so a total of zero or less yields an empty string and no division is
            // done. With totalCount 0, dividing would give infinity or NaN.
            string framePercent = "";

            if (totalCount > 0)
            {
                // A new DoubleFormatter with argument 2 is built on each call. For example,
                // currentCount 37 and totalCount 200 give 37 / 200 * 100 = 18.5 before formatting.
                DoubleFormatter obTemp = new DoubleFormatter(2);
                framePercent = obTemp.GetString((currentCount / totalCount * 100));

            }

            return framePercent;
        }

        /// <summary>
        /// This Method gets the MAX PAUSE TIME in ms.
        /// </summary>
        private string getMaxPauseTime()
        {


            // The typed value is read in seconds and converted to double, then scaled to
            // milliseconds. For example, 0.0125 s becomes 12.5 ms.
            double val = Convert.ToDouble(m_macPageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));

            // Convert.ToString formats the double with the current culture, so the decimal
            // separator follows the thread's culture settings.
            return Convert.ToString(val * 1000);
        }

        /// <summary>
        /// This Method gets the Total PAUSE TIME in ms.
        /// </summary>
        private string getTotalPauseTime()
        {
            // The same seconds-to-milliseconds conversion as getMaxPauseTime, applied to the total
            // pause time. For example, 2 s becomes 2000.
            double val = Convert.ToDouble(m_macPageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));

            return Convert.ToString(val * 1000);
        }

        #endregion

    }

    #endregion
}
