/*
 * Builds the BERT statistics part of a test report as two separate tables, added to the section in
 * order: a one-row receive utilization table, then a mismatch count and rate table. The
 * constructor fetches the pattern, MAC, Ethernet port and expert-mode BERT page models by type and
 * refreshes all four with Update. Only then does it build the tables, so every value read comes
 * from the refreshed models. Both the unit named in the utilization label and the way its value is
 * produced follow the rate unit currently selected in the scenario UI elements provider.
 */
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ExpertMode.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Recapitulate Statistics section for an inclusion in a test report.
    /// </summary>
    public sealed class BertStatisticsReportSection : ReportSection
    {
        private readonly PatternPageModel m_patternPageModel;
        private readonly MacPageModel m_macPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        /// <summary>
        /// Supplies CurrentRateUnit, which decides both the unit text in the utilization label and
        /// how the value is converted.
        /// </summary>
        private readonly IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Creation Constructor
        /// </summary>
        /// <param name="scenarioUIElementsProvider"></param>
        /// <param name="provider">PageModel provider.</param>
        /// <param name="servicesProvider">Services provider.</param>
        public BertStatisticsReportSection(IScenarioUIElementsProvider scenarioUIElementsProvider, IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");

            // Finally for BERT application
            PageModelID patternPageModelID = new PageModelID(typeof(PatternPageModel), 1);
            m_patternPageModel = (PatternPageModel)PageModelProvider.GetPageModel(patternPageModelID);

            PageModelID macPageModelID = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelID);

            PageModelID portPageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(portPageModelID);

            PageModelID expertModeBertPageModelID = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel)PageModelProvider.GetPageModel(expertModeBertPageModelID);

            // Stored before the section builders run, since the rate builder reads it.
            m_scenarioUIElementsProvider = scenarioUIElementsProvider;

            m_patternPageModel.Update();
            m_macPageModel.Update();
            m_portPageModel.Update();
            m_expertModeBertPageModel.Update();

            AddReportSectionRxRate();
            AddReportSectionMismatch();
        }

        /// <summary>
        /// Add Rx rate reports in the table.
        /// </summary>
        private void AddReportSectionRxRate()
        {
            // The unit is turned into a localization key by enum name, for example Mbps looks up
            // "Design.Unit.Mbps".
            string rateUnitItem = GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            ReportTable macReportSectionTable = new ReportTable(Services, 1, 2, true, false);
            // The label reads "<utilization label> (<unit>):", so the unit appears in the label
            // cell rather than beside the number.
            macReportSectionTable[0][0] = new ReportTableRowItem(string.Format("{0} ({1}):", ((IModelElement)m_macPageModel.UtilizationTyped).Label, rateUnitItem));

            DoubleFormatter doubleFormatter = new DoubleFormatter(3, true);
            // Percent shows the model's utilization string as it is. Mbps and Gbps convert the
            // bits-per-second value and format it with the double formatter.
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                    macReportSectionTable[0][1] = new ReportTableRowItem(m_macPageModel.Utilization.Value);
                    break;

                case Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                    double mbpsValue = Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 7);
                    macReportSectionTable[0][1] = new ReportTableRowItem(doubleFormatter.GetString(mbpsValue));
                    break;

                case Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                    double gbpsValue = Design.Presentation.SuiConversion.ConvertBitpsToBandwidthRateUnit(m_macPageModel.UtilizationBpsTyped.Value, 8);
                    macReportSectionTable[0][1] = new ReportTableRowItem(doubleFormatter.GetString(gbpsValue));
                    break;
            }

            // The state is copied from the Utilization element whichever unit was displayed, and
            // cast by numeric value from DisplayState to EObjectState.
            macReportSectionTable[0][1].State = (EObjectState)(((IModelElement)m_macPageModel.Utilization).DisplayState);
            macReportSectionTable[0].State = EObjectState.ObjectStateEditable;
            AddComponent(macReportSectionTable);
        }

        /// <summary>
        /// Add Mismatch reports in the table.
        /// </summary>
        private void AddReportSectionMismatch()
        {
            // Three columns, with row 0 holding the item, count and rate headings.
            ReportTable patternReportSectionTable = new ReportTable(Services, 1, 3, true, false);
            patternReportSectionTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Item"));
            patternReportSectionTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Count"));
            patternReportSectionTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Rate"));
            ReportTableRow strGoodState = new ReportTableRow(3, Services);
            strGoodState[0] = new ReportTableRowItem(m_patternPageModel.Mismatch0.Label);
            // The count string is parsed with Int64Formatter and capped at 999999. Example:
            // "1234567" shows as "999999", while "42" passes through unchanged.
            string value = new Int64Formatter().GetValue(m_patternPageModel.Mismatch0.Count) > 999999 ? "999999" : m_patternPageModel.Mismatch0.Count; // value greater than 999 999 can't displayed wholly
            
            strGoodState[1] = new ReportTableRowItem(value);
            strGoodState[2] = new ReportTableRowItem(m_patternPageModel.Mismatch0.Rate);
            // The count and rate cells take the mismatch's display state, while the label cell and
            // the row stay editable.
            strGoodState[1].State = (EObjectState)(m_patternPageModel.Mismatch0.DisplayState);
            strGoodState[2].State = (EObjectState)(m_patternPageModel.Mismatch0.DisplayState);
            strGoodState.State = EObjectState.ObjectStateEditable;
            patternReportSectionTable.AddComponent(strGoodState);

            // Mismatch1 gets the same layout and the same cap, reusing the row variable.
            strGoodState = new ReportTableRow(3, Services);
            strGoodState[0] = new ReportTableRowItem(m_patternPageModel.Mismatch1.Label);

            value = new Int64Formatter().GetValue(m_patternPageModel.Mismatch1.Count) > 999999 ? "999999" : m_patternPageModel.Mismatch1.Count;// value greater than 999 999 can't displayed wholly
            strGoodState[1] = new ReportTableRowItem(value);
            strGoodState[2] = new ReportTableRowItem(m_patternPageModel.Mismatch1.Rate);
            strGoodState[1].State = (EObjectState)(m_patternPageModel.Mismatch1.DisplayState);
            strGoodState[2].State = (EObjectState)(m_patternPageModel.Mismatch1.DisplayState);

            strGoodState.State = EObjectState.ObjectStateEditable;
            patternReportSectionTable.AddComponent(strGoodState);

            AddComponent(patternReportSectionTable);
        }

        /// <summary>
        /// The localization key is built from the enum member's name, for example Gbps gives
        /// "Design.Unit.Gbps", so renaming a member changes which key is looked up.
        /// </summary>
        private string GetBandwidthUnitItem(Design.Presentation.SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }

        /// <summary>
        /// Resolves a key through the globalization service for the given language ID.
        /// </summary>
        private string GetString(string languageID, string key)
        {
            return Services.Globalization.GetString(languageID, key);
        }
    }
}
