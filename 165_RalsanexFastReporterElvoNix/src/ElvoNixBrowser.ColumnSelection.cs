/*
 * Keeps the column visibility of grdElvoNixTable in step with the shared ColumnsState singleton,
 * which holds one name-to-visible dictionary per column group. The FillStateColumnDictionaryFor*
 * methods rebuild those dictionaries with default flags, taking only names that exist as columns
 * of dbECTable, so dbECTable must be loaded before they run. objnewToolStrpItem_Click flips one
 * column, or a linked Name/Value or Min/Max pair, and writes the new flag into every dictionary
 * that holds that name. Its restore-default path refills all dictionaries and re-applies
 * visibility for the view chosen in cmbDisplayView. After any click, SetRowWidth recomputes row
 * heights from the cells that are still visible.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : System.Windows.Forms.UserControl
    {
        public event EventHandler HideButtonClicked;

        #region For select columns

        /// <summary>
        /// Rebuilds AllColumns from scratch. Clearing first means every Add below meets an empty
        /// dictionary, so Add cannot throw on a duplicate key even when this runs again on restore.
        /// Only names that are real columns of dbECTable get an entry, so later ContainsKey checks
        /// also answer "is this column in the loaded data". Every entry defaults to visible except
        /// the Identifier5 pair.
        /// </summary>
        private void FillStateColumnDictionaryForAll()
        {
            var columnsState = ColumnsState.GetInstance();
            // Without this Clear, a second call would throw on the first Add of a name that is
            // already present.
            columnsState.AllColumns.Clear();
            if (dbECTable.Columns.Contains("FileName"))
            {
                columnsState.AllColumns.Add("FileName", true);
            }
            if (dbECTable.Columns.Contains("State"))
            {
                columnsState.AllColumns.Add("State", true);
            }
            if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
            {
                columnsState.AllColumns.Add("Global Pass/Fail Status", true);
            }
            if (dbECTable.Columns.Contains("Identifier1Name"))
            {
                columnsState.AllColumns.Add("Identifier1Name", true);
            }
            if (dbECTable.Columns.Contains("Identifier1Value"))
            {
                columnsState.AllColumns.Add("Identifier1Value", true);
            }
            if (dbECTable.Columns.Contains("Identifier2Name"))
            {
                columnsState.AllColumns.Add("Identifier2Name", true);
            }
            if (dbECTable.Columns.Contains("Identifier2Value"))
            {
                columnsState.AllColumns.Add("Identifier2Value", true);
            }
            if (dbECTable.Columns.Contains("Identifier3Name"))
            {
                columnsState.AllColumns.Add("Identifier3Name", true);
            }
            if (dbECTable.Columns.Contains("Identifier3Value"))
            {
                columnsState.AllColumns.Add("Identifier3Value", true);
            }
            if (dbECTable.Columns.Contains("Identifier4Name"))
            {
                columnsState.AllColumns.Add("Identifier4Name", true);
            }
            if (dbECTable.Columns.Contains("Identifier4Value"))
            {
                columnsState.AllColumns.Add("Identifier4Value", true);
            }
            // The Identifier5 pair starts hidden here. In every per-type view,
            // GetColumnsStateForIdentifierColumn overwrites this flag with a fixed value for that
            // view.
            if (dbECTable.Columns.Contains("Identifier5Name"))
            {
                columnsState.AllColumns.Add("Identifier5Name", false);
            }
            if (dbECTable.Columns.Contains("Identifier5Value"))
            {
                columnsState.AllColumns.Add("Identifier5Value", false);
            }
            if (dbECTable.Columns.Contains("TestType"))
            {
                columnsState.AllColumns.Add("TestType", true);
            }
            if (dbECTable.Columns.Contains("direction"))
            {
                columnsState.AllColumns.Add("direction", true);
            }
            if (dbECTable.Columns.Contains("timestamp"))
            {
                columnsState.AllColumns.Add("timestamp", true);
            }
            if (dbECTable.Columns.Contains("jobid"))
            {
                columnsState.AllColumns.Add("jobid", true);
            }
            if (dbECTable.Columns.Contains("business_unit"))
            {
                columnsState.AllColumns.Add("business_unit", true);
            }
        }

        /// <summary>
        /// Rebuilds MoreColumns, with every entry hidden by default. The All view falls back to
        /// this dictionary only for names that are not in AllColumns. A column listed here
        /// therefore stays hidden in that view until it is toggled on.
        /// </summary>
        private void FillStateColumnDictionaryForMore()
        {
            var columnsState = ColumnsState.GetInstance();
            columnsState.MoreColumns.Clear();
            if (dbECTable.Columns.Contains("operator_name"))
            {
                columnsState.MoreColumns.Add("operator_name", false);
            }
            if (dbECTable.Columns.Contains("customername"))
            {
                columnsState.MoreColumns.Add("customername", false);
            }
            if (dbECTable.Columns.Contains("contractorname"))
            {
                columnsState.MoreColumns.Add("contractorname", false);
            }
            if (dbECTable.Columns.Contains("check_out_to_link"))
            {
                columnsState.MoreColumns.Add("check_out_to_link", false);
            }
            if (dbECTable.Columns.Contains("modified_by"))
            {
                columnsState.MoreColumns.Add("modified_by", false);
            }
            if (dbECTable.Columns.Contains("check_in_comments"))
            {
                columnsState.MoreColumns.Add("check_in_comments", false);
            }
        }
        /// <summary>
        /// Handles a click on a column-chooser menu item. The item's Name is expected to equal a
        /// grid column name, or to contain the Resources.RestoreDefault text. The first case
        /// toggles columns and records the new state. The second case resets every dictionary and
        /// re-applies visibility for the current view. Both paths end by recomputing row heights.
        /// </summary>
        private void objnewToolStrpItem_Click(object sender, EventArgs e)
        {
            var context = sender as ToolStripMenuItem;
            var columnsState = ColumnsState.GetInstance();

            // The toggle only runs when the clicked item's Name is an existing grid column. Any
            // other item skips straight to the restore-default check below.
            if (grdElvoNixTable.Cols.Contains(context.Name))
            {
                // Checked is flipped first, and every later write copies this new value. That
                // keeps the tick mark, the grid column and the stored flags in agreement.
                context.Checked = !context.Checked;
                grdElvoNixTable.Cols[context.Name].Visible = context.Checked;
                // Identifier pairs are matched by substring, so an item named either
                // Identifier1Name or Identifier1Value switches both columns together. Example:
                // clicking an unchecked Identifier3Value sets Checked to true. Both
                // Identifier3Name and Identifier3Value become visible, and both AllColumns entries
                // become true. Indexing Cols by the partner's name requires that column to exist
                // in the grid as well.
                if (context.Name.Contains("Identifier1"))
                {
                    grdElvoNixTable.Cols["Identifier1Name"].Visible = context.Checked;
                    grdElvoNixTable.Cols["Identifier1Value"].Visible = context.Checked;
                    // The ContainsKey guards skip names that have no entry. A missing key is never
                    // added here, so the dictionaries only ever hold names that their Fill methods
                    // put in.
                    if (columnsState.AllColumns.ContainsKey("Identifier1Name"))
                    {
                        columnsState.AllColumns["Identifier1Name"] = context.Checked;
                    }

                    if (columnsState.AllColumns.ContainsKey("Identifier1Value"))
                    {
                        columnsState.AllColumns["Identifier1Value"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("Identifier2"))
                {
                    grdElvoNixTable.Cols["Identifier2Name"].Visible = context.Checked;
                    grdElvoNixTable.Cols["Identifier2Value"].Visible = context.Checked;
                    if (columnsState.AllColumns.ContainsKey("Identifier2Name"))
                    {
                        columnsState.AllColumns["Identifier2Name"] = context.Checked;
                    }

                    if (columnsState.AllColumns.ContainsKey("Identifier2Value"))
                    {
                        columnsState.AllColumns["Identifier2Value"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("Identifier3"))
                {
                    grdElvoNixTable.Cols["Identifier3Name"].Visible = context.Checked;
                    grdElvoNixTable.Cols["Identifier3Value"].Visible = context.Checked;
                    if (columnsState.AllColumns.ContainsKey("Identifier3Name"))
                    {
                        columnsState.AllColumns["Identifier3Name"] = context.Checked;
                    }

                    if (columnsState.AllColumns.ContainsKey("Identifier3Value"))
                    {
                        columnsState.AllColumns["Identifier3Value"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("Identifier4"))
                {
                    grdElvoNixTable.Cols["Identifier4Name"].Visible = context.Checked;
                    grdElvoNixTable.Cols["Identifier4Value"].Visible = context.Checked;
                    if (columnsState.AllColumns.ContainsKey("Identifier4Name"))
                    {
                        columnsState.AllColumns["Identifier4Name"] = context.Checked;
                    }

                    if (columnsState.AllColumns.ContainsKey("Identifier4Value"))
                    {
                        columnsState.AllColumns["Identifier4Value"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("Identifier5"))
                {
                    grdElvoNixTable.Cols["Identifier5Name"].Visible = context.Checked;
                    grdElvoNixTable.Cols["Identifier5Value"].Visible = context.Checked;
                    if (columnsState.AllColumns.ContainsKey("Identifier5Name"))
                    {
                        columnsState.AllColumns["Identifier5Name"] = context.Checked;
                    }

                    if (columnsState.AllColumns.ContainsKey("Identifier5Value"))
                    {
                        columnsState.AllColumns["Identifier5Value"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("EventSpliceLossMin"))
                {
                    grdElvoNixTable.Cols["EventSpliceLossMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["EventSpliceLossMin"].Visible = context.Checked;
                    if (columnsState.OtdrColumns.ContainsKey("EventSpliceLossMax"))
                    {
                        columnsState.OtdrColumns["EventSpliceLossMax"] = context.Checked;
                    }

                    if (columnsState.OtdrColumns.ContainsKey("EventSpliceLossMin"))
                    {
                        columnsState.OtdrColumns["EventSpliceLossMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("EventConnectorLossMin"))
                {
                    grdElvoNixTable.Cols["EventConnectorLossMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["EventConnectorLossMin"].Visible = context.Checked;
                    if (columnsState.OtdrColumns.ContainsKey("EventConnectorLossMax"))
                    {
                        columnsState.OtdrColumns["EventConnectorLossMax"] = context.Checked;
                    }

                    if (columnsState.OtdrColumns.ContainsKey("EventConnectorLossMin"))
                    {
                        columnsState.OtdrColumns["EventConnectorLossMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("EventReflectanceMin"))
                {
                    grdElvoNixTable.Cols["EventReflectancelMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["EventReflectanceMin"].Visible = context.Checked;
                    if (columnsState.OtdrColumns.ContainsKey("EventReflectancelMax"))
                    {
                        columnsState.OtdrColumns["EventReflectancelMax"] = context.Checked;
                    }

                    if (columnsState.OtdrColumns.ContainsKey("EventReflectanceMin"))
                    {
                        columnsState.OtdrColumns["EventReflectanceMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("EventSectionAttenuationMin"))
                {
                    grdElvoNixTable.Cols["EventSectionAttenuationMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["EventSectionAttenuationMin"].Visible = context.Checked;
                    if (columnsState.OtdrColumns.ContainsKey("EventSectionAttenuationMax"))
                    {
                        columnsState.OtdrColumns["EventSectionAttenuationMax"] = context.Checked;
                    }

                    if (columnsState.OtdrColumns.ContainsKey("EventSectionAttenuationMin"))
                    {
                        columnsState.OtdrColumns["EventSectionAttenuationMin"] = context.Checked;
                    }
                }


                // From here, the clicked name is written through to each dictionary that holds it.
                // The same name can live in several groups; for example, P/F is in IolmColumns,
                // IlColumns and OrlColumns. Because of this, a toggle made in one view carries
                // over to the other views that share the column.
                if (columnsState.AllColumns.ContainsKey(context.Name))
                {
                    columnsState.AllColumns[context.Name] = context.Checked;
                }

                if (columnsState.MoreColumns.ContainsKey(context.Name))
                {
                    columnsState.MoreColumns[context.Name] = context.Checked;
                }

                if (columnsState.CDColumns.ContainsKey(context.Name))
                {
                    columnsState.CDColumns[context.Name] = context.Checked;
                }

                // The else-if chain that follows hangs on this condition. The iOLM Element Min/Max
                // branches below therefore run only when the clicked name is not a key of
                // PmdColumns.
                if (columnsState.PmdColumns.ContainsKey(context.Name))
                {
                    columnsState.PmdColumns[context.Name] = context.Checked;
                }
                else if (context.Name.Contains("ElementSpliceLossMin"))
                {
                    grdElvoNixTable.Cols["ElementSpliceLossMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["ElementSpliceLossMin"].Visible = context.Checked;
                    if (columnsState.IolmColumns.ContainsKey("ElementSpliceLossMax"))
                    {
                        columnsState.IolmColumns["ElementSpliceLossMax"] = context.Checked;
                    }

                    if (columnsState.IolmColumns.ContainsKey("ElementSpliceLossMin"))
                    {
                        columnsState.IolmColumns["ElementSpliceLossMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("ElementConnectorLossMin"))
                {
                    grdElvoNixTable.Cols["ElementConnectorLossMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["ElementConnectorLossMin"].Visible = context.Checked;
                    if (columnsState.IolmColumns.ContainsKey("ElementConnectorLossMax"))
                    {
                        columnsState.IolmColumns["ElementConnectorLossMax"] = context.Checked;
                    }

                    if (columnsState.IolmColumns.ContainsKey("ElementConnectorLossMin"))
                    {
                        columnsState.IolmColumns["ElementConnectorLossMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("ElementConnectorReflMin"))
                {
                    grdElvoNixTable.Cols["ElementConnectorReflMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["ElementConnectorReflMin"].Visible = context.Checked;
                    if (columnsState.IolmColumns.ContainsKey("ElementConnectorReflMax"))
                    {
                        columnsState.IolmColumns["ElementConnectorReflMax"] = context.Checked;
                    }

                    if (columnsState.IolmColumns.ContainsKey("ElementConnectorReflMin"))
                    {
                        columnsState.IolmColumns["ElementConnectorReflMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("ElementSplitterLossMin"))
                {
                    grdElvoNixTable.Cols["ElementSplitterLossMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["ElementSplitterLossMin"].Visible = context.Checked;
                    if (columnsState.IolmColumns.ContainsKey("ElementSplitterLossMax"))
                    {
                        columnsState.IolmColumns["ElementSplitterLossMax"] = context.Checked;
                    }

                    if (columnsState.IolmColumns.ContainsKey("ElementSplitterLossMin"))
                    {
                        columnsState.IolmColumns["ElementSplitterLossMin"] = context.Checked;
                    }
                }
                else if (context.Name.Contains("ElementSplitterReflMin"))
                {
                    grdElvoNixTable.Cols["ElementSplitterReflMax"].Visible = context.Checked;
                    grdElvoNixTable.Cols["ElementSplitterReflMin"].Visible = context.Checked;
                    if (columnsState.IolmColumns.ContainsKey("ElementSplitterReflMax"))
                    {
                        columnsState.IolmColumns["ElementSplitterReflMax"] = context.Checked;
                    }

                    if (columnsState.IolmColumns.ContainsKey("ElementSplitterReflMin"))
                    {
                        columnsState.IolmColumns["ElementSplitterReflMin"] = context.Checked;
                    }
                }

                // The write-through continues for the remaining groups. A name in none of them has
                // still had its grid visibility changed above, but nothing is recorded for it.
                if (columnsState.FipColumns.ContainsKey(context.Name))
                {
                    columnsState.FipColumns[context.Name] = context.Checked;
                }

                if (columnsState.OpmColumns.ContainsKey(context.Name))
                {
                    columnsState.OpmColumns[context.Name] = context.Checked;
                }

                if (columnsState.OtdrColumns.ContainsKey(context.Name))
                {
                    columnsState.OtdrColumns[context.Name] = context.Checked;
                }

                if (columnsState.IolmColumns.ContainsKey(context.Name))
                {
                    columnsState.IolmColumns[context.Name] = context.Checked;
                }

                if (columnsState.FastTestColumns.ContainsKey(context.Name))
                {
                    columnsState.FastTestColumns[context.Name] = context.Checked;
                }

                if (columnsState.IlColumns.ContainsKey(context.Name))
                {
                    columnsState.IlColumns[context.Name] = context.Checked;
                }

                if (columnsState.OrlColumns.ContainsKey(context.Name))
                {
                    columnsState.OrlColumns[context.Name] = context.Checked;
                }
            }
            // This check sits outside the grid-column guard and uses a substring match. It
            // therefore runs for any item whose Name contains the Resources.RestoreDefault text,
            // even one that already toggled a column above.
            if (context.Name.Contains(Resources.RestoreDefault))
            {
                // Each dictionary is emptied and refilled with defaults. The Fill methods shown in
                // this file also clear their own dictionary, so the outer Clear calls for those
                // are repeated but harmless. Each of those Fill methods only touches its own
                // dictionary, so their relative order does not change the result.
                columnsState.AllColumns.Clear();
                columnsState.CDColumns.Clear();
                columnsState.PmdColumns.Clear();
                columnsState.FipColumns.Clear();
                columnsState.OpmColumns.Clear();
                FillStateColumnDictionaryForAll();
                columnsState.MoreColumns.Clear();
                FillStateColumnDictionaryForMore();
                columnsState.OtdrColumns.Clear();
                FillStateColumnDictionaryForCD();
                FillStateColumnDictionaryForPmd();
                FillStateColumnDictionaryForFip();
                FillStateColumnDictionaryForOpm();
                FillStateColumnDictionaryForOtdr();
                columnsState.IolmColumns.Clear();
                FillStateColumnDictionaryForIolm();
                columnsState.FastTestColumns.Clear();
                FillStateColumnDictionaryForFastTest();
                columnsState.IlColumns.Clear();
                FillStateColumnDictionaryForIl();
                columnsState.OrlColumns.Clear();
                FillStateColumnDictionaryForOrl();

                // Visibility is re-applied to every grid column except SelectColumn, which keeps
                // whatever visibility it had. If the selected view text matches none of the
                // branches below, no column's visibility changes.
                foreach (Column item in grdElvoNixTable.Cols)
                {
                    if (item.Name != "SelectColumn")
                    {
                        // In the All view, AllColumns decides first, then MoreColumns, and any
                        // column in neither is hidden. Example with defaults: FileName shows (true
                        // in AllColumns), operator_name is hidden (false in MoreColumns), and a
                        // column found only in IolmColumns is hidden.
                        if (cmbDisplayView.SelectedItem.ToString().Equals(Resources.AllMeasurementType))
                        {
                            if (columnsState.AllColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.AllColumns[item.Name];
                            }
                            else if (columnsState.MoreColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.MoreColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "CD")
                        {
                            // Passing false stores false for the Identifier5 pair and hides it.
                            // Those columns are then hidden in this view unless CDColumns holds
                            // them with a true flag.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = columnsState.AllColumns[item.Name];
                            }
                            else if (columnsState.CDColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.CDColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "PMD")
                        {
                            // The PMD view shows a column that is true in AllColumns directly.
                            // Otherwise it follows PmdColumns.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.PmdColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.PmdColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "FIP")
                        {
                            // FIP passes true. Trace for Identifier5Name: the helper sets
                            // AllColumns["Identifier5Name"] to true and shows the column. The
                            // check on the next line then sees true, so the column stays visible.
                            GetColumnsStateForIdentifierColumn(columnsState, item, true);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.FipColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.FipColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "OPM")
                        {
                            // OPM also passes true, so the Identifier5 pair is shown and stored as
                            // visible in AllColumns.
                            GetColumnsStateForIdentifierColumn(columnsState, item, true);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.OpmColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.OpmColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "OTDR")
                        {
                            // OTDR passes false, hiding the Identifier5 pair, and OtdrColumns
                            // decides the remaining columns.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.OtdrColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.OtdrColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "iOLM")
                        {
                            // iOLM passes true for the Identifier5 pair. The Element Min/Max
                            // columns then follow IolmColumns, which defaults every one of them to
                            // visible.
                            GetColumnsStateForIdentifierColumn(columnsState, item, true);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.IolmColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.IolmColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "FasTesT")
                        {
                            // FasTesT passes false and falls back to FastTestColumns.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.FastTestColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.FastTestColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "IL")
                        {
                            // IL passes false and falls back to IlColumns, which holds at most
                            // P/F, Wavelength and Loss.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.IlColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.IlColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "ORL")
                        {
                            // ORL passes false and falls back to OrlColumns, which holds at most
                            // P/F, Wavelength and ORL.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else if (columnsState.OrlColumns.ContainsKey(item.Name))
                            {
                                item.Visible = columnsState.OrlColumns[item.Name];
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                        else if (cmbDisplayView.SelectedItem.ToString() == "OLTS FasTesT")
                        {
                            // OLTS FasTesT has no dictionary of its own in this branch. Only the
                            // columns flagged true in AllColumns remain visible here.
                            GetColumnsStateForIdentifierColumn(columnsState, item, false);
                            if (columnsState.AllColumns.ContainsKey(item.Name) && columnsState.AllColumns[item.Name])
                            {
                                item.Visible = true;
                            }
                            else
                            {
                                item.Visible = false;
                            }
                        }
                    }
                }
            }
            // Row heights are recomputed after every click, whether a toggle or a restore. Hiding
            // or showing a column can change which cell in a row has the most lines.
            SetRowWidth();
        }

        /// <summary>
        /// Despite its name, this sets row heights, not widths. Each row gets 18 per '|'-separated
        /// segment of its tallest visible cell, and never less than 18. The scan covers every index
        /// of the Rows collection from 0 to Rows.Count - 1.
        /// </summary>
        private void SetRowWidth()
        {
            //Set Width to Auto Height
            for (var rowCount = 0; rowCount < grdElvoNixTable.Rows.Count; rowCount++)
            {
                // The value 18 is both the floor and the step per segment. Example: a row whose
                // visible cells are "x" and "a|b|c" has segment counts 1 and 3, so its height is
                // max(18, 18, 54) = 54.
                var width = 18;
                for (var colCount = 0; colCount < grdElvoNixTable.Cols.Count; colCount++)
                {
                    // Hidden columns are skipped. Hiding the column that holds a row's
                    // multi-segment cell shrinks that row back to the next largest visible cell.
                    if (grdElvoNixTable.Cols[colCount].Visible)
                    {
                        var value = grdElvoNixTable.Rows[rowCount][colCount];
                        // A null or empty cell adds nothing, leaving the current maximum
                        // unchanged.
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            // Split keeps empty pieces, so a trailing pipe still counts as a
                            // segment. "a|" splits into 2 parts, giving a height of 36.
                            var strArr = value.ToString().Split("|".ToCharArray());
                            if (width < strArr.Length * 18)
                            {
                                width = strArr.Length * 18;
                            }
                        }
                    }
                }
                grdElvoNixTable.Rows[rowCount].Height = width;
            }
        }

        /// <summary>
        /// Rebuilds IolmColumns, with every entry visible by default. It includes the Element
        /// Min/Max pairs that the click handler switches together, and the same Clear-then-Add rule
        /// applies.
        /// </summary>
        private void FillStateColumnDictionaryForIolm()
        {
            var columnsState = ColumnsState.GetInstance();
            columnsState.IolmColumns.Clear();

            // P/F is also a key in IlColumns and OrlColumns. A toggle of P/F is written into each
            // of these dictionaries that holds it.
            if (dbECTable.Columns.Contains("P/F"))
            {
                columnsState.IolmColumns.Add("P/F", true);
            }
            if (dbECTable.Columns.Contains("Wavelength"))
            {
                columnsState.IolmColumns.Add("Wavelength", true);
            }
            if (dbECTable.Columns.Contains("LinkLoss"))
            {
                columnsState.IolmColumns.Add("LinkLoss", true);
            }
            if (dbECTable.Columns.Contains("LinkLength"))
            {
                columnsState.IolmColumns.Add("LinkLength", true);
            }
            if (dbECTable.Columns.Contains("LinkORL"))
            {
                columnsState.IolmColumns.Add("LinkORL", true);
            }
            if (dbECTable.Columns.Contains("ElementsCount"))
            {
                columnsState.IolmColumns.Add("ElementsCount", true);
            }
            if (dbECTable.Columns.Contains("ElementSpliceLossMin"))
            {
                columnsState.IolmColumns.Add("ElementSpliceLossMin", true);
            }
            if (dbECTable.Columns.Contains("ElementSpliceLossMax"))
            {
                columnsState.IolmColumns.Add("ElementSpliceLossMax", true);
            }
            if (dbECTable.Columns.Contains("ElementConnectorLossMin"))
            {
                columnsState.IolmColumns.Add("ElementConnectorLossMin", true);
            }
            if (dbECTable.Columns.Contains("ElementConnectorLossMax"))
            {
                columnsState.IolmColumns.Add("ElementConnectorLossMax", true);
            }
            if (dbECTable.Columns.Contains("ElementConnectorReflMin"))
            {
                columnsState.IolmColumns.Add("ElementConnectorReflMin", true);
            }
            if (dbECTable.Columns.Contains("ElementConnectorReflMax"))
            {
                columnsState.IolmColumns.Add("ElementConnectorReflMax", true);
            }
            if (dbECTable.Columns.Contains("ElementSplitterLossMin"))
            {
                columnsState.IolmColumns.Add("ElementSplitterLossMin", true);
            }
            if (dbECTable.Columns.Contains("ElementSplitterLossMax"))
            {
                columnsState.IolmColumns.Add("ElementSplitterLossMax", true);
            }
            if (dbECTable.Columns.Contains("ElementSplitterReflMin"))
            {
                columnsState.IolmColumns.Add("ElementSplitterReflMin", true);
            }
            if (dbECTable.Columns.Contains("ElementSplitterReflMax"))
            {
                columnsState.IolmColumns.Add("ElementSplitterReflMax", true);
            }
        }

        /// <summary>
        /// Rebuilds FastTestColumns, with every entry visible by default. Wavelength is shared with
        /// the iOLM, IL and ORL groups, so toggling it updates each of them.
        /// </summary>
        private void FillStateColumnDictionaryForFastTest()
        {
            var columnsState = ColumnsState.GetInstance();
            columnsState.FastTestColumns.Clear();
            if (dbECTable.Columns.Contains("Wavelength"))
            {
                columnsState.FastTestColumns.Add("Wavelength", true);
            }
            if (dbECTable.Columns.Contains("LossAToB"))
            {
                columnsState.FastTestColumns.Add("LossAToB", true);
            }
            if (dbECTable.Columns.Contains("LossBToA"))
            {
                columnsState.FastTestColumns.Add("LossBToA", true);
            }
            if (dbECTable.Columns.Contains("LossAverage"))
            {
                columnsState.FastTestColumns.Add("LossAverage", true);
            }
            if (dbECTable.Columns.Contains("ORLA"))
            {
                columnsState.FastTestColumns.Add("ORLA", true);
            }
            if (dbECTable.Columns.Contains("ORLB"))
            {
                columnsState.FastTestColumns.Add("ORLB", true);
            }
            if (dbECTable.Columns.Contains("Length"))
            {
                columnsState.FastTestColumns.Add("Length", true);
            }
        }

        /// <summary>
        /// Rebuilds IlColumns from at most three names, all visible by default. A name is left out
        /// when dbECTable lacks that column.
        /// </summary>
        private void FillStateColumnDictionaryForIl()
        {
            var columnsState = ColumnsState.GetInstance();
            columnsState.IlColumns.Clear();

            if (dbECTable.Columns.Contains("P/F"))
            {
                columnsState.IlColumns.Add("P/F", true);
            }

            if (dbECTable.Columns.Contains("Wavelength"))
            {
                columnsState.IlColumns.Add("Wavelength", true);
            }
            if (dbECTable.Columns.Contains("Loss"))
            {
                columnsState.IlColumns.Add("Loss", true);
            }
        }

        /// <summary>
        /// Rebuilds OrlColumns in the same way as IlColumns, with ORL taking the place of Loss.
        /// </summary>
        private void FillStateColumnDictionaryForOrl()
        {
            var columnsState = ColumnsState.GetInstance();
            columnsState.OrlColumns.Clear();

            if (dbECTable.Columns.Contains("P/F"))
            {
                columnsState.OrlColumns.Add("P/F", true);
            }

            if (dbECTable.Columns.Contains("Wavelength"))
            {
                columnsState.OrlColumns.Add("Wavelength", true);
            }
            if (dbECTable.Columns.Contains("ORL"))
            {
                columnsState.OrlColumns.Add("ORL", true);
            }
        }

        /// <summary>
        /// Parses with double.TryParse, which uses the current culture's number format. Text that
        /// cannot be parsed, including null, gives NaN rather than 0, so a failed parse stays
        /// distinguishable from a real zero via double.IsNaN. Example: "abc" gives NaN. "2.5" gives
        /// 2.5 under a culture whose decimal separator is a dot.
        /// </summary>
        private double GetDoubleFormatValue(string strValue)
        {
            if (!double.TryParse(strValue, out double returnValue))
            {
                returnValue = double.NaN;
            }
            return returnValue;
        }

        /// <summary>
        /// Forces the Identifier5 pair to a fixed visibility for the current view. It writes the
        /// flag into AllColumns as well as onto the grid column, so the value persists and is what
        /// the All view reads on its next pass. It acts only when AllColumns holds the name. If
        /// dbECTable had no such column, nothing changes.
        /// </summary>
        private static void GetColumnsStateForIdentifierColumn(ColumnsState state, Column item, bool value)
        {
            // Every other column returns untouched, so only the two Identifier5 columns are ever
            // overridden by this helper.
            if (item.Name == "Identifier5Name" || item.Name == "Identifier5Value")
            {
                if (state.AllColumns.ContainsKey(item.Name))
                {
                    state.AllColumns[item.Name] = value;
                    item.Visible = value;
                }
            }
        }

        #endregion
    }
}
