/*
 * Builds the alarms section of an RFC 2544 report and, when port 1 uses the 10 Gigabit WAN optical
 * interface, appends rows for WIS alarms. The constructor reads the interface type from the
 * simplified test configuration. On a WAN interface it fetches and refreshes the WIS page model,
 * then fills the inherited table through AddReportSectionWisAlarm, and in every case it adds that
 * table to the section afterwards. For any other interface, or when no WIS page model is returned,
 * the table is added without WIS rows.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// rfc alarm part of report
    /// </summary>
    public class Rfc2544AlarmsReportSection : AlarmsReportSection
    {
        /// <summary/>
        private const string EQUAL_STRING = " =";

        /// <summary>
        /// Stays null unless the interface is WAN and the page model lookup succeeds; only in that
        /// case is AddReportSectionWisAlarm called, and that method reads this field without a null
        /// check.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;

        /// <summary>
        /// Constructor
        /// </summary>
        public Rfc2544AlarmsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The provider is cast to IProtocolModelProviderProvider to reach the scenario model
            // provider that holds the test configuration.
            var testConfiguration = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
            //Wis
            var interfacetype = testConfiguration.GetInterfaceType(EPortId.PortId1);
            // Only port 1's interface type decides whether WIS rows are added.
            if (interfacetype == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // Requests instance 1 of WisPageModel.
                var wispageid = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wispageid);
                if (m_wisPageModel != null)
                { 
                    // Update runs before the rows are built, so the labels and seconds copied into
                    // them reflect the refreshed model.
                    m_wisPageModel.Update();
                    // Because this is a virtual call made from a constructor, an override runs
                    // before any derived constructor body, so it cannot rely on fields that body
                    // sets.
                    AddReportSectionWisAlarm();
                }
            }
            // The table is added on every path, with or without WIS rows.
            AddComponent(m_table);
        }

        /// <summary>
        /// Appends two-column rows to the table: first a heading row with the WIS menu label, then
        /// one row per WIS alarm holding its label followed by " =" and its seconds count. Rows
        /// appear in the report in the order they are added here.
        /// </summary>
        protected virtual void AddReportSectionWisAlarm()
        {
            var rowWisAlarm1 = new ReportTableRow(2, Services);
            rowWisAlarm1[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.WISMenu"));
            // The heading row is marked unapplicable and leaves its second cell unset.
            rowWisAlarm1.State = EObjectState.ObjectStateUnapplicable;
            m_table.AddComponent(rowWisAlarm1);

            var rowWisAlarmSef = new ReportTableRow(2, Services);
            rowWisAlarmSef[0] = new ReportTableRowItem(m_wisPageModel.Sef.Label + EQUAL_STRING);
            rowWisAlarmSef[1] = new ReportTableRowItem(m_wisPageModel.Sef.Seconds);
            // Most alarm rows are editable regardless of their values.
            rowWisAlarmSef.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmSef);

            var rowWisAlarmLof = new ReportTableRow(2, Services);
            rowWisAlarmLof[0] = new ReportTableRowItem(m_wisPageModel.Lof.Label + EQUAL_STRING);
            rowWisAlarmLof[1] = new ReportTableRowItem(m_wisPageModel.Lof.Seconds);
            rowWisAlarmLof.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmLof);

            var rowWisAlarmAis = new ReportTableRow(2, Services);
            rowWisAlarmAis[0] = new ReportTableRowItem(m_wisPageModel.AisL.Label + EQUAL_STRING);
            rowWisAlarmAis[1] = new ReportTableRowItem(m_wisPageModel.AisL.Seconds);
            rowWisAlarmAis.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmAis);

            var rowWisAlarmAisRdi = new ReportTableRow(2, Services);
            rowWisAlarmAisRdi[0] = new ReportTableRowItem(m_wisPageModel.RdiL.Label + EQUAL_STRING);
            rowWisAlarmAisRdi[1] = new ReportTableRowItem(m_wisPageModel.RdiL.Seconds);
            rowWisAlarmAisRdi.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmAisRdi);

            var rowWisAlarmAisP = new ReportTableRow(2, Services);
            rowWisAlarmAisP[0] = new ReportTableRowItem(m_wisPageModel.AisP.Label + EQUAL_STRING);
            rowWisAlarmAisP[1] = new ReportTableRowItem(m_wisPageModel.AisP.Seconds);
            rowWisAlarmAisP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmAisP);

            var rowWisAlarmRdiP = new ReportTableRow(2, Services);
            rowWisAlarmRdiP[0] = new ReportTableRowItem(m_wisPageModel.RdiP.Label + EQUAL_STRING);
            rowWisAlarmRdiP[1] = new ReportTableRowItem(m_wisPageModel.RdiP.Seconds);
            rowWisAlarmRdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmRdiP);

            var rowWisAlarmLcdP = new ReportTableRow(2, Services);
            rowWisAlarmLcdP[0] = new ReportTableRowItem(m_wisPageModel.LcdP.Label + EQUAL_STRING);
            rowWisAlarmLcdP[1] = new ReportTableRowItem(m_wisPageModel.LcdP.Seconds);
            rowWisAlarmLcdP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmLcdP);

            var rowWisAlarmLopP = new ReportTableRow(2, Services);
            rowWisAlarmLopP[0] = new ReportTableRowItem(m_wisPageModel.LopP.Label + EQUAL_STRING);
            rowWisAlarmLopP[1] = new ReportTableRowItem(m_wisPageModel.LopP.Seconds);
            rowWisAlarmLopP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisAlarmLopP);


            // The PLM-P and UNEQ-P rows share this state: editable when PLM/UNEQ monitoring is on,
            // otherwise the default EObjectState value.
            var stateRow = default(EObjectState);
            // The monitoring status is read through IValueModelElement<bool> to get its boolean
            // value.
            if (((IValueModelElement<bool>)m_wisPageModel.PlmUneqMonitoringStatus).Value)
                stateRow = EObjectState.ObjectStateEditable;
            var rowWisAlarmPlmP = new ReportTableRow(2, Services);
            rowWisAlarmPlmP[0] = new ReportTableRowItem(m_wisPageModel.PlmP.Label + EQUAL_STRING);
            rowWisAlarmPlmP[1] = new ReportTableRowItem(m_wisPageModel.PlmP.Seconds);
            rowWisAlarmPlmP.State = stateRow;
            m_table.AddComponent(rowWisAlarmPlmP);

            var rowWisAlarmUneqP = new ReportTableRow(2, Services);
            rowWisAlarmUneqP[0] = new ReportTableRowItem(m_wisPageModel.UneqP.Label + EQUAL_STRING);
            rowWisAlarmUneqP[1] = new ReportTableRowItem(m_wisPageModel.UneqP.Seconds);
            rowWisAlarmUneqP.State = stateRow;
            m_table.AddComponent(rowWisAlarmUneqP);

            // The ERDI-P row and the link row that follows are again always editable.
            var rowWisErdiP = new ReportTableRow(2, Services);
            rowWisErdiP[0] = new ReportTableRowItem(m_wisPageModel.ErdiP.Label + EQUAL_STRING);
            rowWisErdiP[1] = new ReportTableRowItem(m_wisPageModel.ErdiP.Seconds);
            rowWisErdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisErdiP);

            var rowWisLink = new ReportTableRow(2, Services);
            rowWisLink[0] = new ReportTableRowItem(m_wisPageModel.LinkWis.Label + EQUAL_STRING);
            rowWisLink[1] = new ReportTableRowItem(m_wisPageModel.LinkWis.Seconds);
            rowWisLink.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisLink);
        }
    }
}
