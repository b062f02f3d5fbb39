/*
 * Builds the traffic generation alarm report section by reading the traffic generation result page
 * model and, when port 1 is a 10G WAN optical interface, the WIS page model. It then fills the
 * table held by the AlarmsReportSection base with two-column rows. All the work happens in the
 * constructor, in this order: fetch the models, optionally add the WIS title and alarm rows, add
 * the QoS title, add the frame loss and out-of-sequence rows, and finally add the table itself as
 * a component. Each alarm row pairs a label in column 0 with the model's Seconds value in column
 * 1, while title rows fill only column 0. Titles and result rows are marked read-only and WIS
 * alarm rows editable, except that two WIS rows become unapplicable when PLM/UNEQ monitoring is
 * off.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Report;

using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Stream.Report
{
    /// <summary>
    /// Traffic generation alarm report section
    /// </summary>
    public sealed class TrafficGenAlarmReportSection : AlarmsReportSection
    {
        #region Private members
        /// <summary>
        /// Traffic Gen Result Page Model
        /// </summary>
        private readonly TrafficGenResultPageModel m_trafficGenResultPageModel;

        /// <summary>
        /// Wis Page Model
        /// </summary>
        private readonly WisPageModel m_wisPageModel;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TrafficGenAlarmReportSection"/> class.
        /// </summary>
        /// <param name="provider">The page model evironment.</param>
        /// <param name="servicesProvider">The common services provider.</param>
        public TrafficGenAlarmReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The simplified test configuration comes from the scenario model provider and is used
            // only for the port 1 interface-type check below. The cast assumes the page model
            // provider also implements IProtocolModelProviderProvider.
            ISimplifiedTestConfiguration test = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

            // The result page model is looked up by its type with id argument 1. The result is
            // cast directly and not checked for null, so the frame loss and out-of-sequence rows
            // below depend on the lookup finding it.
            PageModelID resultPageModelID = new PageModelID(typeof(TrafficGenResultPageModel), 1);
            m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(resultPageModelID);

            // WIS rows are added only when port 1 reports the 10G WAN optical interface type. For
            // any other type, m_wisPageModel stays null and no WIS rows are produced.
            if (test.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID wisPageModelID = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelID);

                // A lookup that returns null skips the WIS section without any error.
                // AddReportSectionWisAlarm reads m_wisPageModel with no null check of its own, so
                // it must only be called from inside this guard.
                if (m_wisPageModel != null)
                {
                    // Update runs before AddReportSectionWisAlarm reads any label or Seconds value
                    // from the WIS model.
                    m_wisPageModel.Update();
                    AddReportSectionWisAlarm();
                }
            }

            // The order of rows in the table follows these calls: the optional WIS rows first,
            // then the QoS title, then the frame loss and out-of-sequence rows.
            AddQosSection();
           
            AddReportSectionAlarmFrameLoss();
            AddReportSectionAlarmOutOfSequence();

            // The table is added to the section only after every row has been placed in it.
            AddComponent(m_table);
        }

        #endregion

        /// <summary>
        /// Adds the WIS alarm section.
        /// </summary>
        private void AddReportSectionWisAlarm()
        {
            //Wis Title
            ReportTableRow rowWisTitle = new ReportTableRow(2, Services);
            // This title row fills only column 0, with the localized WIS menu string, and is
            // marked read-only.
            rowWisTitle[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.WISMenu"));
            rowWisTitle.State = EObjectState.ObjectStateReadOnly;
            m_table.AddComponent(rowWisTitle);

            //SEF
            ReportTableRow rowWisConfigSef = new ReportTableRow(2, Services);
            // Each WIS alarm row appends " =" to the model label, unlike the traffic result rows
            // further down, which use the bare label. Column 1 holds the alarm's Seconds value.
            rowWisConfigSef[0] = new ReportTableRowItem(m_wisPageModel.Sef.Label + " =");
            rowWisConfigSef[1] = new ReportTableRowItem(m_wisPageModel.Sef.Seconds);
            rowWisConfigSef.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigSef);

            //LOF
            ReportTableRow rowWisConfigLof = new ReportTableRow(2, Services);
            rowWisConfigLof[0] = new ReportTableRowItem(m_wisPageModel.Lof.Label + " =");
            rowWisConfigLof[1] = new ReportTableRowItem(m_wisPageModel.Lof.Seconds);
            rowWisConfigLof.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigLof);

            //AIS-L
            ReportTableRow rowWisConfigAisL = new ReportTableRow(2, Services);
            rowWisConfigAisL[0] = new ReportTableRowItem(m_wisPageModel.AisL.Label + " =");
            rowWisConfigAisL[1] = new ReportTableRowItem(m_wisPageModel.AisL.Seconds);
            rowWisConfigAisL.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigAisL);

            //RDI-L
            ReportTableRow rowWisConfigRdiL = new ReportTableRow(2, Services);
            rowWisConfigRdiL[0] = new ReportTableRowItem(m_wisPageModel.RdiL.Label + " =");
            rowWisConfigRdiL[1] = new ReportTableRowItem(m_wisPageModel.RdiL.Seconds);
            rowWisConfigRdiL.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigRdiL);

            //AIS-P
            ReportTableRow rowWisConfigAisP = new ReportTableRow(2, Services);
            rowWisConfigAisP[0] = new ReportTableRowItem(m_wisPageModel.AisP.Label + " =");
            rowWisConfigAisP[1] = new ReportTableRowItem(m_wisPageModel.AisP.Seconds);
            rowWisConfigAisP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigAisP);

            //RDI-P
            ReportTableRow rowWisConfigRdiP = new ReportTableRow(2, Services);
            rowWisConfigRdiP[0] = new ReportTableRowItem(m_wisPageModel.RdiP.Label + " =");
            rowWisConfigRdiP[1] = new ReportTableRowItem(m_wisPageModel.RdiP.Seconds);
            rowWisConfigRdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigRdiP);

            //LCD-P
            ReportTableRow rowWisConfigLcdP = new ReportTableRow(2, Services);
            rowWisConfigLcdP[0] = new ReportTableRowItem(m_wisPageModel.LcdP.Label + " =");
            rowWisConfigLcdP[1] = new ReportTableRowItem(m_wisPageModel.LcdP.Seconds);
            rowWisConfigLcdP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigLcdP);

            //LOP-P
            ReportTableRow rowWisConfigLopP = new ReportTableRow(2, Services);
            rowWisConfigLopP[0] = new ReportTableRowItem(m_wisPageModel.LopP.Label + " =");
            rowWisConfigLopP[1] = new ReportTableRowItem(m_wisPageModel.LopP.Seconds);
            rowWisConfigLopP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigLopP);

            //Conditional rows
            EObjectState conditionalTraceState = EObjectState.ObjectStateUnapplicable;

            // The monitoring status is read through IValueModelElement<bool>. When it is false,
            // the PLM-P and UNEQ-P rows keep the unapplicable state, while every other WIS row is
            // editable.
            if (((IValueModelElement<bool>)m_wisPageModel.PlmUneqMonitoringStatus).Value)
            {
                conditionalTraceState = EObjectState.ObjectStateEditable;
            }

            //PLM-P
            ReportTableRow rowWisConfigPlmP = new ReportTableRow(2, Services);
            rowWisConfigPlmP[0] = new ReportTableRowItem(m_wisPageModel.PlmP.Label + " =");
            rowWisConfigPlmP[1] = new ReportTableRowItem(m_wisPageModel.PlmP.Seconds);
            // This row takes the state chosen above instead of a fixed editable state, as does the
            // UNEQ-P row that follows.
            rowWisConfigPlmP.State = conditionalTraceState;
            m_table.AddComponent(rowWisConfigPlmP);

            //UNEQ-P
            ReportTableRow rowWisConfigUneqP = new ReportTableRow(2, Services);
            rowWisConfigUneqP[0] = new ReportTableRowItem(m_wisPageModel.UneqP.Label + " =");
            rowWisConfigUneqP[1] = new ReportTableRowItem(m_wisPageModel.UneqP.Seconds);
            rowWisConfigUneqP.State = conditionalTraceState;
            m_table.AddComponent(rowWisConfigUneqP);

            //ERDI-P
            ReportTableRow rowWisConfigErdiP = new ReportTableRow(2, Services);
            rowWisConfigErdiP[0] = new ReportTableRowItem(m_wisPageModel.ErdiP.Label + " =");
            rowWisConfigErdiP[1] = new ReportTableRowItem(m_wisPageModel.ErdiP.Seconds);
            // ERDI-P comes after the conditional rows but is always editable, whatever the
            // PLM/UNEQ monitoring status is.
            rowWisConfigErdiP.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigErdiP);

            // LINK
            ReportTableRow rowWisConfigLinkWis = new ReportTableRow(2, Services);
            rowWisConfigLinkWis[0] = new ReportTableRowItem(m_wisPageModel.LinkWis.Label + " =");
            rowWisConfigLinkWis[1] = new ReportTableRowItem(m_wisPageModel.LinkWis.Seconds);
            rowWisConfigLinkWis.State = EObjectState.ObjectStateEditable;
            m_table.AddComponent(rowWisConfigLinkWis);
        }

        #region Traffic Gen Section

        /// <summary>
        /// Adds the QoS section title.
        /// </summary>
        private void AddQosSection()
        {
            ReportTableRow rowQos = new ReportTableRow(2, Services);
            // The QoS row is a title with only column 0 filled, placed between the WIS rows and
            // the traffic alarm rows.
            rowQos[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Qos"));
            rowQos.State = EObjectState.ObjectStateReadOnly;
            m_table.AddComponent(rowQos);       
        }
        
        /// <summary>
        /// Adds the report section alarm frame loss.
        /// </summary>
        private void AddReportSectionAlarmFrameLoss()
        {
            ReportTableRow rowAlarmFrameLoss = new ReportTableRow(2, Services);
            rowAlarmFrameLoss[0] = new ReportTableRowItem(m_trafficGenResultPageModel.FrameLoss.Label);
            rowAlarmFrameLoss[1] = new ReportTableRowItem(m_trafficGenResultPageModel.FrameLoss.Seconds);
            // The value cell takes its state from the result model's DisplayState through a
            // numeric cast to EObjectState, so the two enums' values must correspond. The row as a
            // whole stays read-only.
            rowAlarmFrameLoss[1].State = (EObjectState)(m_trafficGenResultPageModel.FrameLoss.DisplayState);
            rowAlarmFrameLoss.State = EObjectState.ObjectStateReadOnly;
            m_table.AddComponent(rowAlarmFrameLoss);
        }
        
        /// <summary>
        /// Adds the report section alarm out of sequence.
        /// </summary>
        private void AddReportSectionAlarmOutOfSequence()
        {
            ReportTableRow rowAlarmOutOfSequence = new ReportTableRow(2, Services);
            rowAlarmOutOfSequence[0] = new ReportTableRowItem(m_trafficGenResultPageModel.OutOfSequence.Label);
            rowAlarmOutOfSequence[1] = new ReportTableRowItem(m_trafficGenResultPageModel.OutOfSequence.Seconds);
            // This row has the same layout as the frame loss row, and its value cell's state
            // mirrors OutOfSequence.DisplayState through the same numeric cast.
            rowAlarmOutOfSequence[1].State = (EObjectState)(m_trafficGenResultPageModel.OutOfSequence.DisplayState);
            rowAlarmOutOfSequence.State = EObjectState.ObjectStateReadOnly;
            m_table.AddComponent(rowAlarmOutOfSequence);
        }

        #endregion
    }
}
