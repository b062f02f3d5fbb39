/*
 * Builds the alarms part of a through-mode report when constructed. It fetches six page models,
 * has each one update, then fills a four-row, three-column table with the seconds each alarm has
 * counted on port 1 and port 2. The rows cover loss of signal, link down and frequency alarms,
 * while row 0 and column 0 hold headings. A cell shows its model's seconds and display state only
 * when that state is neither Unapplicable nor Pending; otherwise it shows a placeholder. The table
 * goes into an inner section that is added to this one, so all the work happens once, in the
 * constructor.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ThroughMode.Presentation;


namespace Ralsanex.Protocol.ThroughMode.Report
{
    public class ThroughModeAlarmReportSection : ReportSection
    {
        private const string BLANK_SPACE = " ";
        /// <summary>
        /// Placeholder written into any alarm cell whose source is Unapplicable or Pending.
        /// </summary>
        private const string PENDING_STATE = "--";

        /// <summary>
        /// The page models are looked up once in the constructor and used there to build the table.
        /// </summary>
        private readonly MacPort1PageModel m_macPort1PageModel;
        private readonly MacPort2PageModel m_macPort2PageModel;
        private readonly PcsPort1PageModel m_pcsPort1PageModel;
        private readonly PcsPort2PageModel m_pcsPort2PageModel;
        private readonly ThroughModeElectricalRJ45PageModel m_throughModeElectricalRJ45PageMode;
        private readonly ThroughModeOpticalPageModel m_throughModeOpticalPageModel;

        public ThroughModeAlarmReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The section title uses the shared design "Alarms" key, the same one
            // ThroughModeStringLoader.Alarms reads.
            Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");

            // Each model is requested by its type and the number 1. The direct cast throws
            // InvalidCastException if the provider returns an object of a different type.
            PageModelID id = new PageModelID(typeof(MacPort1PageModel), 1);
            m_macPort1PageModel = (MacPort1PageModel)this.PageModelProvider.GetPageModel(id);
            
            PageModelID id2 = new PageModelID(typeof(MacPort2PageModel), 1);
            m_macPort2PageModel = (MacPort2PageModel)this.PageModelProvider.GetPageModel(id2);
            
            PageModelID id3 = new PageModelID(typeof(PcsPort1PageModel), 1);
            m_pcsPort1PageModel = (PcsPort1PageModel) this.PageModelProvider.GetPageModel(id3);

            PageModelID id4 = new PageModelID(typeof(PcsPort2PageModel), 1);
            m_pcsPort2PageModel = (PcsPort2PageModel) this.PageModelProvider.GetPageModel(id4);
            
            
            m_throughModeElectricalRJ45PageMode = (ThroughModeElectricalRJ45PageModel)this.PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeElectricalRJ45PageModel), 1));
            
            m_throughModeOpticalPageModel = (ThroughModeOpticalPageModel)this.PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeOpticalPageModel), 1));

            
            // Update is called on every model before any DisplayState or Seconds below is read, so
            // the checks use what the models hold after that call.
            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();
            m_pcsPort1PageModel.Update();
            m_pcsPort2PageModel.Update();
            m_throughModeElectricalRJ45PageMode.Update();
            m_throughModeOpticalPageModel.Update();

            ReportSection section = new ReportSection(Services);
            // The table has rows 0 to 3 and columns 0 to 2. Row 0 is the header, column 0 holds
            // the alarm names, column 1 holds port 1 and column 2 holds port 2.
            ReportTable table = new ReportTable(Services, 4, 3, true, false);
            table[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageThroughMode.ID,"ThroughMode.Ethernet"));
            // Each port header joins the port title and the "Seconds" text with a single space.
            table[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Port1Title + BLANK_SPACE + m_macPort1PageModel.StringLoader.Seconds);
            table[0][2] = new ReportTableRowItem(m_macPort2PageModel.StringLoader.Port2Title + BLANK_SPACE + m_macPort1PageModel.StringLoader.Seconds);
            table[0].State = EObjectState.ObjectStateEditable;
            table[1][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.OpticalPort.Alarms.OptConnAlarmTypeRxLos")); 
            table[1][0].State = EObjectState.ObjectStateEditable;
            table[2][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LinkDown")); 
            table[2][0].State = EObjectState.ObjectStateEditable;
            table[3][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Frequency"));
            table[3][0].State = EObjectState.ObjectStateEditable;

            
            // Port 1 loss of signal reads only the optical model. DisplayState is cast to
            // EObjectState by its underlying value, so the two enums must keep matching numbers
            // for the cell state to be right.
            if (m_throughModeOpticalPageModel.Port1LOS.DisplayState != DisplayState.Unapplicable && m_throughModeOpticalPageModel.Port1LOS.DisplayState != DisplayState.Pending)
            {
                table[1][1] = new ReportTableRowItem(m_throughModeOpticalPageModel.Port1LOS.Seconds);
                table[1][1].State = (EObjectState)(m_throughModeOpticalPageModel.Port1LOS.DisplayState);
            }
            else
            {
                table[1][1] = new ReportTableRowItem(PENDING_STATE);
                // Placeholder cells get the editable state, the same state as the heading cells.
                table[1][1].State = EObjectState.ObjectStateEditable;
            }
          
            if (m_pcsPort1PageModel.LinkDown.DisplayState != DisplayState.Unapplicable && m_pcsPort1PageModel.LinkDown.DisplayState != DisplayState.Pending)
            {
                table[2][1] = new ReportTableRowItem(m_pcsPort1PageModel.LinkDown.Seconds);
                table[2][1].State = (EObjectState)(m_pcsPort1PageModel.LinkDown.DisplayState);
            
            }
            else
            {
                table[2][1] = new ReportTableRowItem(PENDING_STATE);
                table[2][1].State = EObjectState.ObjectStateEditable;
            }

            // The frequency alarm prefers the RJ45 model. It falls back to the optical model only
            // when the RJ45 state is Unapplicable or Pending, and shows the placeholder if both
            // are. For example, an RJ45 state of Unapplicable with the optical model in any other
            // state shows the optical seconds.
            if (m_throughModeElectricalRJ45PageMode.Port1FrequencyAlarm.DisplayState != DisplayState.Unapplicable && m_throughModeElectricalRJ45PageMode.Port1FrequencyAlarm.DisplayState != DisplayState.Pending)
            {
                table[3][1] = new ReportTableRowItem(m_throughModeElectricalRJ45PageMode.Port1FrequencyAlarm.Seconds);
                table[3][1].State = (EObjectState)(m_throughModeElectricalRJ45PageMode.Port1FrequencyAlarm.DisplayState);
            }
          else  if (m_throughModeOpticalPageModel.Port1FrequencyAlarm.DisplayState != DisplayState.Unapplicable && m_throughModeOpticalPageModel.Port1FrequencyAlarm.DisplayState != DisplayState.Pending)
            {
                table[3][1] = new ReportTableRowItem(m_throughModeOpticalPageModel.Port1FrequencyAlarm.Seconds);
                table[3][1].State = (EObjectState)(m_throughModeOpticalPageModel.Port1FrequencyAlarm.DisplayState);
            }
            else
            {
                table[3][1] = new ReportTableRowItem(PENDING_STATE);
                table[3][1].State = EObjectState.ObjectStateEditable;
            }

            // Port 2 cells follow the same rules as port 1, filling column 2 from the Port2
            // members.
            if (m_throughModeOpticalPageModel.Port2LOS.DisplayState != DisplayState.Unapplicable && m_throughModeOpticalPageModel.Port2LOS.DisplayState != DisplayState.Pending)
            {
                table[1][2] = new ReportTableRowItem(m_throughModeOpticalPageModel.Port2LOS.Seconds);
                table[1][2].State = (EObjectState)(m_throughModeOpticalPageModel.Port2LOS.DisplayState);
            }
            else
            {
                table[1][2] = new ReportTableRowItem(PENDING_STATE);
                table[1][2].State = EObjectState.ObjectStateEditable;
            }

            if (m_pcsPort2PageModel.LinkDown.DisplayState != DisplayState.Unapplicable && m_pcsPort2PageModel.LinkDown.DisplayState != DisplayState.Pending)
            {
                table[2][2] = new ReportTableRowItem(m_pcsPort2PageModel.LinkDown.Seconds);
                table[2][2].State = (EObjectState)(m_pcsPort2PageModel.LinkDown.DisplayState);
                
            }
            else
            {
                table[2][2] = new ReportTableRowItem(PENDING_STATE);
                table[2][2].State = EObjectState.ObjectStateEditable;
            }

            if (m_throughModeElectricalRJ45PageMode.Port2FrequencyAlarm.DisplayState != DisplayState.Unapplicable && m_throughModeElectricalRJ45PageMode.Port2FrequencyAlarm.DisplayState != DisplayState.Pending)
            {
                table[3][2] = new ReportTableRowItem(m_throughModeElectricalRJ45PageMode.Port2FrequencyAlarm.Seconds);
                table[3][2].State = (EObjectState)(m_throughModeElectricalRJ45PageMode.Port2FrequencyAlarm.DisplayState);
            }
            else if (m_throughModeOpticalPageModel.Port2FrequencyAlarm.DisplayState != DisplayState.Unapplicable && m_throughModeOpticalPageModel.Port2FrequencyAlarm.DisplayState != DisplayState.Pending)
            {
                table[3][2] = new ReportTableRowItem(m_throughModeOpticalPageModel.Port2FrequencyAlarm.Seconds);
                table[3][2].State = (EObjectState)(m_throughModeOpticalPageModel.Port2FrequencyAlarm.DisplayState);
            }
            else
            {
                table[3][2] = new ReportTableRowItem(PENDING_STATE);
                table[3][2].State = EObjectState.ObjectStateEditable;
            }

            // The table is wrapped in a separate section, which becomes a child of this one.
            section.AddComponent(table);
            this.AddComponent(section);
        }
    }
}
