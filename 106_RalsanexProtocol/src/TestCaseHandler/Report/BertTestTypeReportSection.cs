/*
 * Builds the test configuration report section for a bit error test. It fetches five page models,
 * updates them, and fills a main table with the no-traffic time and the pass/fail verdict mode,
 * then a sub-table with the bit error and SDT thresholds. The sub-table sits in a subsection,
 * which follows the main table inside one section added to this one. The row helpers share
 * m_currentRow, so they must run in the constructor's order: two rows of m_table, then a reset to
 * row 0 and two rows of m_subTable.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class BertTestTypeReportSection : ReportSection
    {
        private readonly EthernetPortPageModel m_portPageModel;
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly ExpertModePageModel m_expertModePageModel;
        private readonly ExpertModeBertPageModel m_expertModeBertPageModel;
        private readonly SdtConfigurationPageModel m_sdtConfigPageModel;

        private readonly ReportTable m_table;
        private readonly ReportTable m_subTable;
        private readonly ReportSection m_reportSection;
        private readonly ReportSection m_reportSubSection;
        /// <summary>
        /// Row cursor shared by all four row helpers; it starts at 0 for m_table and is set back to
        /// 0 by addThresholdRow.
        /// </summary>
        private int m_currentRow;

        public BertTestTypeReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");

            // Each model is looked up by its type and instance 1; the explicit cast throws
            // InvalidCastException if the provider returns another type.
            var pageModelIdEthernetPort = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel) PageModelProvider.GetPageModel(pageModelIdEthernetPort);

            var pageModelIdEthernetStream = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel) PageModelProvider.GetPageModel(pageModelIdEthernetStream);

            var pageModelIdExpertMode = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel) PageModelProvider.GetPageModel(pageModelIdExpertMode);

            var pageModelIdExpertBertMode = new PageModelID(typeof(ExpertModeBertPageModel), 1);
            m_expertModeBertPageModel = (ExpertModeBertPageModel) PageModelProvider.GetPageModel(pageModelIdExpertBertMode);

            var pageModelIdSdtConfiguration = new PageModelID(typeof(SdtConfigurationPageModel), 1);
            m_sdtConfigPageModel = (SdtConfigurationPageModel) PageModelProvider.GetPageModel(pageModelIdSdtConfiguration);

            // All five models are updated here, before any row helper reads their Label, Value or
            // DisplayState.
            m_portPageModel.Update();
            m_streamPageModel.Update();
            m_expertModePageModel.Update();
            m_expertModeBertPageModel.Update();
            m_sdtConfigPageModel.Update();

            m_reportSection    = new ReportSection(Services);
            m_reportSubSection = new ReportSection(Services);
            // m_table must exist before the two helpers below write rows 0 and 1 into it.
            m_table    = new ReportTable(Services, 2, 2, true, false);

            addNoTrafficTimeRow();
            addBERPassFailVerdictRow();

            // m_subTable is created only after the main table rows are written, because
            // addThresholdRow resets the shared cursor.
            m_subTable = new ReportTable(Services,2,2,true,false);

            addThresholdRow();
            addSDTThresholdRow();

            // The sub-table goes into the subsection, and the section gets the main table first,
            // then the subsection.
            m_reportSubSection.AddComponent(m_subTable);
            m_reportSection.AddComponent(m_table);
            m_reportSection.AddComponent(m_reportSubSection);
            AddComponent(m_reportSection);
        }

        private void addNoTrafficTimeRow()
        {
            m_table[m_currentRow][0] = new ReportTableRowItem(m_sdtConfigPageModel.SdtNoTrafficTime.Label);
            // The stored value is divided by 1000 before display, so a value of 2500 is shown as
            // 2.5; parsing and printing follow the current culture.
            m_table[m_currentRow][1] = new ReportTableRowItem(Convert.ToString(Convert.ToDouble(m_sdtConfigPageModel.SdtNoTrafficTime.Value) / 1000));
            m_table[m_currentRow].State = (EObjectState)(m_sdtConfigPageModel.SdtNoTrafficTime.DisplayState);
        }

        private void addBERPassFailVerdictRow()
        {
            // Moves to row 1, since addNoTrafficTimeRow filled row 0.
            m_currentRow++;

            PassFailVerdict passFailResult;

            // Expert mode off yields Disabled whatever the unit; with it on, the threshold unit
            // picks rate or count.
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
                passFailResult = PassFailVerdict.Disabled;
            else if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value == ThresholdUnit.ThresholdUnitRate)
                passFailResult = PassFailVerdict.BitErrorRate;
            else
                passFailResult = PassFailVerdict.BitErrorCount;

            m_table[m_currentRow][0] = new ReportTableRowItem(m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Label);
            // The enum member name, such as "BitErrorRate", is the key passed to the string loader
            // to get the displayed verdict text.
            m_table[m_currentRow][1] = new ReportTableRowItem(m_expertModeBertPageModel.StringLoader.GetVerdictThresholdItem(((object)passFailResult).ToString()));
            m_table[m_currentRow].State = (EObjectState)(m_expertModeBertPageModel.BitErrorThresholdUnitTyped.DisplayState);
        }

        private void addThresholdRow()
        {
            // The sub-table numbers its rows from 0, independent of the two rows already in
            // m_table.
            m_currentRow = 0;
            m_subTable[m_currentRow][0] = new ReportTableRowItem(m_expertModeBertPageModel.BitErrorThreshold.Label);
            m_subTable[m_currentRow][1] = new ReportTableRowItem(m_expertModeBertPageModel.BitErrorThreshold.Value);
            m_subTable[m_currentRow].State = (EObjectState)(m_expertModeBertPageModel.BitErrorThreshold.DisplayState);
        }

        private void addSDTThresholdRow()
        {
            m_currentRow++;
            m_subTable[m_currentRow][0] = new ReportTableRowItem(m_sdtConfigPageModel.SdtThreshold.Label);
            m_subTable[m_currentRow][1] = new ReportTableRowItem(ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigPageModel.SdtThreshold.Value)));
            // Unlike the other rows, this row's state is fixed rather than taken from the model's
            // DisplayState.
            m_subTable[m_currentRow].State = EObjectState.ObjectStateUnapplicable;
        }

        /// <summary>
        /// Divides the raw value by 1000 and formats the result with the mask "###0.00"; for
        /// example, 1500 becomes 1.5 before formatting.
        /// </summary>
        private string ReturnSDTThreshold(double val)
        {
            var formatter = new DoubleMaskFormatter("###0.00");
            var valueInDouble = val / 1000;
            string mystr;
            mystr = formatter.GetString(valueInDouble);
            return mystr;
        }
    }
}
