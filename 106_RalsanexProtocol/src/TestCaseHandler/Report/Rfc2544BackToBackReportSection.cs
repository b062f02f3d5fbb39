/*
 * Builds the report block for the RFC 2544 back-to-back test from the live page models. The
 * constructor looks up the setup-page back-to-back model, the result-page expert-mode model and
 * the setup-page overview model. It refreshes the two back-to-back models and takes a snapshot of
 * the current port speed. Only if the overview marks back-to-back as enabled does it append one
 * titled section. That section wraps a table with one spacer row and one value row per user frame
 * size, plus a second direction column in dual, non-remote tests. Cell contents are taken at the
 * time the section is built.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    using Ralsanex.Protocol.A300.Ethernet;
    using Ralsanex.Protocol.Design.Presentation;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.Report;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Port.Presentation;
    using Ralsanex.Protocol.Rfc.Presentation;

    internal class Rfc2544BackToBackReportSection : ReportSection
    {
        // Models
        private readonly Rfc2544OverviewPageModel                  m_overviewPageModel;
        private readonly Rfc2544BackToBackPageModel                m_backToBackPageModel;
        private readonly ExpertModeRfc2544BackToBackPageModel      m_expertModeBackToBackPageModel;

        // String separators
        private const    string                                    COLON_SEPERATOR = ":";
        private const    string                                    BLANK_SPACE     = " ";

        // Miscellaneous
        private readonly IRFC2544ScenarioUIElementsProvider        m_rfc2544ScenarioUIElementsProvider;
        private readonly PortSpeed                                 m_speed;

        /// <summary>
        /// Each model is looked up by its type plus a view ID, so the ID must match the one the
        /// model was registered under. The direct casts throw if a different model type comes back.
        /// </summary>
        public Rfc2544BackToBackReportSection(IRFC2544ScenarioUIElementsProvider scenarioUiElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            m_rfc2544ScenarioUIElementsProvider = scenarioUiElementsProvider;

            // Initialize Models
            PageModelID backToBackModelID           = new PageModelID(typeof(Rfc2544BackToBackPageModel),             (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_backToBackPageModel                   = (Rfc2544BackToBackPageModel)PageModelProvider.GetPageModel(backToBackModelID);

            // Unlike the other two models, the expert-mode model is keyed to the main result page;
            // it supplies the selected layer and the layer label.
            PageModelID expertModeBackToBackModelID = new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel),    (int)RfcMainViewID.MAIN_RESULT_PAGE);
            m_expertModeBackToBackPageModel         = (ExpertModeRfc2544BackToBackPageModel)PageModelProvider.GetPageModel(expertModeBackToBackModelID);

            PageModelID overviewPageModelID         = new PageModelID(typeof(Rfc2544OverviewPageModel),               (int)RfcMainViewID.MAIN_SETUP_PAGE);
            m_overviewPageModel                     = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(overviewPageModelID);

            m_rfc2544ScenarioUIElementsProvider     = scenarioUiElementsProvider;
            // The provider's speed is converted to PortSpeed once and kept for every GetValue
            // call, so every row is converted with the same speed.
            m_speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_rfc2544ScenarioUIElementsProvider.CurrentSpeed);

            // Both back-to-back models are refreshed before any row is built, so the averages and
            // display states read below are current; the overview model is read as it stands.
            m_expertModeBackToBackPageModel.Update();
            m_backToBackPageModel.Update();

            // Add statistics
            if (m_overviewPageModel.BackToBackStatusTyped.Value)
            {
                // When back-to-back is off, nothing is added and this section has no components.
                // Because the builder is virtual and is called from here, an override runs before
                // any derived constructor body.
                AddReportSectionBackToBackStatistic();
            }
        }

        /// <summary>
        /// Builds header and rows in one pass, then nests the table in two sections: an untitled
        /// one holding the table, inside a titled one that is added to this section.
        /// </summary>
        protected virtual void AddReportSectionBackToBackStatistic()
        {
            // Statistic (cell) which is always visible
            Rfc2544Layer selectedLayer = (Rfc2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;
            // selectedLayer is the layer combo's index read as a Rfc2544Layer and is passed to
            // each GetValue, so results are shown for that layer; layer is the fixed label
            // appended in the title.
            string layer = m_expertModeBackToBackPageModel.StringLoader.Layer;

            // The unit enum's name is the key the string loader maps to a display label. The label
            // is used only in the title; the enum itself goes to GetValue.
            string backToBackRateUnit = m_backToBackPageModel.StringLoader.GetRfcUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit.ToString());

            ReportSection backToBackStatisticSection = new ReportSection(Services);

            ReportTable   backToBackStatisticTable = new ReportTable(Services, 0, 0, false, false);

            // The header row and the three-cell rows appear only for a dual test that is not
            // remote; a dual remote test uses the single-direction layout. The header's "." fills
            // the cell above the frame-size column.
            if (m_overviewPageModel.DualTestStatusTyped.Value && !m_overviewPageModel.RemoteTestStatusTyped.Value)
            {
                ReportTableRow statisticHeaderDual = new ReportTableRow(3, Services);
                statisticHeaderDual[0] = new ReportTableRowItem(".");
                statisticHeaderDual[1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.LocalToRemote"));
                statisticHeaderDual[2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"));
                statisticHeaderDual.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                backToBackStatisticTable.AddComponent(statisticHeaderDual);
            }

            // k indexes both the frame-size and the result frame-size enums, so it relies on their
            // values lining up from 0. Example: a quantity of 3 in a dual local test gives 1
            // header plus 3 spacer and 3 value rows, 7 rows in all. A quantity of 0 leaves only
            // the header, or an empty table.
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
                    // Column 1 is the default-direction average, converted with the saved speed,
                    // the rate unit and the layer. The cell state copies the element's
                    // DisplayState, so the report shows each value with that element's display
                    // state.
                    statisticRow[1] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).GetValue(m_speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, selectedLayer));
                    statisticRow[1].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).DisplayState);
                    // Column 2 asks for Flow2, the reverse direction, at the same frame-size
                    // index.
                    statisticRow[2] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)k).GetValue(m_speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, selectedLayer));
                    statisticRow[2].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, (Rfc2544UserFrameSize)k).DisplayState);
                    statisticRow.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                }
                else
                {
                    statisticRow = new ReportTableRow(2, Services);
                    statisticRow[0] = new ReportTableRowItem(m_overviewPageModel.GetUserFrameSize((Rfc2544FrameSize)k).Value + COLON_SEPERATOR);
                    statisticRow[1] = new ReportTableRowItem(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).GetValue(m_speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, selectedLayer));
                    statisticRow[1].State = (EObjectState)(m_backToBackPageModel.GetAverageResultModelElement((Rfc2544UserFrameSize)k).DisplayState);
                    statisticRow.State = EObjectState.ObjectStateReadOnly | EObjectState.ObjectStateEditable;
                }

                // Each spacer goes before its value row, so the rows alternate between blank and
                // data.
                backToBackStatisticTable.AddComponent(statisticRowEmpty);
                backToBackStatisticTable.AddComponent(statisticRow);
            }

            backToBackStatisticSection.AddComponent(backToBackStatisticTable);

            ReportSection backToBackStatisticDisplayedSection = new ReportSection(Services);
            Rfc2544Layer rfcLayer = (Rfc2544Layer)m_expertModeBackToBackPageModel.RFCLayer.SelectedIndex;
            // The title is the test name, then the unit and the layer item plus the layer label in
            // parentheses, with no space after the comma, e.g. "Name (U,L X)".
            backToBackStatisticDisplayedSection.Title = string.Format("{0} ({1},{2})",
                                                                      Services.Globalization.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"),
                                                                      backToBackRateUnit,
                                                                      m_expertModeBackToBackPageModel.StringLoader.GetRFCLayerItem(((ERFC2544Layer)rfcLayer).ToString()) + BLANK_SPACE + layer);
            backToBackStatisticDisplayedSection.AddComponent(backToBackStatisticSection);

            // Only this outer, titled section is attached to the report section.
            AddComponent(backToBackStatisticDisplayedSection);
        }
    }
}
