/*
 * Builds a one-row, five-column report table describing an Ethernet port: a port label, the port
 * identifier, the port type, the speed and the duplex mode. The constructor gets the port page
 * model with instance number 1 from the provider and calls Update on it. Only then does it build
 * the table, so the cells hold the model's values at construction time and are not refreshed
 * later. The speed and duplex cells show either the selected value or, for one particular selected
 * index, the auto-negotiation result.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.InterfaceSetup.Report
{
	public class CableTestStructureReportSection : ReportSection
	{
        /// <summary>
        /// Page model read by AddReportSection; it is assigned once in the constructor before
        /// AddReportSection runs.
        /// </summary>
        readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Text shown in the speed or duplex cell while auto-negotiation is still in progress.
        /// </summary>
        private const string PENDING_STATE      = "--";
        private const string COLON_SEPERATOR    = ":";


		public CableTestStructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
		{
            this.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestInterface");

			PageModelID id = new PageModelID(typeof(EthernetPortPageModel), 1);
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id);
            // Update runs before the table is built so the cells read current model values rather
            // than whatever the model held earlier.
            m_portPageModel.Update();

            AddReportSection();			
		}

		public void AddReportSection()
		{   
            ReportSection section = new ReportSection(Services);
            // One row and five columns; the cells at column indexes 0 to 4 are filled below.
            ReportTable table = new ReportTable(Services, 1, 5, false, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Ethernet.Title.Port") + COLON_SEPERATOR);
            table[0][0].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            table[0][1] = new ReportTableRowItem(m_portPageModel.PortId.SelectedValue);
            table[0][1].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            table[0][2] = new ReportTableRowItem(m_portPageModel.Port1Type.SelectedValue);
            // The cell state is the model's display state, cast to EObjectState.
            table[0][2].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.Port1Type.DisplayState);

            // When Speed's selected index is 3, the column shows the negotiated result instead of
            // the selection. It shows the pending text while negotiating and the localized auto
            // speed once negotiation has completed; for any other negotiation status this cell is
            // not assigned here.
            if (m_portPageModel.Speed.SelectedIndex == 3)
            {
                if (m_portPageModel.NegotiationStatus.Value == Ralsanex.Protocol.Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateNegotiating)
                {
                    table[0][3] = new ReportTableRowItem(PENDING_STATE);
                    table[0][3].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateUnapplicable;
                }
                else if (m_portPageModel.NegotiationStatus.Value == Ralsanex.Protocol.Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateCompleted)
                {
                    table[0][3] = new ReportTableRowItem(m_portPageModel.StringLoader.GetSpeedItem(m_portPageModel.AutoSpeedStatus.Value.ToString()));
                    table[0][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.AutoSpeedStatus.DisplayState);
                }
            }
            else
            {
                table[0][3] = new ReportTableRowItem(m_portPageModel.Speed.SelectedValue);
                table[0][3].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.Speed.DisplayState);
            }

            // Same scheme as the speed column, keyed on Duplex's selected index 2 and on the auto
            // duplex status.
            if (m_portPageModel.Duplex.SelectedIndex == 2)
            {
                if (m_portPageModel.NegotiationStatus.Value == Ralsanex.Protocol.Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateNegotiating)
                {
                    table[0][4] = new ReportTableRowItem(PENDING_STATE);
                    table[0][4].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateUnapplicable;
                }
                else if (m_portPageModel.NegotiationStatus.Value == Ralsanex.Protocol.Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateCompleted)
                {
                    table[0][4] = new ReportTableRowItem(m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));
                    table[0][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.AutoDuplexStatus.DisplayState);
                }
            }
            else
            {
                table[0][4] = new ReportTableRowItem(m_portPageModel.Duplex.SelectedValue);
                table[0][4].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_portPageModel.Duplex.DisplayState);
            }
            // The row takes the label cell's state, which is always editable, so the row state
            // does not follow the port-type, speed or duplex states.
            table[0].State = table[0][0].State;
            section.AddComponent(table);
            this.AddComponent(section);
        }
    }
}
