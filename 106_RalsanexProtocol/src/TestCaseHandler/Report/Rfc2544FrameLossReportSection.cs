/*
 * Builds the report block for the RFC 2544 frame-loss test. The constructor fetches the setup-page
 * frame-loss and overview models and the port setup-page model, then reads the saved
 * displayed-step setting. It calls Update on all three models and appends a section only when the
 * overview marks frame loss as enabled. The section holds one spacer row and one value row per
 * user frame size, with a reverse-direction column in dual, non-remote tests. Every value is the
 * average loss at the chosen step, and the same setting also picks the step label in the title.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using Ralsanex.Protocol.A300.Ethernet;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rfc.Presentation;

    internal class Rfc2544FrameLossReportSection : ReportSection
    {
        // Models
        private readonly Rfc2544OverviewPageModel          m_overviewPageModel;
        private readonly Rfc2544FrameLossPageModel         m_frameLossPageModel;
        private readonly EthernetPortPageModel             m_portPageModel;

        // String separators
        private const    string                            COLON_SEPERATOR = ":";
        private const    string                            BLANK_SPACE     = " ";

        // Miscellaneous
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
        /// <summary>
        /// Zero-based index of the step to show. It indexes the displayed-step item list directly
        /// for the title, while the result lookups receive it plus one.
        /// </summary>
        private readonly SuiSetting<int>                    m_displayedStepSetting; 

        public Rfc2544FrameLossReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Initialize Models
            PageModelID frameLossModelID     = new PageModelID(typeof(Rfc2544FrameLossPageModel),     (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_frameLossPageModel             = (Rfc2544FrameLossPageModel)PageModelProvider.GetPageModel(frameLossModelID);

            PageModelID overviewPageModelID  = new PageModelID(typeof(Rfc2544OverviewPageModel),      (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_overviewPageModel              = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelID);

            PageModelID portPageModelId      = new PageModelID(typeof(EthernetPortPageModel),          (int)PortMainViewID.MAIN_SETUP_PAGE);
            m_portPageModel                  = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelId);

            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;
            // Fetched by name and cast to an int setting; the cast throws if the stored setting is
            // of another type. Value is read again at each use rather than copied here.
            m_displayedStepSetting           = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("Rfc2544FrameLoss_DisplayedStep");

            // All three models are refreshed before the statistic is built, so the averages and
            // display states reflect their current state.
            m_frameLossPageModel.Update();
            m_overviewPageModel.Update();
            m_portPageModel.Update();

            // Add statistics
            if (m_overviewPageModel.FrameLossStatusTyped.Value)
            {
                // When frame loss is off, this section is left with no components.
                AddReportSectionFrameLossStatistic();
            }
        }

        /// <summary>
        /// Builds the header and rows, wraps the table in an untitled section, then places that
        /// inside a titled section that is added to this one.
        /// </summary>
        protected virtual void AddReportSectionFrameLossStatistic()
        {
            // Statistic (cell) which is always visible
            ReportSection frameLossStatisticSection = new ReportSection(Services);

            ReportTable frameLossStatisticTable = new ReportTable(Services, 0, 0, false, false);

            // The header and the three-cell rows appear only for a dual test that is not remote; a
            // dual remote test falls back to two cells per row.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                ReportTableRow statisticHeaderDual = new ReportTableRow(3, Services);
                statisticHeaderDual[0] = new ReportTableRowItem(".");
                statisticHeaderDual[1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                statisticHeaderDual[2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                statisticHeaderDual.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                frameLossStatisticTable.AddComponent(statisticHeaderDual);
            }

            // One spacer row and one value row are added per user frame size; k is cast to both
            // frame-size enums, so it relies on their values lining up from 0. Example: a quantity
            // of 2 in a single-direction test gives 4 rows.
            for (int k = 0; k < m_overviewPageModel.UserFrameSizeQuantityTyped.Value; k++)
            {
                // Empty statistic (cell) with a button in normal state used for formatting
                ReportTableRow statisticRowEmpty = new ReportTableRow(1, Services);
                statisticRowEmpty[0] = new ReportTableRowItem(BLANK_SPACE);
                ReportTableRow statisticRow;
                if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
                {
                    statisticRow = new ReportTableRow(3, Services);
                    statisticRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)k).Value + COLON_SEPERATOR);
                    // The lookup passes the displayed step plus one: with the setting at 0, the
                    // cell shows GetAverageValue(1) while the title shows Items[0]. The cell state
                    // comes from GetAverageDisplayState for the same step.
                    statisticRow[1] = new ReportTableRowItem(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)k).GetAverageValue(m_displayedStepSetting.Value + 1));
                    statisticRow[1].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)k).GetAverageDisplayState(m_displayedStepSetting.Value + 1));
                    // Column 2 repeats the lookup for Flow2, the reverse direction, at the same
                    // frame size and step.
                    statisticRow[2] = new ReportTableRowItem(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)k).GetAverageValue(m_displayedStepSetting.Value + 1));
                    statisticRow[2].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)k).GetAverageDisplayState(m_displayedStepSetting.Value + 1));
                    statisticRow.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                }
                else
                {
                    statisticRow = new ReportTableRow(2, Services);
                    statisticRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)k).Value + COLON_SEPERATOR);
                    statisticRow[1] = new ReportTableRowItem(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)k).GetAverageValue(m_displayedStepSetting.Value + 1));
                    statisticRow[1].State = (EObjectState)(m_frameLossPageModel.GetRFC2544FrameLossResultModelElement((Rfc2544UserFrameSize)k).GetAverageDisplayState(m_displayedStepSetting.Value + 1));
                    statisticRow.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                }

                // Each spacer precedes its value row, so the table alternates between blank and
                // data rows.
                frameLossStatisticTable.AddComponent(statisticRowEmpty);
                frameLossStatisticTable.AddComponent(statisticRow);
            }

            frameLossStatisticSection.AddComponent(frameLossStatisticTable);

            ReportSection frameLossStatisticDisplayedSection = new ReportSection(Services);
            // The loss unit in the title is fixed to PercentLoss and translated through its enum
            // name.
            string percentLossUint = m_frameLossPageModel.StringLoader.GetRfcUnitItem(RfcFrameLossResultsUnits.PercentLoss.ToString());
            // The step label is the displayed-step item at the setting's zero-based index.
            string stepSizeLabel = m_frameLossPageModel.GetDisplayedStep().Items[m_displayedStepSetting.Value];

            // Joins the step selector's label with the current rate unit's label, e.g. "Label
            // (unit)".
            string rateUnitLabel = string.Format("{0} ({1})",
                                                 m_frameLossPageModel.GetDisplayedStep().Label,
                                                 m_frameLossPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit));

            // The final title is the test name followed by " (percent, Label (unit) - step)".
            frameLossStatisticDisplayedSection.Title = Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss") +
                                                        string.Format(" ({0}, {1} - {2})", percentLossUint, rateUnitLabel, stepSizeLabel);
            frameLossStatisticDisplayedSection.AddComponent(frameLossStatisticSection);

            AddComponent(frameLossStatisticDisplayedSection);
        }
    }
}
