/*
 * Builds the test-setup section of a report from the Ethernet port page model. The constructor
 * fetches that model, refreshes it with Update, sets a localized title and then calls
 * AddReportSectionTestConfiguration. That method fills a four-by-four table: rows 0 and 2 hold
 * port labels, and rows 1 and 3 hold the same type, speed and duplex values, each with a state
 * cast from the model control's display state. At one selection index each, the speed and duplex
 * cells show the negotiated result or a pending marker instead of the configured selection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
namespace Ralsanex.Protocol.ThroughMode.Report
{
    public class ThroughmodeTestConfigurationReportSection : ReportSection
    {
        private const string COLON_SEPERATOR = ":";
        /// <summary>
        /// Marker written into the speed and duplex cells while auto-negotiation is still running.
        /// </summary>
        private const string STATE_PENDING = "--";
        private readonly EthernetPortPageModel m_portPageModel;

        public ThroughmodeTestConfigurationReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The model is looked up by its type together with instance number 1.
            PageModelID pageModelID = new PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1);
            m_portPageModel = (Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel)PageModelProvider.GetPageModel(pageModelID);
            // Refreshes the model before any of its controls are read below.
            m_portPageModel.Update();
            Title = Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.TestSetup");
            // Runs last because the table reads m_portPageModel, which must already be fetched and
            // updated.
            AddReportSectionTestConfiguration();
        }

        protected void AddReportSectionTestConfiguration()
        {
            ReportSection reportSection = new ReportSection(Services);
            // Four rows by four columns; only columns 0, 1 and 2 (type, speed, duplex) are written
            // in this method.
            ReportTable reportTable = new ReportTable(Services, 4, 4, false, false);
            // Label rows 0 and 2 get a colon appended to the localized text and an editable row
            // state.
            reportTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageThroughMode.ID, "ThroughMode.Port") + ":");
            reportTable[0].State = EObjectState.ObjectStateEditable;
            reportTable[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageThroughMode.ID, "ThroughMode.Port2") + ":");
            reportTable[2].State = EObjectState.ObjectStateEditable;
            // Rows 1 and 3 are filled from the same model fields, so both value rows show
            // identical text and states.
            reportTable[1][0] = new ReportTableRowItem(m_portPageModel.Port1Type.SelectedValue);
            reportTable[1][0].State = (EObjectState)(m_portPageModel.Port1Type.DisplayState);
            reportTable[3][0] = new ReportTableRowItem(m_portPageModel.Port1Type.SelectedValue);
            reportTable[3][0].State = (EObjectState)(m_portPageModel.Port1Type.DisplayState);
            // Speed cells are written only when the speed control is neither Unsupported nor
            // Unapplicable; otherwise column 1 of rows 1 and 3 is left unset.
            if (m_portPageModel.Speed.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_portPageModel.Speed.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
            {
                // At selection index 3 the configured speed is not shown; the cell depends on
                // negotiation status instead. Negotiating gives "--" and Completed gives the text
                // for AutoSpeedStatus; any other status, or an unsupported or unapplicable status
                // control, leaves the cells unset.
                if(m_portPageModel.Speed.SelectedIndex == 3)
                {
                    if (m_portPageModel.NegotiationStatus.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_portPageModel.NegotiationStatus.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
                    {
                        switch (m_portPageModel.NegotiationStatus.Value)
                        {
                            case EAutoNegotiationState.AutoNegotiationStateNegotiating:
                                reportTable[1][1] = new ReportTableRowItem(STATE_PENDING);
                                reportTable[1][1].State = EObjectState.ObjectStateEditable;
                                reportTable[3][1] = new ReportTableRowItem(STATE_PENDING);
                                reportTable[3][1].State = EObjectState.ObjectStateEditable;
                                break;
                            case EAutoNegotiationState.AutoNegotiationStateCompleted:
                                // The negotiated speed value is turned into text with ToString and
                                // mapped through StringLoader.GetSpeedItem to its display string.
                                reportTable[1][1] = new ReportTableRowItem(m_portPageModel.StringLoader.GetSpeedItem(m_portPageModel.AutoSpeedStatus.Value.ToString()));
                                reportTable[1][1].State = (EObjectState)(m_portPageModel.AutoSpeedStatus.DisplayState);
                                reportTable[3][1] = new ReportTableRowItem(m_portPageModel.StringLoader.GetSpeedItem(m_portPageModel.AutoSpeedStatus.Value.ToString()));
                                reportTable[3][1].State = (EObjectState)(m_portPageModel.AutoSpeedStatus.DisplayState);
                                break;
                        }
                    }
                }
                else
                {
                    // Any other index shows the selected speed text with the speed control's own
                    // display state.
                    reportTable[1][1] = new ReportTableRowItem(m_portPageModel.Speed.SelectedValue);
                    reportTable[1][1].State = (EObjectState)(m_portPageModel.Speed.DisplayState);
                    reportTable[3][1] = new ReportTableRowItem(m_portPageModel.Speed.SelectedValue);
                    reportTable[3][1].State = (EObjectState)(m_portPageModel.Speed.DisplayState);
                }
            }
            // Duplex follows the same pattern as speed, with index 2 as the selection that
            // switches to the negotiation status.
            if (m_portPageModel.Duplex.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_portPageModel.Duplex.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
            {
                if (m_portPageModel.Duplex.SelectedIndex == 2)
                {
                    if (m_portPageModel.NegotiationStatus.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && m_portPageModel.NegotiationStatus.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
                    {
                        switch (m_portPageModel.NegotiationStatus.Value)
                        {
                            case EAutoNegotiationState.AutoNegotiationStateNegotiating:
                                reportTable[1][2] = new ReportTableRowItem(STATE_PENDING);
                                reportTable[1][2].State = EObjectState.ObjectStateEditable;
                                reportTable[3][2] = new ReportTableRowItem(STATE_PENDING);
                                reportTable[3][2].State = EObjectState.ObjectStateEditable;
                                break;
                            case EAutoNegotiationState.AutoNegotiationStateCompleted:
                                // The negotiated duplex value is mapped through GetDuplexItem,
                                // just as speed uses GetSpeedItem.
                                reportTable[1][2] = new ReportTableRowItem(m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));
                                reportTable[1][2].State = (EObjectState)(m_portPageModel.AutoDuplexStatus.DisplayState);
                                reportTable[3][2] = new ReportTableRowItem(m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));
                                reportTable[3][2].State = (EObjectState)(m_portPageModel.AutoDuplexStatus.DisplayState);
                                break;
                        }
                    }
                }
                else
                {
                    reportTable[1][2] = new ReportTableRowItem(m_portPageModel.Duplex.SelectedValue);
                    reportTable[1][2].State = (EObjectState)(m_portPageModel.Duplex.DisplayState);
                    reportTable[3][2] = new ReportTableRowItem(m_portPageModel.Duplex.SelectedValue);
                    reportTable[3][2].State = (EObjectState)(m_portPageModel.Duplex.DisplayState);
                }
            }
            // Row 1 takes its overall state from its speed cell, so it mirrors whichever state
            // column 1 was given above; row 3's row state is not set here.
            reportTable[1].State = reportTable[1][1].State;
            // The table goes into a nested ReportSection, and that section is then added as a
            // component of this one.
            reportSection.AddComponent(reportTable);
            AddComponent(reportSection);
        }
    }
}
