/*
 * Builds the error-counter part of the through mode report as a fixed table of seven rows and
 * three columns. The constructor does all the work. It fetches the MAC and PCS page models for
 * both ports and refreshes each one. It then fills a header row and six rows, one per error kind,
 * each with a label cell and one count cell per port. Each count cell copies the display state of
 * its counter, and the table is wrapped in a nested section that is added to this one.
 */
using System;
using System.Linq;
using System.Text;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
namespace Ralsanex.Protocol.ThroughMode.Report
{
    public class ThroughModeErrorReportSection : ReportSection
    {
        /// <summary>
        /// These page models are fetched and refreshed in the constructor and only read there: the
        /// MAC models feed the FCS to Undersize rows, and the PCS models feed the symbol row.
        /// </summary>
        readonly MacPort1PageModel m_macPort1PageModel;
        readonly MacPort2PageModel m_macPort2PageModel;
        readonly PcsPort1PageModel m_pcsPort1PageModel;
        readonly PcsPort2PageModel m_pcsPort2PageModel;
        private const string BLANK_SPACE = " ";

        public ThroughModeErrorReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Errors");

            // Every model is requested with instance number 1 and cast straight to its concrete
            // type, so the provider must return that type for the ID.
            PageModelID macPort1PageModelId = new PageModelID(typeof(MacPort1PageModel), 1);
            m_macPort1PageModel = (MacPort1PageModel)PageModelProvider.GetPageModel(macPort1PageModelId);
            PageModelID macPort2PageModelId = new PageModelID(typeof(MacPort2PageModel), 1);
            m_macPort2PageModel = (MacPort2PageModel)PageModelProvider.GetPageModel(macPort2PageModelId);
            PageModelID pcsPort1PageModelId = new PageModelID(typeof(PcsPort1PageModel), 1);
            m_pcsPort1PageModel = (PcsPort1PageModel)PageModelProvider.GetPageModel(pcsPort1PageModelId);
            PageModelID pcsPort2PageModelId = new PageModelID(typeof(PcsPort2PageModel), 1);
            m_pcsPort2PageModel = (PcsPort2PageModel)PageModelProvider.GetPageModel(pcsPort2PageModelId);

            // Each model is refreshed before any value is read, so the counts below are taken
            // after the refresh.
            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();
            m_pcsPort1PageModel.Update();
            m_pcsPort2PageModel.Update();

            ReportSection errorReport = new ReportSection(Services);
            // Seven rows hold a header and six error kinds; the three columns hold the label, then
            // port 1, then port 2.
            ReportTable table = new ReportTable(Services, 7, 3, true, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageThroughMode.ID, "ThroughMode.Ethernet"));
            // Both port header titles are read from the port 1 MAC model's string loader, and each
            // is joined to the Count label with a single space.
            table[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Port1Title + BLANK_SPACE + m_macPort1PageModel.StringLoader.Count);
            table[0][2] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Port2Title + BLANK_SPACE + m_macPort1PageModel.StringLoader.Count);
            // The header row is marked read-only as a whole, whereas the data rows set state per
            // cell so each count can keep its own display state.
            table[0].State = EObjectState.ObjectStateReadOnly;
            //row 1 - PCS
            table[1][0] = new ReportTableRowItem(m_pcsPort1PageModel.StringLoader.Symbol);
            table[1][0].State = EObjectState.ObjectStateReadOnly;
            // The symbol row is the only one fed from the PCS models; its port 1 and port 2 cells
            // take their counts from the two separate PCS page models.
            table[1][1] = new ReportTableRowItem(m_pcsPort1PageModel.Symbol.Count);
            // The cast converts by underlying integer value, so DisplayState and EObjectState must
            // be numbered alike for the cell to get the matching state.
            table[1][1].State = (EObjectState)(m_pcsPort1PageModel.Symbol.DisplayState);
            table[1][2] = new ReportTableRowItem(m_pcsPort2PageModel.Symbol.Count);
            table[1][2].State = (EObjectState)(m_pcsPort2PageModel.Symbol.DisplayState);
            //row 2 - FCS
            table[2][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.FCS);
            table[2][0].State = EObjectState.ObjectStateReadOnly;
            table[2][1] = new ReportTableRowItem(m_macPort1PageModel.FCS.Count);
            table[2][1].State = (EObjectState)(m_macPort1PageModel.FCS.DisplayState);
            table[2][2] = new ReportTableRowItem(m_macPort2PageModel.FCS.Count);
            table[2][2].State = (EObjectState)(m_macPort2PageModel.FCS.DisplayState);

            //row 3 - Alignment
            table[3][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Alignment);
            table[3][0].State = EObjectState.ObjectStateReadOnly;
            table[3][1] = new ReportTableRowItem(m_macPort1PageModel.Alignment.Count);
            table[3][1].State = (EObjectState)(m_macPort1PageModel.Alignment.DisplayState);
            table[3][2] = new ReportTableRowItem(m_macPort2PageModel.Alignment.Count);
            table[3][2].State = (EObjectState)(m_macPort2PageModel.Alignment.DisplayState);

            //row 4 - Jabber Giant
            table[4][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.JabberGiant);
            table[4][0].State = EObjectState.ObjectStateReadOnly;
            table[4][1] = new ReportTableRowItem(m_macPort1PageModel.Jabber.Count);
            table[4][1].State = (EObjectState)(m_macPort1PageModel.Jabber.DisplayState);
            table[4][2] = new ReportTableRowItem(m_macPort2PageModel.Jabber.Count);
            table[4][2].State = (EObjectState)(m_macPort2PageModel.Jabber.DisplayState);

            //row 5 - Runt
            table[5][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Runt);
            table[5][0].State = EObjectState.ObjectStateReadOnly;
            table[5][1] = new ReportTableRowItem(m_macPort1PageModel.Runt.Count);
            table[5][1].State = (EObjectState)(m_macPort1PageModel.Runt.DisplayState);
            table[5][2] = new ReportTableRowItem(m_macPort2PageModel.Runt.Count);
            table[5][2].State = (EObjectState)(m_macPort2PageModel.Runt.DisplayState);

            //row 6 - Undersize
            table[6][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Undersize);
            table[6][0].State = EObjectState.ObjectStateReadOnly;
            table[6][1] = new ReportTableRowItem(m_macPort1PageModel.Undersize.Count);
            table[6][1].State = (EObjectState)(m_macPort1PageModel.Undersize.DisplayState);
            table[6][2] = new ReportTableRowItem(m_macPort2PageModel.Undersize.Count);
            table[6][2].State = (EObjectState)(m_macPort2PageModel.Undersize.DisplayState);

            // The table goes into its own section, and that section, not the table, is added to
            // this one.
            errorReport.AddComponent(table);

            //save to root
            AddComponent(errorReport);
        }
    }
}
