/*
 * Builds the statistics part of a traffic generator report from two page models: frame counts by
 * address type, a frame size histogram with a percentage per bin, and flow control pause figures.
 * The constructor fetches the result and MAC page models, refreshes both with Update, and then
 * calls three builders in a fixed order. Each builder creates a child section holding one or more
 * tables and appends it to this section, so the report shows them in call order. Cell text comes
 * from the models and from localized strings, and most value cells copy their state from the
 * matching model item's display state. The pause time unit setting and the report file type change
 * how the flow control part is rendered.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.Mac.Presentation;

namespace Ralsanex.Protocol.TrafficAnalyzer.Report
{
    /// <summary>
    /// Report section whose content is built entirely during construction; no member here rebuilds
    /// it, so the values reflect the models as they were when the section was created.
    /// </summary>
    public class TrafficGenStatisticsReportSection : ReportSection
    {
        #region Member Field Summary

        /// <summary>
        /// Supplies the localized TX/RX count, Percent, Maximum and Total header text through its
        /// string loader.
        /// </summary>
        private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;
        /// <summary>
        /// Supplies nearly all numeric values: TX/RX counts per address type, frame size bins,
        /// pause times, and pause and abort frame counts, each with its own label and display
        /// state.
        /// </summary>
        private readonly MacPageModel m_macPageModel;
        /// <summary>
        /// Read at each use and cast to SuiConversionEthernet.PauseTimeUnit; it sets both the unit
        /// shown in the pause time heading and the conversion done in getMaxPauseTime and
        /// getTotalPauseTime.
        /// </summary>
        private readonly SuiSetting<int> m_pauseTimeUnit;
        /// <summary>
        /// Only the flow control table reads this, to prefix its row labels with a space when the
        /// report is a PDF.
        /// </summary>
        private readonly EReportFileType m_fileType;

        #endregion Member Field Summary

        #region Member Constant Summary

        /// <summary>
        /// Appended to every first-column label in all three tables.
        /// </summary>
        private const string COLON_SEPERATOR = ":";

        #endregion Member Constant Summary

        #region Constructors

        /// <summary>
        /// Constructor for TrafficGenStatisticsReportSection
        /// </summary>
        /// <param name="provider">The Page Model Provider</param>
        /// <param name="servicesProvider">The Common Services Provider</param>
        /// <param name="fileType">The report file type</param>
        public TrafficGenStatisticsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType fileType)
            : base(provider, servicesProvider)
        {
            // The title comes from the shared design language resource, not from the traffic
            // analyzer one.
            this.Title = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");

            // Both models are requested with instance number 1 and cast directly, so a provider
            // that returns another type makes the cast throw InvalidCastException here.
            m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenResultPageModel), 1));

            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPageModel), 1));
            // The setting is looked up by its string key, and the cast expects an int-valued
            // setting.
            m_pauseTimeUnit = (SuiSetting<int>)this.Services.SettingManager.GetSuiSetting("TrafficGen_PauseTimeStatisticsUnit");

            m_fileType = fileType;

            // Both models are refreshed before any table is built, because the builders read model
            // values at once. If these calls moved after the builders, the report would show the
            // values from before the refresh.
            m_trafficGenResultPageModel.Update();
            m_macPageModel.Update();
            // This call order sets the order of the three child sections in the report: frame
            // counts, then frame size, then flow control.
            AddReportSectionFrameCounts();
            AddReportSectionFrameSize();
            AddReportSectionFlowControl();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Add Report Section Frame Counts
        /// </summary>
        private void AddReportSectionFrameCounts()
        {
            // Untitled child section. The table's first row works as a header, and its first cell
            // is the read-only frame counts title.
            ReportSection reportSection = new ReportSection(this.Services);
            // Sized to match the 6 rows and 3 columns indexed below: label, TX value, RX value.
            ReportTable reportTable = new ReportTable(this.Services, 6, 3, false, false);

            reportTable[0][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.FrameCounts") + COLON_SEPERATOR) { State = EObjectState.ObjectStateReadOnly };
            reportTable[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.TXCount) { State = EObjectState.ObjectStateEditable };
            reportTable[0][2] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.RXCount) { State = EObjectState.ObjectStateEditable };
            reportTable[0].State = EObjectState.ObjectStateEditable;

            // Rows 1 to 4 follow one pattern. The label comes from the TX item only, and each
            // value cell takes its state from its own item's DisplayState cast to EObjectState, so
            // the TX and RX cells in a row can have different states.
            reportTable[1][0] = new ReportTableRowItem(m_macPageModel.MulticastTxCount.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[1][1] = new ReportTableRowItem(m_macPageModel.MulticastTxCount.Value) { State = (EObjectState)(m_macPageModel.MulticastTxCount.DisplayState) };
            reportTable[1][2] = new ReportTableRowItem(m_macPageModel.MulticastRxCount.Value) { State = (EObjectState)(m_macPageModel.MulticastRxCount.DisplayState) };
            reportTable[1].State = EObjectState.ObjectStateEditable;

            reportTable[2][0] = new ReportTableRowItem(m_macPageModel.BroadcastTxCount.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[2][1] = new ReportTableRowItem(m_macPageModel.BroadcastTxCount.Value) { State = (EObjectState)(m_macPageModel.BroadcastTxCount.DisplayState) };
            reportTable[2][2] = new ReportTableRowItem(m_macPageModel.BroadcastRxCount.Value) { State = (EObjectState)(m_macPageModel.BroadcastRxCount.DisplayState) };
            reportTable[2].State = EObjectState.ObjectStateEditable;

            reportTable[3][0] = new ReportTableRowItem(m_macPageModel.UnicastTxCount.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[3][1] = new ReportTableRowItem(m_macPageModel.UnicastTxCount.Value) { State = (EObjectState)(m_macPageModel.UnicastTxCount.DisplayState) };
            reportTable[3][2] = new ReportTableRowItem(m_macPageModel.UnicastRxCount.Value) { State = (EObjectState)(m_macPageModel.UnicastRxCount.DisplayState) };
            reportTable[3].State = EObjectState.ObjectStateEditable;

            reportTable[4][0] = new ReportTableRowItem(m_macPageModel.NUnicastTxCount.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[4][1] = new ReportTableRowItem(m_macPageModel.NUnicastTxCount.Value) { State = (EObjectState)(m_macPageModel.NUnicastTxCount.DisplayState) };
            reportTable[4][2] = new ReportTableRowItem(m_macPageModel.NUnicastRxCount.Value) { State = (EObjectState)(m_macPageModel.NUnicastRxCount.DisplayState) };
            reportTable[4].State = EObjectState.ObjectStateEditable;

            // The total row takes its label from the result model's string loader, not from a MAC
            // item label.
            reportTable[5][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Total + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[5][1] = new ReportTableRowItem(m_macPageModel.TotalTxCount.Value) { State = (EObjectState)(m_macPageModel.TotalTxCount.DisplayState) };
            reportTable[5][2] = new ReportTableRowItem(m_macPageModel.TotalRxCount.Value) { State = (EObjectState)(m_macPageModel.TotalRxCount.DisplayState) };
            reportTable[5].State = EObjectState.ObjectStateEditable;
            
            // The table goes into the child section, and the child section into this one.
            reportSection.AddComponent(reportTable);
            this.AddComponent(reportSection);
        }

        /// <summary>
        /// Add Report Section Frame Size
        /// </summary>
        private void AddReportSectionFrameSize()
        {
            // Second child section, appended after the frame counts section.
            ReportSection reportSection = new ReportSection(this.Services);
            // 10 rows by 3 columns: a header, eight size bins and a total row. The columns are
            // label, received count and percent of total.
            ReportTable reportTable = new ReportTable(this.Services, 10, 3, false, false);

            
            reportTable[0][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.FrameSize") + COLON_SEPERATOR) { State = EObjectState.ObjectStateReadOnly };
            reportTable[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.RXCount) { State = EObjectState.ObjectStateEditable };
            // The Percent header text gets a leading space.
            reportTable[0][2] = new ReportTableRowItem(" " + m_trafficGenResultPageModel.StringLoader.Percent) { State = EObjectState.ObjectStateEditable };
            reportTable[0].State = EObjectState.ObjectStateEditable;


            reportTable[1][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesLess64Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[1][1] = new ReportTableRowItem(m_macPageModel.MacCounterFramesLess64Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState) };
            // Each bin's percentage converts the bin count and MacCounterFramesTotalOctets.Count
            // to double and passes them to GetFramePercent; for example, 25 frames out of 200
            // gives 12.5 before formatting. The percent cell reuses the bin's display state.
            reportTable[1][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFramesLess64Octets.DisplayState) };
            reportTable[1].State = EObjectState.ObjectStateEditable;

            reportTable[2][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames64Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[2][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames64Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState) };
            reportTable[2][2] = new ReportTableRowItem( GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames64Octets.DisplayState) };
            reportTable[2].State = EObjectState.ObjectStateEditable;

            reportTable[3][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames65to127Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[3][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames65to127Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState) };
            reportTable[3][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames65to127Octets.DisplayState) };
            reportTable[3].State = EObjectState.ObjectStateEditable;

            reportTable[4][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames128to255Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[4][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames128to255Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState) };
            reportTable[4][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames128to255Octets.DisplayState) };
            reportTable[4].State = EObjectState.ObjectStateEditable;

            reportTable[5][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames256to511Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[5][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames256to511Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState) };
            reportTable[5][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames256to511Octets.DisplayState) };
            reportTable[5].State = EObjectState.ObjectStateEditable;

            reportTable[6][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames512to1023Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[6][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames512to1023Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState) };
            reportTable[6][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames512to1023Octets.DisplayState) };
            reportTable[6].State = EObjectState.ObjectStateEditable;

            reportTable[7][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1024to1518Octets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[7][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1024to1518Octets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState) };
            reportTable[7][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState) };
            reportTable[7].State = EObjectState.ObjectStateEditable;

            reportTable[8][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1519toMaxOctets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[8][1] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1519toMaxOctets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState) };
            reportTable[8][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count))) { State = (EObjectState)(m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState) };
            reportTable[8].State = EObjectState.ObjectStateEditable;

            reportTable[9][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesTotalOctets.Label + COLON_SEPERATOR) { State = EObjectState.ObjectStateEditable };
            reportTable[9][1] = new ReportTableRowItem(m_macPageModel.MacCounterFramesTotalOctets.Count) { State = (EObjectState)(m_macPageModel.MacCounterFramesTotalOctets.DisplayState) };
            // The total row has no percentage, so its third cell is created empty with no text.
            reportTable[9][2] = new ReportTableRowItem() { State = EObjectState.ObjectStateEditable };
            reportTable[9].State = EObjectState.ObjectStateEditable;
            

            reportSection.AddComponent(reportTable);
            this.AddComponent(reportSection);
        }

        /// <summary>
        /// Add Report Section Flow Control
        /// </summary>
        private void AddReportSectionFlowControl()
        {
            // Titled flow control section holding two nested untitled sections, one per table,
            // added in order.
            ReportSection reportSection = new ReportSection(this.Services);
            reportSection.Title = this.Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Title.FlowControl");

            ReportSection reportTableNameSection = new ReportSection(this.Services);
            // 3 rows by 2 columns: heading, maximum pause time and total pause time.
            ReportTable reportTablePauseTime = new ReportTable(this.Services, 3, 2, false, false);

            // The heading joins the pause time label with the selected unit, which string.Format
            // writes as the enum value inside parentheses.
            reportTablePauseTime[0][0] = new ReportTableRowItem(string.Format("{0} ({1})", m_macPageModel.StringLoader.PauseTime, (SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value) + COLON_SEPERATOR);
            reportTablePauseTime[0][0].State = EObjectState.ObjectStateReadOnly;
            // The second heading cell is left blank.
            reportTablePauseTime[0][1] = new ReportTableRowItem() { State = EObjectState.ObjectStateEditable };
            reportTablePauseTime[0].State = EObjectState.ObjectStateEditable;

            // The label cells of rows 1 and 2 in this table get no explicit State, unlike the
            // first-column cells of the other tables.
            reportTablePauseTime[1][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Maximum + COLON_SEPERATOR);

            // The value text depends on the unit setting, while the cell state follows
            // MaximumPauseTimeTyped.
            reportTablePauseTime[1][1] = new ReportTableRowItem(getMaxPauseTime()) { State = (EObjectState)(m_macPageModel.MaximumPauseTimeTyped.DisplayState) };
                
            reportTablePauseTime[1].State = EObjectState.ObjectStateEditable;

            reportTablePauseTime[2][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Total + COLON_SEPERATOR);

            reportTablePauseTime[2][1] = new ReportTableRowItem(getTotalPauseTime()) { State = (EObjectState)(m_macPageModel.TotalPauseTimeTyped.DisplayState) };
               

            reportTablePauseTime[2].State = EObjectState.ObjectStateEditable;
            reportTableNameSection.AddComponent(reportTablePauseTime);
            reportSection.AddComponent(reportTableNameSection);

            // The variable is reused for a second nested section; the first one is already
            // attached, so the reassignment does not remove it.
            reportTableNameSection = new ReportSection(this.Services);
            // 4 rows by 2 columns. The fourth constructor argument is true here, while every other
            // table in this section passes false.
            ReportTable reportTableFlowControl = new ReportTable(this.Services, 4, 2, true, false);

            // A single dot fills the header row's corner cell, where the other tables put a title.
            reportTableFlowControl[0][0] = new ReportTableRowItem(".");
            reportTableFlowControl[0][0].State = EObjectState.ObjectStateReadOnly;
            // The RX count header is the only cell in this section that sets ItemColumnNumber,
            // here to 2.
            reportTableFlowControl[0][1] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.RXCount) { ItemColumnNumber = 2, State = EObjectState.ObjectStateEditable };
            reportTableFlowControl[0].State = EObjectState.ObjectStateEditable;

            // PDF output gets a leading space before the label, and any other file type gets the
            // bare label. The abort and total rows below make the same choice.
            if (m_fileType == EReportFileType.PDF)
                reportTableFlowControl[1][0] = new ReportTableRowItem(" " + m_macPageModel.StringLoader.PauseFrames + COLON_SEPERATOR);
            else
                reportTableFlowControl[1][0] = new ReportTableRowItem(m_macPageModel.StringLoader.PauseFrames + COLON_SEPERATOR);

            reportTableFlowControl[1][1] = new ReportTableRowItem(m_macPageModel.PauseFramesRxCount.Value) { State = (EObjectState)(m_macPageModel.PauseFramesRxCount.DisplayState) };
            reportTableFlowControl[1].State = EObjectState.ObjectStateEditable;

            if (m_fileType == EReportFileType.PDF)
                reportTableFlowControl[2][0] = new ReportTableRowItem(" " + m_macPageModel.StringLoader.AbortFrames + COLON_SEPERATOR);
            else
                reportTableFlowControl[2][0] = new ReportTableRowItem(m_macPageModel.StringLoader.AbortFrames + COLON_SEPERATOR);

            reportTableFlowControl[2][1] = new ReportTableRowItem(m_macPageModel.AbortFramesRxCount.Value) { State = (EObjectState)(m_macPageModel.AbortFramesRxCount.DisplayState) };
            reportTableFlowControl[2].State = EObjectState.ObjectStateEditable;

            if (m_fileType == EReportFileType.PDF)
                reportTableFlowControl[3][0] = new ReportTableRowItem(" " + m_trafficGenResultPageModel.StringLoader.Total + COLON_SEPERATOR);
            else
                reportTableFlowControl[3][0] = new ReportTableRowItem(m_trafficGenResultPageModel.StringLoader.Total + COLON_SEPERATOR);

            // The total is read from the separate TotalRxFrameCount item, not added up from the
            // two rows above.
            reportTableFlowControl[3][1] = new ReportTableRowItem(m_macPageModel.TotalRxFrameCount.Value) { State = (EObjectState)(m_macPageModel.TotalRxFrameCount.DisplayState) };
            reportTableFlowControl[3].State = EObjectState.ObjectStateEditable;

            reportTableNameSection.AddComponent(reportTableFlowControl);
            reportSection.AddComponent(reportTableNameSection);
            
            this.AddComponent(reportSection);
        }

        /// <summary>
        /// Returns currentCount as a percentage of totalCount, formatted by a DoubleFormatter
        /// constructed with 2. When totalCount is zero or negative the division is skipped and an
        /// empty string comes back, so an empty histogram shows blank percent cells instead of
        /// dividing by zero.
        /// </summary>
        private string GetFramePercent(double currentCount, double totalCount)
        {
            string Percent = "";
            if (totalCount > 0)
            {
                DoubleFormatter framePercentFormatter = new DoubleFormatter(2);
                // The ratio is multiplied by 100 before formatting, so the text is a percentage
                // and not a fraction; 1 of 3 gives about 33.33.
                Percent = framePercentFormatter.GetString((((currentCount / totalCount) * 100)));
            }
            return Percent;
        }


        /// <summary>
        /// Returns the maximum pause time as text in the unit chosen by the setting. For Quanta,
        /// the model's string for that unit is returned unchanged. For ms, the value is requested
        /// in seconds, converted to double and multiplied by 1000, so 0.0025 seconds becomes 2.5
        /// before Convert.ToString.
        /// </summary>
        private string getMaxPauseTime()
        {
            switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
            {
                case SuiConversionEthernet.PauseTimeUnit.Quanta:
                {
                    return m_macPageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
                }
                case SuiConversionEthernet.PauseTimeUnit.ms:
                {
                    // Seconds are requested instead of milliseconds, and the scaling to
                    // milliseconds happens here.
                    Double SecValue = Convert.ToDouble(m_macPageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                    return Convert.ToString(SecValue*1000);
                }
            }
            // Reached for any unit value other than Quanta and ms, which leaves the maximum cell
            // blank.
            return string.Empty;
        }

        /// <summary>
        /// Same unit handling as getMaxPauseTime, applied to TotalPauseTimeTyped. For ms it
        /// requests seconds and multiplies by 1000, and any other unit returns string.Empty.
        /// </summary>
        private string getTotalPauseTime()
        {
            switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
            {
                case SuiConversionEthernet.PauseTimeUnit.Quanta:
                    {
                        return m_macPageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
                    }
                case SuiConversionEthernet.PauseTimeUnit.ms:
                    {
                        Double SecValue = Convert.ToDouble(m_macPageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
                        return Convert.ToString(SecValue*1000);
                    }
            }
            return string.Empty;
        }
        #endregion Private Methods
    }
}
