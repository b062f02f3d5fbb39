/*
 * Builds the statistics part of the EtherSam summary report as two three-column tables. The
 * constructor sets the localized title, fetches instance 1 of the traffic generator results model
 * and of the MAC model, and updates both. It then adds the frame count table followed by the frame
 * size table, each wrapped in its own section. The frame count table pairs transmit and receive
 * counters by frame type. The frame size table lists received counts per size bucket with each
 * bucket's share of the total, computed by GetFramePercent. All content is read once, during
 * construction.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using System;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Class of the Summary result page of EtherSam
    /// </summary>
    public class EtherSamStatisticsReportSection : ReportSection 
    {
        #region Constants

        /// <summary>
        /// Appended to every label in column 0 of both tables.
        /// </summary>
        private const string COLON_SEPERATOR = ":";
        private const string NEW_LINE = "\n";

        #endregion

        #region Private Members

        /// <summary>
        /// Results model whose StringLoader supplies the header texts (TX count, RX count, percent,
        /// total); it is not a source of counter values.
        /// </summary>
        readonly TrafficGenResultPageModel m_trafficGenResultPageModel; 
        /// <summary>
        /// MAC model that supplies every counter value and most row labels in both tables.
        /// </summary>
        readonly MacPageModel m_macPageModel;
        #endregion

        /// <summary>
        /// Title, model lookup, refresh and both tables all happen here, so the section holds a
        /// snapshot of the counters as they stood at construction.
        /// </summary>
        public EtherSamStatisticsReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, 
                                              ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");

            // Both models are looked up as instance 1 and cast directly to their types.
            PageModelID resultPageId = new PageModelID(typeof(TrafficGenResultPageModel), 1);
            m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(resultPageId);

            PageModelID macPageModelId = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelId);

            // Both updates must run before the two Add calls below; otherwise the tables would be
            // filled with whatever values the models held before.
            m_trafficGenResultPageModel.Update();
            m_macPageModel.Update();

            // The frame count table is added before the frame size table, which fixes their order
            // in the report.
            AddReportSectionFrameCounts();
            AddReportSectionFrameSize();

        }

        /// <summary>
        /// Builds a 6-by-3 table with columns for label, transmit value and receive value. Row 0 is
        /// the header; rows 1 to 4 hold the multicast, broadcast, unicast and NUnicast counters;
        /// row 5 holds the totals.
        /// </summary>
        private void AddReportSectionFrameCounts()
        {
            var reportSection = new ReportSection(Services);
            var reportTable = new ReportTable(Services, 6, 3, false, false);

            // In the header row only the label cell is read-only; the TX and RX header cells and
            // the row itself are editable.
            reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.FrameType") + COLON_SEPERATOR);
            reportTable[0][0].State = EObjectState.ObjectStateReadOnly;
            reportTable[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.TXCount);
            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            reportTable[0][2] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.RXCount);
            reportTable[0][2].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            // Each counter row takes its label from the Tx counter. Each value cell casts its own
            // counter's DisplayState by value to EObjectState, so the Tx and Rx cells of one row
            // can carry different states.
            reportTable[1][0] = new ReportTableRowItem(m_macPageModel.MulticastTxCount.Label + COLON_SEPERATOR);
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            reportTable[1][1] = new ReportTableRowItem(m_macPageModel.MulticastTxCount.Value);
            reportTable[1][1].State = (EObjectState)((DisplayState)m_macPageModel.MulticastTxCount.DisplayState);
            reportTable[1][2] = new ReportTableRowItem(m_macPageModel.MulticastRxCount.Value);
            reportTable[1][2].State = (EObjectState)((DisplayState)m_macPageModel.MulticastRxCount.DisplayState);
            reportTable[1].State = EObjectState.ObjectStateEditable;

            reportTable[2][0] = new ReportTableRowItem(m_macPageModel.BroadcastTxCount.Label + COLON_SEPERATOR);
            reportTable[2][0].State = EObjectState.ObjectStateEditable;
            reportTable[2][1] = new ReportTableRowItem(m_macPageModel.BroadcastTxCount.Value);
            reportTable[2][1].State = (EObjectState)((DisplayState)m_macPageModel.BroadcastTxCount.DisplayState);
            reportTable[2][2] = new ReportTableRowItem(m_macPageModel.BroadcastRxCount.Value);
            reportTable[2][2].State = (EObjectState)((DisplayState)m_macPageModel.BroadcastRxCount.DisplayState);
            reportTable[2].State = EObjectState.ObjectStateEditable;

            reportTable[3][0] = new ReportTableRowItem(m_macPageModel.UnicastTxCount.Label + COLON_SEPERATOR);
            reportTable[3][0].State = EObjectState.ObjectStateEditable;
            reportTable[3][1] = new ReportTableRowItem(m_macPageModel.UnicastTxCount.Value);
            reportTable[3][1].State = (EObjectState)((DisplayState)m_macPageModel.UnicastTxCount.DisplayState);
            reportTable[3][2] = new ReportTableRowItem(m_macPageModel.UnicastRxCount.Value);
            reportTable[3][2].State = (EObjectState)((DisplayState)m_macPageModel.UnicastRxCount.DisplayState);
            reportTable[3].State = EObjectState.ObjectStateEditable;

            reportTable[4][0] = new ReportTableRowItem(m_macPageModel.NUnicastTxCount.Label + COLON_SEPERATOR);
            reportTable[4][0].State = EObjectState.ObjectStateEditable;
            reportTable[4][1] = new ReportTableRowItem(m_macPageModel.NUnicastTxCount.Value);
            reportTable[4][1].State = (EObjectState)((DisplayState)m_macPageModel.NUnicastTxCount.DisplayState);
            reportTable[4][2] = new ReportTableRowItem(m_macPageModel.NUnicastRxCount.Value);
            reportTable[4][2].State = (EObjectState)((DisplayState)m_macPageModel.NUnicastRxCount.DisplayState);
            reportTable[4].State = EObjectState.ObjectStateEditable;

            // The total label comes from the results model's StringLoader rather than from a
            // counter label; the values still come from TotalTxCount and TotalRxCount.
            reportTable[5][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Total + COLON_SEPERATOR);
            reportTable[5][0].State = EObjectState.ObjectStateEditable;
            reportTable[5][1] = new ReportTableRowItem(m_macPageModel.TotalTxCount.Value);
            reportTable[5][1].State = (EObjectState)((DisplayState)m_macPageModel.TotalTxCount.DisplayState);
            reportTable[5][2] = new ReportTableRowItem(m_macPageModel.TotalRxCount.Value);
            reportTable[5][2].State = (EObjectState)((DisplayState)m_macPageModel.TotalRxCount.DisplayState);
            reportTable[5].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(reportTable);
            AddComponent(reportSection);
        }

        /// <summary>
        /// Builds a 10-by-3 table with columns for label, received count and percentage of the
        /// total. Row 0 is the header, rows 1 to 8 are the eight size buckets from under 64 up to
        /// 1519-to-max octets, and row 9 is the total.
        /// </summary>
        private void AddReportSectionFrameSize()
        {
            var reportSection = new ReportSection(Services);
            var reportTable = new ReportTable(Services, 10, 3, false, false);

            // As in the frame count table, the header label cell is the only read-only cell.
            reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.FrameSize") + COLON_SEPERATOR);
            reportTable[0][0].State = EObjectState.ObjectStateReadOnly;
            reportTable[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.RXCount);
            reportTable[0][1].State = EObjectState.ObjectStateEditable;
            // A single space is put in front of the percent header text.
            reportTable[0][2] = new ReportTableRowItem(" " + m_trafficGenResultPageModel.StringLoader.Percent);
            reportTable[0][2].State = EObjectState.ObjectStateEditable;
            reportTable[0].State = EObjectState.ObjectStateEditable;

            reportTable[1][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesLess64Octets.Label + COLON_SEPERATOR);
            reportTable[1][0].State = EObjectState.ObjectStateEditable;
            reportTable[1][1] = new ReportTableRowItem(m_macPageModel.MacCounterFramesLess64Octets.Count);
            // Here the counter's DisplayState is cast straight to EObjectState. The count cell and
            // the percent cell of a bucket share that bucket's state.
            reportTable[1][1].State = (EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState);
            reportTable[1][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[1][2].State = (EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState);
            reportTable[1].State = EObjectState.ObjectStateEditable;

            reportTable[2][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames64Octets.Label + COLON_SEPERATOR);
            reportTable[2][0].State = EObjectState.ObjectStateEditable;
            reportTable[2][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames64Octets.Count);
            reportTable[2][1].State = (EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState);
            reportTable[2][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[2][2].State = (EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState);
            reportTable[2].State = EObjectState.ObjectStateEditable;

            reportTable[3][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames65to127Octets.Label + COLON_SEPERATOR);
            reportTable[3][0].State = EObjectState.ObjectStateEditable;
            reportTable[3][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames65to127Octets.Count);
            reportTable[3][1].State = (EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState);
            reportTable[3][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[3][2].State = (EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState);
            reportTable[3].State = EObjectState.ObjectStateEditable;

            reportTable[4][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames128to255Octets.Label + COLON_SEPERATOR);
            reportTable[4][0].State = EObjectState.ObjectStateEditable;
            reportTable[4][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames128to255Octets.Count);
            reportTable[4][1].State = (EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState);
            reportTable[4][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[4][2].State = (EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState);
            reportTable[4].State = EObjectState.ObjectStateEditable;

            reportTable[5][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames256to511Octets.Label + COLON_SEPERATOR);
            reportTable[5][0].State = EObjectState.ObjectStateEditable;
            reportTable[5][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames256to511Octets.Count);
            reportTable[5][1].State = (EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState);
            reportTable[5][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[5][2].State = (EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState);
            reportTable[5].State = EObjectState.ObjectStateEditable;

            reportTable[6][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames512to1023Octets.Label + COLON_SEPERATOR);
            reportTable[6][0].State = EObjectState.ObjectStateEditable;
            reportTable[6][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames512to1023Octets.Count);
            reportTable[6][1].State = (EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState);
            reportTable[6][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[6][2].State = (EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState);
            reportTable[6].State = EObjectState.ObjectStateEditable;

            reportTable[7][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1024to1518Octets.Label + COLON_SEPERATOR);
            reportTable[7][0].State = EObjectState.ObjectStateEditable;
            reportTable[7][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1024to1518Octets.Count);
            reportTable[7][1].State = (EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState);
            reportTable[7][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[7][2].State = (EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState);
            reportTable[7].State = EObjectState.ObjectStateEditable;

            reportTable[8][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1519toMaxOctets.Label + COLON_SEPERATOR);
            reportTable[8][0].State = EObjectState.ObjectStateEditable;
            reportTable[8][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1519toMaxOctets.Count);
            reportTable[8][1].State = (EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            reportTable[8][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count)));
            reportTable[8][2].State = (EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            reportTable[8].State = EObjectState.ObjectStateEditable;

            // The total row shows its count but no percentage: its third cell is an empty item
            // marked editable.
            reportTable[9][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesTotalOctets.Label + COLON_SEPERATOR);
            reportTable[9][0].State = EObjectState.ObjectStateEditable;
            reportTable[9][1] = new ReportTableRowItem(m_macPageModel.MacCounterFramesTotalOctets.Count);
            reportTable[9][1].State = (EObjectState)(m_macPageModel.MacCounterFramesTotalOctets.DisplayState);
            reportTable[9][2] = new ReportTableRowItem();
            reportTable[9][2].State = EObjectState.ObjectStateEditable;
            reportTable[9].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(reportTable);
            AddComponent(reportSection);
        }
        /// <summary>
        /// Returns currentCount / totalCount * 100, formatted by a DoubleFormatter constructed with
        /// 2, or an empty string.
        /// </summary>
        private string GetFramePercent (double currentCount, double totalCount)
        {
            string resultString = "";
            // A total of zero or below skips the division, so the percent cells stay blank instead
            // of showing the NaN or Infinity that a double division by zero would give. For
            // example, counts 3 and 12 give 25, while counts 3 and 0 give an empty string.
            if (totalCount > 0)
            {
                DoubleFormatter formatter = new DoubleFormatter(2);
                resultString = formatter.GetString(currentCount / totalCount * 100);
            }
            return resultString;
        }
    }
}
