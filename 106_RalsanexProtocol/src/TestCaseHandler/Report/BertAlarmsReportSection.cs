/*
 * Extends the shared alarms table with WIS and pattern alarm rows for a BERT test, then attaches
 * the finished table to the section. By the time this constructor body runs, the base constructor
 * has already added its rows, so the rows added here follow them. The pattern page model is always
 * fetched and refreshed. The WIS page model is fetched only when port 1 uses the optical 10GIG WAN
 * interface type, and its rows are skipped if the provider returns null. The table is added to the
 * section only after every row is appended.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Recapitulate Alarms section for inclusion in a test report.
    /// </summary>
    public sealed class BertAlarmsReportSection : AlarmsReportSection
    {
        private const string M_FILE_TYPE = "pdf";

        /// <summary>
        /// Appended to each WIS alarm label, so the first cell reads "label =".
        /// </summary>
        private const string M_EQUAL = " =";
        private readonly PatternPageModel m_patternPageModel;
        /// <summary>
        /// Stays null unless port 1 is optical 10GIG WAN. It is read only by
        /// AddReportSectionWisAlarm, which is called only once this field is known to be non-null.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;

        /// <summary>
        /// Creation Constructor
        /// </summary>
        /// <param name="provider">PageModel provider.</param>
        /// <param name="servicesProvider">Services provider.</param>
        public BertAlarmsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");

            // Finally for BERT application
            PageModelID patternPageModelID = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(patternPageModelID);
            // Refreshed before the pattern rows below read its alarms.
            m_patternPageModel.Update();

            // The page model provider must also implement IProtocolModelProviderProvider, or this
            // cast throws InvalidCastException.
            ISimplifiedTestConfiguration simplifiedTestConfigurationModel = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
            // Only port 1's interface type decides whether the WIS group is included.
            if (simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID wisPageModelID = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelID);
                if (m_wisPageModel != null)
                {
                    m_wisPageModel.Update();
                    AddReportSectionWisAlarm();
                }
            }
            // Pattern rows follow the WIS rows, or come straight after the base rows when WIS is
            // skipped.
            AddReportSectionAlarmNoTrafficPatternLoss();
            // Attached only now, after both the base rows and the BERT rows are in, because the
            // base constructor leaves attaching to subclasses.
            AddComponent(m_table);
        }

        /// <summary>
        /// Add Wis alarms in the table.
        /// </summary>
        private void AddReportSectionWisAlarm()
        {
            // A heading row with only its label cell set opens the WIS group.
            ReportTableRow reportTableRow = new ReportTableRow(2, Services);
            reportTableRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.WISMenu"));
            reportTableRow.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRow);

            ReportTableRow reportTableRowSef = new ReportTableRow(2, Services);
            // Every WIS alarm row follows the same layout: label plus " =", seconds, and an
            // editable row. Unlike the base rows, no display state is copied to the value cell.
            reportTableRowSef[0] = new ReportTableRowItem(m_wisPageModel.Sef.Label + M_EQUAL);
            reportTableRowSef[1] = new ReportTableRowItem(m_wisPageModel.Sef.Seconds); 
            reportTableRowSef.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowSef);

            ReportTableRow reportTableRowLof = new ReportTableRow(2, Services);
            reportTableRowLof[0] = new ReportTableRowItem(m_wisPageModel.Lof.Label + M_EQUAL);
            reportTableRowLof[1] = new ReportTableRowItem(m_wisPageModel.Lof.Seconds);
            reportTableRowLof.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowLof);

            ReportTableRow reportTableRowAisL = new ReportTableRow(2, Services);
            reportTableRowAisL[0] = new ReportTableRowItem(m_wisPageModel.AisL.Label + M_EQUAL);
            reportTableRowAisL[1] = new ReportTableRowItem(m_wisPageModel.AisL.Seconds);
            reportTableRowAisL.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowAisL);

            ReportTableRow reportTableRowRdiL = new ReportTableRow(2, Services);
            reportTableRowRdiL[0] = new ReportTableRowItem(m_wisPageModel.RdiL.Label + M_EQUAL);
            reportTableRowRdiL[1] = new ReportTableRowItem(m_wisPageModel.RdiL.Seconds);
            reportTableRowRdiL.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowRdiL);

            ReportTableRow reportTableRowAisP = new ReportTableRow(2, Services);
            reportTableRowAisP[0] = new ReportTableRowItem(m_wisPageModel.AisP.Label + M_EQUAL);
            reportTableRowAisP[1] = new ReportTableRowItem(m_wisPageModel.AisP.Seconds);
            reportTableRowAisP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowAisP);

            ReportTableRow reportTableRowRdiP = new ReportTableRow(2, Services);
            reportTableRowRdiP[0] = new ReportTableRowItem(m_wisPageModel.RdiP.Label + M_EQUAL);
            reportTableRowRdiP[1] = new ReportTableRowItem(m_wisPageModel.RdiP.Seconds);
            reportTableRowRdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowRdiP);

            ReportTableRow reportTableRowLcdP = new ReportTableRow(2, Services);
            reportTableRowLcdP[0] = new ReportTableRowItem(m_wisPageModel.LcdP.Label + M_EQUAL);
            reportTableRowLcdP[1] = new ReportTableRowItem(m_wisPageModel.LcdP.Seconds);
            reportTableRowLcdP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowLcdP);

            ReportTableRow reportTableRowLopP = new ReportTableRow(2, Services);
            reportTableRowLopP[0] = new ReportTableRowItem(m_wisPageModel.LopP.Label + M_EQUAL);
            reportTableRowLopP[1] = new ReportTableRowItem(m_wisPageModel.LopP.Seconds);
            reportTableRowLopP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowLopP);

            // PLM-P and UNEQ-P share this state: Unapplicable unless the monitoring-status
            // element's bool value is true, in which case Editable. The cast to
            // IValueModelElement<bool> throws if the element does not implement it.
            EObjectState state = EObjectState.ObjectStateUnapplicable;
            if (((IValueModelElement<bool>)m_wisPageModel.PlmUneqMonitoringStatus).Value)
            {
                state = EObjectState.ObjectStateEditable;
            }

            ReportTableRow reportTableRowPlmP = new ReportTableRow(2, Services);
            reportTableRowPlmP[0] = new ReportTableRowItem(m_wisPageModel.PlmP.Label + M_EQUAL);
            reportTableRowPlmP[1] = new ReportTableRowItem(m_wisPageModel.PlmP.Seconds);
            // Here the state goes on the whole row, whereas the other WIS rows are always
            // editable.
            reportTableRowPlmP.State = state;
            m_table.AddComponent(reportTableRowPlmP);

            ReportTableRow reportTableRowUneqP = new ReportTableRow(2, Services);
            reportTableRowUneqP[0] = new ReportTableRowItem(m_wisPageModel.UneqP.Label + M_EQUAL);
            reportTableRowUneqP[1] = new ReportTableRowItem(m_wisPageModel.UneqP.Seconds);
            reportTableRowUneqP.State = state;
            m_table.AddComponent(reportTableRowUneqP);

            ReportTableRow reportTableRowErdiP = new ReportTableRow(2, Services);
            reportTableRowErdiP[0] = new ReportTableRowItem(m_wisPageModel.ErdiP.Label + M_EQUAL);
            reportTableRowErdiP[1] = new ReportTableRowItem(m_wisPageModel.ErdiP.Seconds);
            // ERDI-P and the WIS link rows stay editable regardless of the monitoring status.
            reportTableRowErdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowErdiP);

            ReportTableRow reportTableRowLinkWis = new ReportTableRow(2, Services);
            reportTableRowLinkWis[0] = new ReportTableRowItem(m_wisPageModel.LinkWis.Label + M_EQUAL);
            reportTableRowLinkWis[1] = new ReportTableRowItem(m_wisPageModel.LinkWis.Seconds);
            reportTableRowLinkWis.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRowLinkWis);
        }

        /// <summary>
        /// Add no traffic and pattern loss alarms in the table.
        /// </summary>
        private void AddReportSectionAlarmNoTrafficPatternLoss()
        {
            // A heading row with only its label cell set opens the pattern group.
            ReportTableRow reportTableRow = new ReportTableRow(2, Services);
            reportTableRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguagePattern.ID, "Pattern.Abbreviate.Pattern"));
            reportTableRow.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(reportTableRow);

            if (!string.IsNullOrEmpty(M_FILE_TYPE))
            {
                // The label cell is forced editable while the row takes the alarm's display state.
                // This is the reverse of the base rows, which keep the row editable and put the
                // state on the value cell.
                ReportTableRow reportTableRowNoTraffic = new ReportTableRow(2, Services);
                reportTableRowNoTraffic[0] = new ReportTableRowItem(m_patternPageModel.NoTraffic.Label);
                reportTableRowNoTraffic[0].State = EObjectState.ObjectStateEditable;
                reportTableRowNoTraffic[1] = new ReportTableRowItem(m_patternPageModel.NoTraffic.Seconds);
                reportTableRowNoTraffic.State = (EObjectState)(m_patternPageModel.NoTraffic.DisplayState);
                m_table.AddComponent(reportTableRowNoTraffic);

                ReportTableRow reportTableRowPatternLoss = new ReportTableRow(2, Services);
                reportTableRowPatternLoss[0] = new ReportTableRowItem(m_patternPageModel.PatternLoss.Label);
                reportTableRowPatternLoss[0].State = EObjectState.ObjectStateEditable;
                reportTableRowPatternLoss[1] = new ReportTableRowItem(m_patternPageModel.PatternLoss.Seconds);
                reportTableRowPatternLoss.State = (EObjectState)(m_patternPageModel.PatternLoss.DisplayState);
                m_table.AddComponent(reportTableRowPatternLoss);
            } 
            else
            {
                ReportTableRow reportTableRowNoTraffic = new ReportTableRow(2, Services);
                reportTableRowNoTraffic[0] = new ReportTableRowItem(m_patternPageModel.NoTraffic.Label);
                reportTableRowNoTraffic[0].State = EObjectState.ObjectStateEditable;
                reportTableRowNoTraffic[1] = new ReportTableRowItem(m_patternPageModel.NoTraffic.Seconds);
                reportTableRowNoTraffic.State = (EObjectState)(m_patternPageModel.NoTraffic.DisplayState);
                m_table.AddComponent(reportTableRowNoTraffic);

                ReportTableRow reportTableRowPatternLoss = new ReportTableRow(2, Services);
                reportTableRowPatternLoss[0] = new ReportTableRowItem(m_patternPageModel.PatternLoss.Label);
                reportTableRowPatternLoss[0].State = EObjectState.ObjectStateEditable;
                reportTableRowPatternLoss[1] = new ReportTableRowItem(m_patternPageModel.PatternLoss.Seconds);
                reportTableRowPatternLoss.State = (EObjectState)(m_patternPageModel.PatternLoss.DisplayState);
                m_table.AddComponent(reportTableRowPatternLoss);
            }
        }
    }
}
