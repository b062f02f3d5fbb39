/*
 * Builds the WIS result section of a report from the WisPageModel instance with ID 1, which the
 * constructor fetches from the page model provider. The constructor sets the title and then adds
 * one sub-section through AddReportSectionWis: a three-row, single-column table holding the
 * received J0 trace, the received J1 trace and the received C2 path signal label. The trace values
 * are stored as Base64 and are turned into display text by ConvertTraceValueToText. The alarm and
 * error builders lay out two-column tables of label and seconds or count values from the same
 * model. m_currentRowcount is the row cursor shared across the rows of the trace table.
 */
using System;
using System.Text;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.Wis.Report
{
/// <summary>
/// Class of WIS report section,have two different main report sections, and it's 
/// sub-report sections. Main report C2 and trace, C2 and traces have sub report sections:
/// WIS Overhead,C2 label,traces. WIS summaries has two main report sections,WIS alarms and errors,each of them have 
/// a lot of sub-report.
/// </summary>
  
    public sealed class WisAlarmErrorReportSection : ReportSection
    {
        #region private Constant variables

        //WisAlarmAndErrorReportSection
        private const string EQUAL_SEPERATOR = " =";

        #endregion 
        #region private fields

        /// <summary>
        /// Assigned once in the constructor; every builder reads labels, values and flags from it,
        /// so it must be set before any builder runs.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;

        /// <summary>
        /// Row cursor for the trace table; it starts at the default 0 and is advanced after each
        /// trace row, so it ends at 2 after AddReportSectionWis.
        /// </summary>
        int m_currentRowcount;
        #endregion

        #region Construction 
        public WisAlarmErrorReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
                                                            : base(provider, servicesProvider)
        {
            // Uses the same key as WisStringLoader.WISTraceLabel, so the section title and that
            // label show the same text.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.WisResult");

            // Requests the WisPageModel registered under instance number 1; if the provider
            // returns another type, the cast throws InvalidCastException.
            var pageModelID = new PageModelID(typeof(WisPageModel), 1);
            m_wisPageModel = (WisPageModel) PageModelProvider.GetPageModel(pageModelID);

            // Must come after the page model assignment above, since the table contents are read
            // from it.
            AddReportSectionWis();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Lays out a 14-row table: row 0 is the header, rows 1 to 12 hold one alarm each, and row
        /// 13 is a blank filler. The whole table goes into a new sub-section that is added to this
        /// section.
        /// </summary>
        private void AddReportSectionWisAlarm()
        {
            var m_wisAlarm = new ReportSection(Services);
            
            var alarmTable = new ReportTable(Services, 14, 2, false, false);
            // For the fist row
            alarmTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageWis.ID, "Wis.WISAlarms"));
            alarmTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Seconds"));
            // The header row gets the same Editable state as the data rows.
            alarmTable[0].State = EObjectState.ObjectStateEditable;

            
            // Each label gets " =" appended, so a label "X" shows as "X =", with the alarm's
            // seconds value in the second column.
            alarmTable[1][0] = new ReportTableRowItem(m_wisPageModel.Sef.Label + EQUAL_SEPERATOR);
            alarmTable[1][1] = new ReportTableRowItem(m_wisPageModel.Sef.Seconds);
            alarmTable[1].State = EObjectState.ObjectStateEditable;

            alarmTable[2][0] = new ReportTableRowItem(m_wisPageModel.Lof.Label + EQUAL_SEPERATOR);
            alarmTable[2][1] = new ReportTableRowItem(m_wisPageModel.Lof.Seconds);
            alarmTable[2].State = EObjectState.ObjectStateEditable;

            alarmTable[3][0] = new ReportTableRowItem(m_wisPageModel.AisL.Label + EQUAL_SEPERATOR);
            alarmTable[3][1] = new ReportTableRowItem(m_wisPageModel.AisL.Seconds);
            alarmTable[3].State = EObjectState.ObjectStateEditable;

            alarmTable[4][0] = new ReportTableRowItem(m_wisPageModel.RdiL.Label + EQUAL_SEPERATOR);
            alarmTable[4][1] = new ReportTableRowItem(m_wisPageModel.RdiL.Seconds);
            alarmTable[4].State = EObjectState.ObjectStateEditable;

            alarmTable[5][0] = new ReportTableRowItem(m_wisPageModel.AisP.Label + EQUAL_SEPERATOR);
            alarmTable[5][1] = new ReportTableRowItem(m_wisPageModel.AisP.Seconds);
            alarmTable[5].State = EObjectState.ObjectStateEditable;

            alarmTable[6][0] = new ReportTableRowItem(m_wisPageModel.RdiP.Label + EQUAL_SEPERATOR);
            alarmTable[6][1] = new ReportTableRowItem(m_wisPageModel.RdiP.Seconds);
            alarmTable[6].State = EObjectState.ObjectStateEditable;

            alarmTable[7][0] = new ReportTableRowItem(m_wisPageModel.LcdP.Label + EQUAL_SEPERATOR);
            alarmTable[7][1] = new ReportTableRowItem(m_wisPageModel.LcdP.Seconds);
            alarmTable[7].State = EObjectState.ObjectStateEditable;

            alarmTable[8][0] = new ReportTableRowItem(m_wisPageModel.LopP.Label + EQUAL_SEPERATOR);
            alarmTable[8][1] = new ReportTableRowItem(m_wisPageModel.LopP.Seconds);
            alarmTable[8].State = EObjectState.ObjectStateEditable;

            // Rows 9 and 10 (PLM-P and UNEQ-P) are marked Unapplicable unless
            // PlmUneqMonitoringStatus.Value is true; every other row stays Editable.
            var displayState = EObjectState.ObjectStateUnapplicable;
            if (m_wisPageModel.PlmUneqMonitoringStatus.Value)
            {
                displayState = EObjectState.ObjectStateEditable;
            }
        
            alarmTable[9][0] = new ReportTableRowItem(m_wisPageModel.PlmP.Label + EQUAL_SEPERATOR);
            alarmTable[9][1] = new ReportTableRowItem(m_wisPageModel.PlmP.Seconds);
            alarmTable[9].State = displayState;

            alarmTable[10][0] = new ReportTableRowItem(m_wisPageModel.UneqP.Label + EQUAL_SEPERATOR);
            alarmTable[10][1] = new ReportTableRowItem(m_wisPageModel.UneqP.Seconds);
            alarmTable[10].State = displayState;

            alarmTable[11][0] = new ReportTableRowItem(m_wisPageModel.ErdiP.Label + EQUAL_SEPERATOR);
            alarmTable[11][1] = new ReportTableRowItem(m_wisPageModel.ErdiP.Seconds);
            alarmTable[11].State = EObjectState.ObjectStateEditable;

            alarmTable[12][0] = new ReportTableRowItem(m_wisPageModel.LinkWis.Label + EQUAL_SEPERATOR);
            alarmTable[12][1] = new ReportTableRowItem(m_wisPageModel.LinkWis.Seconds);
            alarmTable[12].State = EObjectState.ObjectStateEditable;

            // Filler row of single spaces, so all 14 allocated rows carry content.
            alarmTable[13][0] = new ReportTableRowItem(" ");
            alarmTable[13][1] = new ReportTableRowItem(" ");
            alarmTable[13].State = EObjectState.ObjectStateEditable;

            m_wisAlarm.AddComponent(alarmTable);
            AddComponent(m_wisAlarm);
        }

        /// <summary>
        /// Same layout as the alarm table, but with 6 rows: the header plus five error rows,
        /// showing Count instead of Seconds.
        /// </summary>
        private void AddReportSectionWisError()
        {
            var m_wisError = new ReportSection(Services);
            
            var errorTable = new ReportTable(Services, 6, 2, false, false);
            // For the fist row
            errorTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageWis.ID, "Wis.WISErrors"));
            errorTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Count"));
            errorTable[0].State = EObjectState.ObjectStateEditable;


            errorTable[1][0] = new ReportTableRowItem(m_wisPageModel.B1.Label + EQUAL_SEPERATOR);
            errorTable[1][1] = new ReportTableRowItem(m_wisPageModel.B1.Count);
            errorTable[1].State = EObjectState.ObjectStateEditable;

            errorTable[2][0] = new ReportTableRowItem(m_wisPageModel.B2.Label + EQUAL_SEPERATOR);
            errorTable[2][1] = new ReportTableRowItem(m_wisPageModel.B2.Count);
            errorTable[2].State = EObjectState.ObjectStateEditable;

            errorTable[3][0] = new ReportTableRowItem(m_wisPageModel.B3.Label + EQUAL_SEPERATOR);
            errorTable[3][1] = new ReportTableRowItem(m_wisPageModel.B3.Count);
            errorTable[3].State = EObjectState.ObjectStateEditable;

            errorTable[4][0] = new ReportTableRowItem(m_wisPageModel.ReiL.Label + EQUAL_SEPERATOR);
            errorTable[4][1] = new ReportTableRowItem(m_wisPageModel.ReiL.Count);
            errorTable[4].State = EObjectState.ObjectStateEditable;

            errorTable[5][0] = new ReportTableRowItem(m_wisPageModel.ReiP.Label + EQUAL_SEPERATOR);
            errorTable[5][1] = new ReportTableRowItem(m_wisPageModel.ReiP.Count);
            errorTable[5].State = EObjectState.ObjectStateEditable;
            
            m_wisError.AddComponent(errorTable);
            AddComponent(m_wisError);
        }

        /// <summary>
        /// Lays out the three trace table rows in fixed order, J0, J1 and C2, using
        /// m_currentRowcount as the row index.
        /// </summary>
        private void AddReportSectionWis()
        {
            var m_wis = new ReportSection(Services);
            var wisTable = new ReportTable(Services, 3, 1, false, false);

            //For trace section
            const string trace4Label = "RX J0 Trace:";
            // Trim removes padding at the ends of the converted trace text before it is joined to
            // the label.
            var trace4Value = ConvertTraceValueToText(m_wisPageModel.ReceivedJ0Trace.Value).Trim();
            // The label and value are separated by five spaces, e.g. "RX J0 Trace:     ABC".
            string trace4Text = string.Format("{0}     {1}", trace4Label, trace4Value);
            wisTable[m_currentRowcount][0] = new ReportTableRowItem(trace4Text);
            // The model's DisplayState is applied first, but the next line replaces it, so the row
            // always ends up ReadOnly.
            wisTable[m_currentRowcount].State = (EObjectState)(m_wisPageModel.ReceivedJ0Trace.DisplayState);
            wisTable[m_currentRowcount].State = EObjectState.ObjectStateReadOnly;

            m_currentRowcount++;

            const string trace3Label = "RX J1 Trace:";
            var trace3Value = ConvertTraceValueToText(m_wisPageModel.ReceivedJ1Trace.Value).Trim();
            string trace3Text = string.Format("{0}     {1}", trace3Label, trace3Value);
            wisTable[m_currentRowcount][0] = new ReportTableRowItem(trace3Text);
            wisTable[m_currentRowcount].State = (EObjectState)(m_wisPageModel.ReceivedJ1Trace.DisplayState);
            wisTable[m_currentRowcount].State = EObjectState.ObjectStateReadOnly;

            m_currentRowcount++;
            //For C2 label part
            string trace2Label =
                Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.FlowControl.FlowControlEnableRx") + " C2 Label";
            // The numeric label value is turned into text and looked up as
            // "Wis.PathSignalLabel.<value>", so the report shows a localized name rather than the
            // raw number.
            string trace2Value =
                m_wisPageModel.StringLoader.GetPathSignalLabel(m_wisPageModel.ReceivedPathSignalLabel.Value.ToString());
            // The heading is a localized Rx word taken from the interface-setup strings, followed
            // by " C2 Label".
            string trace2Text = string.Format("{0}     {1}", trace2Label, trace2Value);
            wisTable[m_currentRowcount][0] = new ReportTableRowItem(trace2Text);
            wisTable[m_currentRowcount].State = (EObjectState)(m_wisPageModel.ReceivedPathSignalLabel.DisplayState);
            wisTable[m_currentRowcount].State = EObjectState.ObjectStateReadOnly;
            
            // Only the C2 row goes without a following m_currentRowcount increment, because it is
            // the last of the three rows.
            m_wis.AddComponent(wisTable);
            AddComponent(m_wis);
        }

        /// <summary>
        /// Decodes the Base64 text to bytes, reads them as ASCII, and passes the result through
        /// T50CharacterConverter for display. For example, "QUJD" gives bytes 65, 66, 67, which
        /// read as "ABC" before conversion. A null value throws ArgumentNullException and malformed
        /// Base64 throws FormatException. Bytes above 127 become '?' in the ASCII step.
        /// </summary>
        private string ConvertTraceValueToText(string traceValue)
        {
            byte[] traceBytes = Convert.FromBase64String(traceValue);
            string displayText = T50CharacterConverter.GetDisplayStringFromActual(Encoding.ASCII.GetString(traceBytes));
            return displayText;
        }
            #endregion 
    }
}
