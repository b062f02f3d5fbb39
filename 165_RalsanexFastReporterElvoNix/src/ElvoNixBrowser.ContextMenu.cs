/*
 * Rebuilds the column-chooser context menu for the FlexGrid grdElvoNixTable, adding one entry for
 * each known column that the grid currently holds. Base columns go at the top level. Six secondary
 * columns go under a "More Columns" submenu. A further group depends on the measurement view
 * selected in cmbDisplayView. Every entry is built by CreateToolStripItem from a label, the grid
 * column's Name and a boolean state; base entries take that state from the column's Visible flag,
 * while view entries read it from per-view tables on the ColumnsState object. The resulting menu
 * order is base columns, the submenu, view columns, then a Restore Default entry appended last.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Wip;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Information;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.Kernos;
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        /// <summary>
        /// This event deals with the filtering of columns displayed in the context menu strip.
        /// </summary>
        private void LoadContextMenuStrip()
        {
            // Clearing first means each call starts from an empty strip, so running the method
            // again does not stack a second copy of every entry. The More Columns submenu and the
            // Restore Default item are also created anew on each run rather than reused.
            objGridMeniStrip.Items.Clear();

            // Each block is guarded by Cols.Contains, so a column the grid does not currently have
            // is left out of the menu rather than looked up. For these base blocks the label is
            // the column's own Caption. The second argument is the column's Name, which matches
            // the key used in the Contains check.
            if (this.grdElvoNixTable.Cols.Contains("FileName"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["FileName"].Caption,
                    this.grdElvoNixTable.Cols["FileName"].Name,
                    this.grdElvoNixTable.Cols["FileName"].Visible));

            // The state passed for a base column is its Visible flag at the moment the menu is
            // built. A column hidden before this call is therefore listed with its current hidden
            // state, not a default.
            if (this.grdElvoNixTable.Cols.Contains("State"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["State"].Caption,
                    this.grdElvoNixTable.Cols["State"].Name,
                    this.grdElvoNixTable.Cols["State"].Visible));

            // Unlike its neighbours, this entry takes its label from the GlobalPF resource rather
            // than the column's Caption. The menu text can therefore differ from the grid header,
            // while the Name and Visible values still come from the grid column.
            if (this.grdElvoNixTable.Cols.Contains("Global Pass/Fail Status"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(Properties.Resources.GlobalPF,
                    this.grdElvoNixTable.Cols["Global Pass/Fail Status"].Name,
                    this.grdElvoNixTable.Cols["Global Pass/Fail Status"].Visible));

            // The five identifier columns are checked one at a time in order 1 to 5. A missing one
            // is skipped without leaving a gap. For example, if only Identifier1Name and
            // Identifier3Name exist, the menu shows those two entries one after the other.
            if (this.grdElvoNixTable.Cols.Contains("Identifier1Name"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["Identifier1Name"].Caption,
                    this.grdElvoNixTable.Cols["Identifier1Name"].Name,
                    this.grdElvoNixTable.Cols["Identifier1Name"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("Identifier2Name"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["Identifier2Name"].Caption,
                    this.grdElvoNixTable.Cols["Identifier2Name"].Name,
                    this.grdElvoNixTable.Cols["Identifier2Name"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("Identifier3Name"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["Identifier3Name"].Caption,
                    this.grdElvoNixTable.Cols["Identifier3Name"].Name,
                    this.grdElvoNixTable.Cols["Identifier3Name"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("Identifier4Name"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["Identifier4Name"].Caption,
                    this.grdElvoNixTable.Cols["Identifier4Name"].Name,
                    this.grdElvoNixTable.Cols["Identifier4Name"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("Identifier5Name"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["Identifier5Name"].Caption,
                    this.grdElvoNixTable.Cols["Identifier5Name"].Name,
                    this.grdElvoNixTable.Cols["Identifier5Name"].Visible));

            // The remaining base columns follow the same pattern: the label is the column Caption,
            // and the state is the column Visible flag.
            if (this.grdElvoNixTable.Cols.Contains("TestType"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["TestType"].Caption,
                    this.grdElvoNixTable.Cols["TestType"].Name,
                    this.grdElvoNixTable.Cols["TestType"].Visible));

            // These keys ("direction", "timestamp", "jobid", "business_unit") are lowercase,
            // unlike the keys above. They are looked up by name exactly as written here.
            if (this.grdElvoNixTable.Cols.Contains("direction"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["direction"].Caption,
                    this.grdElvoNixTable.Cols["direction"].Name,
                    this.grdElvoNixTable.Cols["direction"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("timestamp"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["timestamp"].Caption,
                    this.grdElvoNixTable.Cols["timestamp"].Name,
                    this.grdElvoNixTable.Cols["timestamp"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("jobid"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["jobid"].Caption,
                    this.grdElvoNixTable.Cols["jobid"].Name,
                    this.grdElvoNixTable.Cols["jobid"].Visible));


            // business_unit is the last top-level base entry. Anything added to
            // objGridMeniStrip.Items after this point appears below the More Columns item.
            if (this.grdElvoNixTable.Cols.Contains("business_unit"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["business_unit"].Caption,
                    this.grdElvoNixTable.Cols["business_unit"].Name,
                    this.grdElvoNixTable.Cols["business_unit"].Visible));

            // The submenu item is created and added to the top level before any of its children
            // are checked. It therefore appears even when none of the six secondary columns exist,
            // and in that case its drop-down is empty.
            ToolStripMenuItem toolStripMenuItem = null;
            toolStripMenuItem = new ToolStripMenuItem(Properties.Resources.MoreColumns);
            // objnewToolStrpItem_Click is attached to the parent More Columns item itself, not to
            // the entries placed inside it.
            toolStripMenuItem.Click += new EventHandler(objnewToolStrpItem_Click);
            objGridMeniStrip.Items.Add(toolStripMenuItem);

            // These six entries go into toolStripMenuItem.DropDownItems instead of
            // objGridMeniStrip.Items, so they appear only inside More Columns. Their state still
            // comes from the grid column's own Visible flag, as for the base columns.
            if (this.grdElvoNixTable.Cols.Contains("operator_name"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["operator_name"].Caption,
                    this.grdElvoNixTable.Cols["operator_name"].Name,
                    this.grdElvoNixTable.Cols["operator_name"].Visible));

            // customername, contractorname and the columns that follow use the same guarded
            // pattern and are added in the order written.
            if (this.grdElvoNixTable.Cols.Contains("customername"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["customername"].Caption,
                    this.grdElvoNixTable.Cols["customername"].Name,
                    this.grdElvoNixTable.Cols["customername"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("contractorname"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["contractorname"].Caption,
                    this.grdElvoNixTable.Cols["contractorname"].Name,
                    this.grdElvoNixTable.Cols["contractorname"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("check_out_to_link"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["check_out_to_link"].Caption,
                    this.grdElvoNixTable.Cols["check_out_to_link"].Name,
                    this.grdElvoNixTable.Cols["check_out_to_link"].Visible));

            if (this.grdElvoNixTable.Cols.Contains("modified_by"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["modified_by"].Caption,
                    this.grdElvoNixTable.Cols["modified_by"].Name,
                    this.grdElvoNixTable.Cols["modified_by"].Visible));

            // check_in_comments closes the submenu. Later view-specific entries are added to the
            // top-level strip, so they appear after More Columns rather than inside it.
            if (this.grdElvoNixTable.Cols.Contains("check_in_comments"))
                toolStripMenuItem.DropDownItems.Add(
                    this.CreateToolStripItem(this.grdElvoNixTable.Cols["check_in_comments"].Caption,
                    this.grdElvoNixTable.Cols["check_in_comments"].Name,
                    this.grdElvoNixTable.Cols["check_in_comments"].Visible));

            //verifying tab selected by the user .based on view should add columns to context menu strip

            ColumnsState objViewSpecificColumn = ColumnsState.GetInstance();

            //Chromatic Dispersion
            if (cmbDisplayView.SelectedItem.ToString() == "CD")
            {
                // Each view test calls ToString on cmbDisplayView.SelectedItem, so a view must be
                // selected before this method runs. The test uses string ==, an exact ordinal
                // comparison, so the selected text must be exactly "CD". In these view groups the
                // label is a resource string rather than the column Caption. The state comes from
                // the CDColumns table keyed by the same column name, not from the grid column's
                // Visible flag.
                if (this.grdElvoNixTable.Cols.Contains("Dispersion @ 1550"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.DISPERSION_1550,
                        this.grdElvoNixTable.Cols["Dispersion @ 1550"].Name,
                        objViewSpecificColumn.CDColumns["Dispersion @ 1550"]));
                if (this.grdElvoNixTable.Cols.Contains("Slope @ 1550"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.SLOPE_1550,
                        this.grdElvoNixTable.Cols["Slope @ 1550"].Name,
                        objViewSpecificColumn.CDColumns["Slope @ 1550"]));
                if (this.grdElvoNixTable.Cols.Contains("Coefficient @ 1550"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.COEFFICIENT_1550,
                        this.grdElvoNixTable.Cols["Coefficient @ 1550"].Name,
                        objViewSpecificColumn.CDColumns["Coefficient @ 1550"]));
                // Maximum dispersion, Lambda Zero and Lambda Zero Slope follow the same rule as
                // the three entries above. Each is guarded by Contains and its state is read from
                // CDColumns.
                if (this.grdElvoNixTable.Cols.Contains("Maximum dispersion"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.MAXIMUM_DISPERSION,
                        this.grdElvoNixTable.Cols["Maximum dispersion"].Name,
                        objViewSpecificColumn.CDColumns["Maximum dispersion"]));
                if (this.grdElvoNixTable.Cols.Contains("Lambda Zero"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LAMBDA_ZERO,
                        this.grdElvoNixTable.Cols["Lambda Zero"].Name,
                        objViewSpecificColumn.CDColumns["Lambda Zero"]));
                if (this.grdElvoNixTable.Cols.Contains("Lambda Zero Slope"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LAMBDA_ZERO_SLOPE,
                        this.grdElvoNixTable.Cols["Lambda Zero Slope"].Name,
                        objViewSpecificColumn.CDColumns["Lambda Zero Slope"]));
            }

            //Polarization Mode Dispersion
            if (cmbDisplayView.SelectedItem.ToString() == "PMD")
            {
                // The view tests are separate ifs rather than an else-if chain. Because every
                // literal is different, a single selection matches at most one group. Here "PMD"
                // is both the view name and a column key, and the state is read from PmdColumns.
                if (this.grdElvoNixTable.Cols.Contains("PMD"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.PMD,
                        this.grdElvoNixTable.Cols["PMD"].Name,
                        objViewSpecificColumn.PmdColumns["PMD"]));
                if (this.grdElvoNixTable.Cols.Contains("PMD coefficient"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.PMDCOEFFICIENT,
                        this.grdElvoNixTable.Cols["PMD coefficient"].Name,
                        objViewSpecificColumn.PmdColumns["PMD coefficient"]));
            }

            // For FIP the view test and the column test share one condition, and the only
            // view-specific entry is P/F. Its label joins the Wavelength resource with " P/F"; if
            // that resource read "Wavelength", the entry would show "Wavelength P/F". Its state
            // comes from FipColumns.
            if (cmbDisplayView.SelectedItem.ToString() == "FIP" && this.grdElvoNixTable.Cols.Contains("P/F"))
                this.objGridMeniStrip.Items.Add(
                    this.CreateToolStripItem(Properties.Resources.Wavelength + " P/F",
                    this.grdElvoNixTable.Cols["P/F"].Name,
                    objViewSpecificColumn.FipColumns["P/F"]));

            //Optical Power Meter
            if (cmbDisplayView.SelectedItem.ToString() == "OPM")
            {
                // The same grid column "Wavelength" is offered in several views. Each view reads
                // it from its own table (OpmColumns here, and OtdrColumns, IolmColumns,
                // FastTestColumns, IlColumns or OrlColumns elsewhere). Its state can therefore
                // differ from one view to another even though there is only one grid column.
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                        objViewSpecificColumn.OpmColumns["Wavelength"]));
                if (this.grdElvoNixTable.Cols.Contains("Power"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.POWER,
                        this.grdElvoNixTable.Cols["Power"].Name,
                        objViewSpecificColumn.OpmColumns["Power"]));
            }

            //Optical Time Domain Reflection
            if (cmbDisplayView.SelectedItem.ToString() == "OTDR")
            {
                // The OTDR group checks up to ten columns and reads every state from OtdrColumns.
                // The P/F label is built the same way as in the FIP case.
                if (this.grdElvoNixTable.Cols.Contains("P/F"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength + " P/F",
                        this.grdElvoNixTable.Cols["P/F"].Name,
                        objViewSpecificColumn.OtdrColumns["P/F"]));
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                        objViewSpecificColumn.OtdrColumns["Wavelength"]));
                if (this.grdElvoNixTable.Cols.Contains("Span Loss"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.SpanLoss,
                        this.grdElvoNixTable.Cols["Span Loss"].Name,
                        objViewSpecificColumn.OtdrColumns["Span Loss"]));
                if (this.grdElvoNixTable.Cols.Contains("Span Length"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.SpanLength,
                        this.grdElvoNixTable.Cols["Span Length"].Name,
                        objViewSpecificColumn.OtdrColumns["Span Length"]));
                if (this.grdElvoNixTable.Cols.Contains("Span ORL"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.SpanORL,
                        this.grdElvoNixTable.Cols["Span ORL"].Name,
                        objViewSpecificColumn.OtdrColumns["Span ORL"]));
                if (this.grdElvoNixTable.Cols.Contains("EventsCount"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.EventsCount,
                        this.grdElvoNixTable.Cols["EventsCount"].Name,
                        objViewSpecificColumn.OtdrColumns["EventsCount"]));
                // The event columns are keyed with a Min suffix but labelled with resources that
                // lack it. For example, the column EventSpliceLossMin is shown under the
                // EventSpliceLoss label. Only the Min column is offered for each event measure.
                if (this.grdElvoNixTable.Cols.Contains("EventSpliceLossMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.EventSpliceLoss,
                        this.grdElvoNixTable.Cols["EventSpliceLossMin"].Name,
                        objViewSpecificColumn.OtdrColumns["EventSpliceLossMin"]));
                if (this.grdElvoNixTable.Cols.Contains("EventConnectorLossMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.EventConnectorLoss,
                        this.grdElvoNixTable.Cols["EventConnectorLossMin"].Name,
                        objViewSpecificColumn.OtdrColumns["EventConnectorLossMin"]));
                if (this.grdElvoNixTable.Cols.Contains("EventReflectanceMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.EventReflectance,
                        this.grdElvoNixTable.Cols["EventReflectanceMin"].Name,
                        objViewSpecificColumn.OtdrColumns["EventReflectanceMin"]));
                if (this.grdElvoNixTable.Cols.Contains("EventSectionAttenuationMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.EventSectionAttenuation,
                        this.grdElvoNixTable.Cols["EventSectionAttenuationMin"].Name,
                        objViewSpecificColumn.OtdrColumns["EventSectionAttenuationMin"]));
            }

            //Intelligent Optical Loss Master
            if (cmbDisplayView.SelectedItem.ToString() == "iOLM")
            {
                // The iOLM group checks up to eleven columns, all looked up in IolmColumns. The
                // view literal "iOLM" starts with a lowercase letter and must match the selected
                // text exactly.
                if (this.grdElvoNixTable.Cols.Contains("P/F"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength + " P/F",
                        this.grdElvoNixTable.Cols["P/F"].Name,
                        objViewSpecificColumn.IolmColumns["P/F"]));
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                        objViewSpecificColumn.IolmColumns["Wavelength"]));
                if (this.grdElvoNixTable.Cols.Contains("LinkLoss"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LinkLoss,
                        this.grdElvoNixTable.Cols["LinkLoss"].Name,
                        objViewSpecificColumn.IolmColumns["LinkLoss"]));
                if (this.grdElvoNixTable.Cols.Contains("LinkLength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LinkLength,
                        this.grdElvoNixTable.Cols["LinkLength"].Name,
                        objViewSpecificColumn.IolmColumns["LinkLength"]));
                if (this.grdElvoNixTable.Cols.Contains("LinkORL"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LinkORL,
                        this.grdElvoNixTable.Cols["LinkORL"].Name,
                        objViewSpecificColumn.IolmColumns["LinkORL"]));
                if (this.grdElvoNixTable.Cols.Contains("ElementsCount"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementsCount,
                        this.grdElvoNixTable.Cols["ElementsCount"].Name,
                        objViewSpecificColumn.IolmColumns["ElementsCount"]));
                // As in the OTDR group, each element measure is offered only through its Min
                // column. The two Refl keys are shown under the ElementConnectorReflectance and
                // ElementSplitterReflectance labels.
                if (this.grdElvoNixTable.Cols.Contains("ElementSpliceLossMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementSpliceLoss,
                        this.grdElvoNixTable.Cols["ElementSpliceLossMin"].Name,
                        objViewSpecificColumn.IolmColumns["ElementSpliceLossMin"]));
                if (this.grdElvoNixTable.Cols.Contains("ElementConnectorLossMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementConnectorLoss,
                        this.grdElvoNixTable.Cols["ElementConnectorLossMin"].Name,
                        objViewSpecificColumn.IolmColumns["ElementConnectorLossMin"]));
                if (this.grdElvoNixTable.Cols.Contains("ElementConnectorReflMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementConnectorReflectance,
                        this.grdElvoNixTable.Cols["ElementConnectorReflMin"].Name,
                        objViewSpecificColumn.IolmColumns["ElementConnectorReflMin"]));
                if (this.grdElvoNixTable.Cols.Contains("ElementSplitterLossMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementSplitterLoss,
                        this.grdElvoNixTable.Cols["ElementSplitterLossMin"].Name,
                        objViewSpecificColumn.IolmColumns["ElementSplitterLossMin"]));
                if (this.grdElvoNixTable.Cols.Contains("ElementSplitterReflMin"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ElementSplitterReflectance,
                        this.grdElvoNixTable.Cols["ElementSplitterReflMin"].Name,
                        objViewSpecificColumn.IolmColumns["ElementSplitterReflMin"]));
            }

            //FasTesT
            if (cmbDisplayView.SelectedItem.ToString() == "FasTesT")
            {
                // The FasTesT group checks up to seven columns with states from FastTestColumns.
                // The selected text must match the mixed-case literal "FasTesT" exactly.
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                        objViewSpecificColumn.FastTestColumns["Wavelength"]));
                // LossAToB, LossBToA and LossAverage are listed as three separate entries, each
                // guarded by its own Contains check.
                if (this.grdElvoNixTable.Cols.Contains("LossAToB"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LossAToB,
                        this.grdElvoNixTable.Cols["LossAToB"].Name,
                        objViewSpecificColumn.FastTestColumns["LossAToB"]));
                if (this.grdElvoNixTable.Cols.Contains("LossBToA"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LossBToA,
                        this.grdElvoNixTable.Cols["LossBToA"].Name,
                        objViewSpecificColumn.FastTestColumns["LossBToA"]));
                if (this.grdElvoNixTable.Cols.Contains("LossAverage"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.LossAverage,
                        this.grdElvoNixTable.Cols["LossAverage"].Name,
                        objViewSpecificColumn.FastTestColumns["LossAverage"]));
                if (this.grdElvoNixTable.Cols.Contains("ORLA"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ORLA,
                        this.grdElvoNixTable.Cols["ORLA"].Name,
                        objViewSpecificColumn.FastTestColumns["ORLA"]));
                if (this.grdElvoNixTable.Cols.Contains("ORLB"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ORLB,
                        this.grdElvoNixTable.Cols["ORLB"].Name,
                        objViewSpecificColumn.FastTestColumns["ORLB"]));
                if (this.grdElvoNixTable.Cols.Contains("Length"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Length,
                        this.grdElvoNixTable.Cols["Length"].Name,
                        objViewSpecificColumn.FastTestColumns["Length"]));
            }

            //Insertion Loss
            if (cmbDisplayView.SelectedItem.ToString() == "IL")
            {
                // The IL group offers P/F, Wavelength and Loss, with states from IlColumns. The
                // P/F label is built from the Wavelength resource as in the other views.
                if (this.grdElvoNixTable.Cols.Contains("P/F"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength + " P/F",
                        this.grdElvoNixTable.Cols["P/F"].Name,
                         objViewSpecificColumn.IlColumns["P/F"]));
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                         objViewSpecificColumn.IlColumns["Wavelength"]));
                if (this.grdElvoNixTable.Cols.Contains("Loss"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Loss,
                        this.grdElvoNixTable.Cols["Loss"].Name,
                         objViewSpecificColumn.IlColumns["Loss"]));
            }

            //Optical Return Loss
            if (cmbDisplayView.SelectedItem.ToString() == "ORL")
            {
                // In the ORL group "ORL" is both the view name and the key of one of its columns.
                // That column's state is read from OrlColumns like the group's other two entries.
                if (this.grdElvoNixTable.Cols.Contains("P/F"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength + " P/F",
                        this.grdElvoNixTable.Cols["P/F"].Name,
                        objViewSpecificColumn.OrlColumns["P/F"]));
                if (this.grdElvoNixTable.Cols.Contains("Wavelength"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.Wavelength,
                        this.grdElvoNixTable.Cols["Wavelength"].Name,
                        objViewSpecificColumn.OrlColumns["Wavelength"]));
                if (this.grdElvoNixTable.Cols.Contains("ORL"))
                    this.objGridMeniStrip.Items.Add(
                        this.CreateToolStripItem(Properties.Resources.ORL,
                        this.grdElvoNixTable.Cols["ORL"].Name,
                        objViewSpecificColumn.OrlColumns["ORL"]));
            }

            // Restore Default is added on every call, after all other groups, and does not depend
            // on any grid column. Its label and name are both the RestoreDefault resource text and
            // its state is false. It is the only entry whose name is not taken from a grid column.
            this.objGridMeniStrip.Items.Add(this.CreateToolStripItem(Properties.Resources.RestoreDefault,
                        Properties.Resources.RestoreDefault, false));
        }
    }
}
