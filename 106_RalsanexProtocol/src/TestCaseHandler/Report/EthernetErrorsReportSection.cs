/*
 * Builds the errors part of a results report from port 1's interface type, as a table of error
 * counters with labels. The constructor reads the interface type and fetches MAC and PCS page
 * models with instance 1. It refreshes both models and then calls AddErrorReportSection, whose
 * rows depend on the interface type. For the 10G WAN type it also fetches the WIS page model and
 * adds a second section of WIS counters. Both sections go through the shared m_reportSection
 * field, and the error table's row position is kept in m_currentRow.
 */
using System;

using System.Text;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// This class provides the results report section for Ethernet errors.
    /// </summary>
    public class EthernetErrorsReportSection : ReportSection
    {
        #region IMPLEMENTATION 

        /// <summary>
        /// Appended to every row label, so a label "FCS" is shown as "FCS:".
        /// </summary>
        private const string COLON_SEPERATOR    = ":";

        /// <summary>
        /// Set in the constructor and read by the Add methods, which rely on them already being
        /// updated.
        /// </summary>
        private readonly MacPageModel       m_macPageModel;
        private readonly PcsPageModel       m_pcsPageModel;
        /// <summary>
        /// Stays null unless the interface type is 10G WAN and the provider returns a WIS model.
        /// </summary>
        private readonly WisPageModel       m_wisPageModel;

        /// <summary>
        /// Holds the sub-section being built; each Add method replaces it and adds it to this
        /// section before returning.
        /// </summary>
        private ReportSection m_reportSection;
        /// <summary>
        /// Index of the last written row of the error table; it starts at 0 (the title row) and is
        /// incremented before each further row is filled.
        /// </summary>
        private int m_currentRow;

        #endregion // IMPLEMENTATION

        #region CONSTRUCTORS / DESTRUCTOR 

        public EthernetErrorsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // The cast throws InvalidCastException if the page model provider does not implement
            // IProtocolModelProviderProvider.
            var protocolModelProvider = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
            // The interface type of port 1 decides which error rows exist and whether the WIS
            // section is added.
            EInterfaceType simplifiedTestConfigurationEInterfaceType = protocolModelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);

            Title = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Errors");

            PageModelID macPageModelID = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelID);

            PageModelID pcsPageModelID = new PageModelID(typeof(PcsPageModel), 1);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(pcsPageModelID);

            // The tables copy each model's Label, Count and DisplayState when they are built, so
            // the models are refreshed before any Add method runs.
            m_macPageModel.Update();
            m_pcsPageModel.Update();
            
            AddErrorReportSection(simplifiedTestConfigurationEInterfaceType);
            
            // The WIS model is fetched and updated only for 10G WAN, and only then is
            // m_wisPageModel used.
            if (simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID id2 = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(id2);
                // If the provider returns no WIS model, the report simply has no WIS section.
                if (m_wisPageModel != null)
                {
                    m_wisPageModel.Update();
                    AddReportSectionWisError(simplifiedTestConfigurationEInterfaceType);
                }
            }
        }

        #endregion // CONSTRUCTORS / DESTRUCTOR

        /// <summary>
        /// Fills an 11-row, 2-column table with one row per error counter that applies to the given
        /// interface type, then marks the unused rows unsupported. It uses m_currentRow as its
        /// write position, which is not reset here.
        /// </summary>
        protected void AddErrorReportSection(EInterfaceType simplifiedTestConfigurationEInterfaceType)
        {
            m_reportSection = new ReportSection(this.Services);

            // Eleven rows is the largest layout: title, column header and nine counters for
            // non-10G types.
            ReportTable rt = new ReportTable(this.Services, 11, 2, true, false);
            // Row 0 is the title row and has only a label cell.
            rt[m_currentRow][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ethernet") + COLON_SEPERATOR);
            
            m_currentRow++;
            // Row 1 is the column header; "." fills the label column and the count column gets the
            // localized "Count" heading.
            rt[m_currentRow][0] = new ReportTableRowItem(".");
            rt[m_currentRow][1] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Count"));
            rt[m_currentRow][1].State = EObjectState.ObjectStateEditable;

            // PCS errors are not applicable for SFP modules
            // nor ethernet mode C1101DF
            if ((simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN)
                && (simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN))
            {
                m_currentRow++;
                // The PCS symbol row is the first counter row (row 2) for interface types other
                // than 10G LAN and WAN.
                rt[m_currentRow][0] = new ReportTableRowItem(m_pcsPageModel.Symbol.Label + COLON_SEPERATOR);
                rt[m_currentRow][1] = new ReportTableRowItem(m_pcsPageModel.Symbol.Count);
                rt[m_currentRow][1].State = (EObjectState)(m_pcsPageModel.Symbol.DisplayState);
                // The whole table is marked editable only in this branch.
                rt.State = EObjectState.ObjectStateEditable;
            }

            // The FCS row is written for every interface type.
            m_currentRow++;
            rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.FCS.Label + COLON_SEPERATOR);
            rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;

            rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.FCS.Count); 
            rt[m_currentRow][1].State = (EObjectState)(m_macPageModel.FCS.DisplayState);
            
            // Alignment error item is not applicable for SFP module
            // nor ethernet mode C1101DF
            if ((simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN)
                && (simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN))
            {
                m_currentRow++;
                rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.Alignment.Label + COLON_SEPERATOR);
                rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.Alignment.Count);
                // Here the model's display state is applied to the whole row rather than to the
                // count cell.
                rt[m_currentRow].State = (EObjectState)(m_macPageModel.Alignment.DisplayState);
            }

            m_currentRow++;
            // The jabber row label comes from a localized string rather than from the model's own
            // Label.
            rt[m_currentRow][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.JabberGiant") + COLON_SEPERATOR);
            rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
            rt[m_currentRow][1] = new ReportTableRowItem (m_macPageModel.Jabber.Count);
            rt[m_currentRow].State = (EObjectState)(m_macPageModel.Jabber.DisplayState);

            m_currentRow++;
            rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.Runt.Label + COLON_SEPERATOR);
            rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
            rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.Runt.Count);
            rt[m_currentRow].State = (EObjectState)(m_macPageModel.Runt.DisplayState);

            m_currentRow++;
            rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.Undersize.Label + COLON_SEPERATOR);
            rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
            rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.Undersize.Count);
            rt[m_currentRow].State = (EObjectState)(m_macPageModel.Undersize.DisplayState);

            // Collision item errors are not applicable for SFP module
            // nor ethernet mode C1101DF
            if ((simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN)
                && (simplifiedTestConfigurationEInterfaceType != EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN))
            {
                // The three collision rows exist only for interface types other than 10G LAN and
                // WAN.
                m_currentRow++;
                rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.Collision.Label + COLON_SEPERATOR);
                rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.Collision.Count);
                rt[m_currentRow].State = (EObjectState)(m_macPageModel.Collision.DisplayState);
                
                m_currentRow++;
                rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.LateCollision.Label + COLON_SEPERATOR);
                rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.LateCollision.Count);
                rt[m_currentRow].State = (EObjectState)(m_macPageModel.LateCollision.DisplayState);

                m_currentRow++;
                rt[m_currentRow][0] = new ReportTableRowItem(m_macPageModel.ExcessiveCollision.Label + COLON_SEPERATOR);
                rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                rt[m_currentRow][1] = new ReportTableRowItem(m_macPageModel.ExcessiveCollision.Count);
                rt[m_currentRow].State = (EObjectState)(m_macPageModel.ExcessiveCollision.DisplayState);
                
            }

            if (simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN 
                || simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // The block error row is the reverse case: it is written only for 10G LAN and WAN.
                m_currentRow++;
                rt[m_currentRow][0] = new ReportTableRowItem(m_pcsPageModel.BlockError.Label + COLON_SEPERATOR);
                rt[m_currentRow][0].State = EObjectState.ObjectStateEditable;
                rt[m_currentRow][1] = new ReportTableRowItem(m_pcsPageModel.BlockError.Count);
                rt[m_currentRow].State = (EObjectState)(m_pcsPageModel.BlockError.DisplayState);
            }

            // Mask out the remaining rows.
            for (int i = m_currentRow + 1; i < rt.NumberOfRows; ++i)
            {
                // For 10G LAN or WAN the filled rows are title, header, FCS, jabber, runt,
                // undersize and block error, so m_currentRow ends at 6 and rows 7 to 10 are
                // masked. For other types m_currentRow ends at 10 and no rows are masked.
                rt[i].State = EObjectState.ObjectStateUnsupported;
            }

            // The table goes into its own sub-section, which is then added to this report section.
            m_reportSection.AddComponent(rt);
            this.AddComponent(m_reportSection);
        }

        /// <summary>
        /// Builds a second sub-section with a 7-row WIS table of B1, B2, B3, REI-L and REI-P
        /// counters. It needs m_wisPageModel to be set and updated, which the constructor does just
        /// before calling it.
        /// </summary>
        protected void AddReportSectionWisError(EInterfaceType simplifiedTestConfigurationEInterfaceType)
        {
            m_reportSection = new ReportSection(this.Services);
      
            #region WIS 
            // Seven rows fit exactly: title, column header and five counters, so no rows need
            // masking here.
            ReportTable rt3 = new ReportTable(this.Services, 7, 2, true, false);

            // For any other interface type the rows stay unfilled, but the table and sub-section
            // are still added.
            if(simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                rt3[0][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageWis.ID, "Wis.Title"));
                rt3[0][0].State = EObjectState.ObjectStateEditable;

                rt3[1][0] = new ReportTableRowItem(".");
                rt3[1][0].State = EObjectState.ObjectStateEditable;
                rt3[1][1] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics.Count")); ;
                rt3[1][1].State = EObjectState.ObjectStateEditable;

                // Rows 2 to 6 use fixed indices, not m_currentRow, so this table does not depend
                // on the error table's row position.
                rt3[2][0] = new ReportTableRowItem(m_wisPageModel.B1.Label + COLON_SEPERATOR);
                rt3[2][0].State = EObjectState.ObjectStateEditable;
                rt3[2][1] = new ReportTableRowItem(m_wisPageModel.B1.Count);
                rt3[2][1].State = (EObjectState)(m_wisPageModel.B1.DisplayState);
                rt3[2].State = EObjectState.ObjectStateEditable;

                rt3[3][0] = new ReportTableRowItem(m_wisPageModel.B2.Label + COLON_SEPERATOR);
                rt3[3][0].State = EObjectState.ObjectStateEditable;
                rt3[3][1] = new ReportTableRowItem(m_wisPageModel.B2.Count);
                rt3[3][1].State = (EObjectState)(m_wisPageModel.B2.DisplayState);
                rt3[3].State = EObjectState.ObjectStateEditable;

                rt3[4][0] = new ReportTableRowItem(m_wisPageModel.B3.Label + COLON_SEPERATOR);
                rt3[4][0].State = EObjectState.ObjectStateEditable;
                rt3[4][1] = new ReportTableRowItem(m_wisPageModel.B3.Count);
                rt3[4][1].State = (EObjectState)(m_wisPageModel.B3.DisplayState);
                rt3[4].State = EObjectState.ObjectStateEditable;

                rt3[5][0] = new ReportTableRowItem(m_wisPageModel.ReiL.Label + COLON_SEPERATOR);
                rt3[5][0].State = EObjectState.ObjectStateEditable;
                rt3[5][1] = new ReportTableRowItem(m_wisPageModel.ReiL.Count);
                rt3[5][1].State = (EObjectState)(m_wisPageModel.ReiL.DisplayState);
                rt3[5].State = EObjectState.ObjectStateEditable;

                rt3[6][0] = new ReportTableRowItem(m_wisPageModel.ReiP.Label + COLON_SEPERATOR);
                rt3[6][0].State = EObjectState.ObjectStateEditable;
                rt3[6][1] = new ReportTableRowItem(m_wisPageModel.ReiP.Count);
                rt3[6][1].State = (EObjectState)(m_wisPageModel.ReiP.DisplayState);

                // The table as a whole is marked editable only when the WIS rows were filled.
                rt3.State = EObjectState.ObjectStateEditable;
            }

            // m_reportSection now refers to this WIS sub-section; the error sub-section was
            // already added to this section by AddErrorReportSection.
            m_reportSection.AddComponent(rt3);
            this.AddComponent(m_reportSection);

            #endregion WIS
        }
    }
}
