/*
 * Applies the per-filter column configuration (width, visibility, order) to the measurement grid,
 * builds the header context menu that toggles columns, and derives the field list shared by all
 * filters when all types are shown. DisplaySelectedColumns is the main path: it hides every column
 * and shows those listed for the filter. It then calls RestoreColumnSettings, which sets width,
 * visibility and order through AddSingleColumnAndApplySort and
 * AddMultipleMatchedColumnsAndApplySort, and finally reselects the rows that were selected before.
 * Multi-column entries match grid columns by case-insensitive substring of the configured name,
 * with separate loss handling for the loss filter. GetSelectedMeasurementsFromSelectedRows turns
 * the selected rows into the selected measurement list and summary values, then notifies the files
 * and identifier windows. The methods share colConfigForSelectedFilter, filterType,
 * filterCollection, headerContextMenu and columnsToDisplay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Util;
using Ralsanex.FastReporter.Common.DataTypes;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.DockContent.Measurements;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.DockManager;
using System.ComponentModel.Design;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Exceptions;
using Ralsanex.FastReporter.BL.Data;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.ContractLayer.CommandManager.Commands;
using Ralsanex.FastReporter.ContractLayer.CommandManager;
using Ralsanex.FastReporter.ContractLayer.DockManager.ConfigFields;
using Ralsanex.FastReporter.ContractLayer.MeasurementLoader;
using Ralsanex.FastReporter.ContractLayer.Workspace;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
/// <summary>
/// This Window is Used to display the measurement information
/// Set View Type based on selected filter and display the measurements in the window with the columns
/// Manages Restore Default Related methods
/// Opens the Result Detail based on the selected filter(FileType)
/// </summary>
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices
    {
        #region Private Methods
        /// <summary>
        /// Rebuilds the "Standard" entries of the certification column configuration from the
        /// plug-specific fields of the current measurements. Existing entries whose name contains
        /// "Standard" are removed first but kept in standardColumns. A column that comes back
        /// therefore keeps its previous Selected state, while a new one starts selected.
        /// </summary>
        private void UpdateCertificationColConfigWithStandardColumns()
        {
            var standardColumns = colConfigForSelectedFilter.FindAll(a => a.Name.Contains("Standard"));
            foreach (var stdCol in standardColumns)
            {
                colConfigForSelectedFilter.Remove(stdCol);
            }

            // Identifier windows read measurements from their own view data; other windows use
            // every opened measurement.
            var measurements = IsIdentifiersMeasurementWindow ? GetMeasurementsByIdentifierWindowMeasurementViewData() : OpenedMeasurements;
            // New standard entries are inserted at the TestDateTime position, and the index is
            // advanced after each insert. Fields A then B therefore end up as A, B, TestDateTime,
            // in the order they are found.
            var indexAfterStandards = colConfigForSelectedFilter.FindIndex(a => a.Name == "TestDateTime");
            foreach (var measurement in measurements)
            {
                // Only measurements whose filter info holds the certification key contribute
                // standard columns.
                foreach (string key in measurement.FilterInfo.Keys)
                {
                    string stringValue = CommonResources.Certification;
                    if (key.Equals(stringValue))
                    {
                        foreach (var field in measurement.MeasurementWindowInfo.PlugSpecificFields)
                        {
                            if (field.Name.Contains("Standard"))
                            {
                                // A field name seen on several measurements yields one entry,
                                // because this lookup finds the entry inserted for an earlier
                                // measurement.
                                var colConfig = colConfigForSelectedFilter.FirstOrDefault(a => a.Name == field.Name);
                                if (colConfig == null)
                                {
                                    // Fixed constructor settings are used for new entries; only
                                    // Selected is then overridden from the removed entry of the
                                    // same name.
                                    colConfig = new ColumnConfiguration(field.Name, true, true, 83, 83, 5, 5);
                                    var ColConfigOfStandards = standardColumns.Find(a => a.Name == colConfig.Name);
                                    colConfig.Selected = ColConfigOfStandards == null ? true : ColConfigOfStandards.Selected;
                                    colConfigForSelectedFilter.Insert(indexAfterStandards, colConfig);
                                    indexAfterStandards++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restore the column widths from the copied Hastable this is called from grid with mouse down for 
        /// non relessent fields restore
        /// if the filter is all types need to call restore column settings to persist.
        /// </summary>
        /// <param name="originalColumnWidths">Original Column Widths.</param>
        private void RestoreColumnWidths(Hashtable originalColumnWidths)
        {
            // Only visible columns whose name was captured get their width back; hidden columns
            // and columns added since the capture keep their current width.
            foreach (Column col in grdMeasurements.Cols)
            {
                if (originalColumnWidths.ContainsKey(col.Name) && col.Visible == true)
                {
                    col.WidthDisplay = (int)originalColumnWidths[col.Name];
                }
            }
            //Added to persist the default restore as we are clearning the menu
            //in the restore columns
            RestoreColumnSettings();
        }

        /// <summary>
        /// Restore the column Settings from the Column configuration collection
        /// set the column width and order and sort the columns
        /// </summary>
        private void RestoreColumnSettings()
        {
            try
            {
                // Remove header context menu items before adding to avoid duplication when configuration is changed.
                headerContextMenu.Items.Clear();

                // Keyed by the configured Order, each value lists every grid column name with that
                // order, because several entries, or one multi-column entry, can share an order.
                var dicSortedColumn = new SortedDictionary<int, List<string>>();

                foreach (ColumnConfiguration item in colConfigForSelectedFilter)
                {
                    // A configuration name that equals a grid column name is applied to that
                    // column alone; otherwise a multi-column entry is expanded to every grid
                    // column whose name contains it.
                    if (grdMeasurements.Cols.Contains(item.Name))
                    {
                        AddSingleColumnAndApplySort(dicSortedColumn, item);
                    }
                    else if (item.IsMultiColumn)
                    {
                        AddMultipleMatchedColumnsAndApplySort(dicSortedColumn, item);
                    }
                }

                // Prepare restore default option
                if (headerContextMenu.Items.Count > 0)
                {
                    // The separator and the restore-default item are added only after at least one
                    // column item, so filters without toggleable columns get an empty menu.
                    headerContextMenu.Items.Add(new ToolStripSeparator());
                    headerContextMenu.Items.Add(restoreDefault);
                }

                // Flattens the buckets into consecutive positions starting at 1, ascending by
                // Order and then by insertion order. For example {2:[A], 5:[B,C]} becomes 1→A,
                // 2→B, 3→C.
                var dicOrdered = new SortedDictionary<int, string>();
                int newOrder = 1;

                foreach (var kvp in dicSortedColumn)
                {
                    if (kvp.Value != null && kvp.Value.Count > 0)
                    {
                        foreach (var item in kvp.Value)
                        {
                            if (!dicOrdered.ContainsKey(newOrder))
                            {
                                dicOrdered.Add(newOrder, item);
                                newOrder += 1;
                            }
                        }
                    }
                }

                if (dicOrdered.Count > 0)
                {
                    // Targets are applied from position 1 upward, so each Move leaves the columns
                    // already placed at lower positions where they are.
                    foreach (var item in dicOrdered)
                    {
                        if (grdMeasurements.Cols.Contains(item.Value))
                        {
                            Column col = grdMeasurements.Cols[item.Value];
                            grdMeasurements.Cols.Move(col.Index, item.Key);
                        }
                    }
                }
                else
                {
                    // Reached when no configuration entry matched any grid column. The filter's
                    // own field list, or for all types the fields common to every filter, then
                    // sets the order. Columns are matched by caption and the i-th field goes to
                    // position i+1.
                    List<string> sortedColumnKeys = null;
                    if (filterType != Resources.AllTypes)
                    {
                        filterCollection.TryGetValue(filterType, out sortedColumnKeys);
                    }
                    else
                    {
                        sortedColumnKeys = GetCommonFields();
                    }

                    if (sortedColumnKeys != null)
                    {
                        for (int i = 0; i < sortedColumnKeys.Count; i++)
                        {
                            Column col = null;
                            foreach (Column c in grdMeasurements.Cols)
                            {
                                if (c.Caption == sortedColumnKeys[i])
                                {
                                    col = c;
                                    break;
                                }
                            }
                            if (col != null)
                            {
                                grdMeasurements.Cols.Move(col.Index, i + 1);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies one configuration entry to the grid column of the same name: width, visibility,
        /// an order bucket and a header menu item.
        /// </summary>
        private void AddSingleColumnAndApplySort(SortedDictionary<int, List<string>> dicSortedColumn,
            ColumnConfiguration item)
        {
            Column col = grdMeasurements.Cols[item.Name];

            // For the certification filter the configured width is ignored, and the width becomes
            // the caption's measured text width in the grid font plus 15. A caption measuring 60
            // pixels therefore gives 75.
            if (filterType.Equals(CommonResources.Certification))
            {
                using (Graphics graphics = grdMeasurements.CreateGraphics())
                {
                    col.WidthDisplay = (int)(graphics.MeasureString(col.Caption, grdMeasurements.Font).Width) + 15;
                }
            }
            else
            {
                col.WidthDisplay = item.Width;
            }

            grdMeasurements.Cols[item.Name].Visible = item.Selected;
            // Entries sharing an Order go into the same bucket, so their columns end up next to
            // each other in configuration order.
            if (!dicSortedColumn.ContainsKey(item.Order))
            {
                List<string> columnCollection = new List<string>();
                columnCollection.Add(item.Name);
                dicSortedColumn.Add(item.Order, columnCollection);
            }
            else
            {
                dicSortedColumn[item.Order].Add(item.Name);
            }

            AddHeaderContextmenuItems(item, col.Name, col.Caption);
        }

        /// <summary>
        /// Expands a multi-column entry to all matching grid columns, gives each the entry's width
        /// and visibility, and registers them together under the entry's Order. Only one header
        /// menu item is created per entry, and it is named after the configuration entry rather
        /// than a grid column. Nothing happens when no column matches.
        /// </summary>
        private void AddMultipleMatchedColumnsAndApplySort(SortedDictionary<int, List<string>> dicSortedColumn, ColumnConfiguration item)
        {
            List<string> columnList = GetMatchedColumns(item);
            if (columnList.Count > 0)
            {
                string columnName = item.Name;
                List<string> addingColumnList = new List<string>();
                string columnCaption = string.Empty;
                foreach (string colName in columnList)
                {
                    Column col = grdMeasurements.Cols[colName];
                    // The caption is recomputed for every matched column, but only the first
                    // column's caption reaches the menu, because the item is added while
                    // addingColumnList holds exactly one name.
                    columnCaption = GetColumnName(item, columnCaption, col);

                    col.WidthDisplay = item.Width;
                    col.Visible = item.Selected;
                    if (!addingColumnList.Contains(colName))
                    {
                        addingColumnList.Add(colName);
                    }

                    if (addingColumnList.Count == 1)
                    {
                        AddHeaderContextmenuItems(item, columnName, columnCaption);
                    }
                }
                // When the Order already has a bucket, the group is appended to it, so the grouped
                // columns follow the columns placed there earlier.
                if (!dicSortedColumn.ContainsKey(item.Order))
                {
                    dicSortedColumn.Add(item.Order, addingColumnList);
                }
                else
                {
                    dicSortedColumn[item.Order].AddRange(addingColumnList);
                }
            }
        }

        /// <summary>
        /// Header Contextmenu - to select columns that should be shown in the grid.
        /// </summary>
        private void AddHeaderContextmenuItems(ColumnConfiguration item, string columnName, string columnCaption)
        {
            // Menu items are created only for the OTDR, iOLM, loss and certification filters. The
            // Identifiers and FTTx columns never get one. Each item starts checked when the entry
            // is selected.
            if (filterType == "OTDR" || filterType == "iOLM" ||
                filterType.Equals(CommonResources.Olts_Loss) || filterType.Equals(CommonResources.Certification))
            {
                if (!columnName.Equals("Identifiers") && !columnName.Equals("FTTx"))
                {
                    ToolStripMenuItem headerMenuItem = new ToolStripMenuItem();
                    headerMenuItem.Name = columnName;
                    headerMenuItem.Text = columnCaption;
                    headerMenuItem.CheckOnClick = true;
                    headerMenuItem.Checked = item.Selected;
                    headerMenuItem.CheckedChanged += toolstripItem_CheckedChanged;
                    headerContextMenu.Items.Add(headerMenuItem);
                }
            }
        }

        /// <summary>
        /// Builds the menu caption for a multi-column group. For the loss filter the caption is
        /// taken from resources by entry name; any other entry name returns the caption passed in
        /// unchanged. Otherwise the part of the column name that is not the entry name is stripped
        /// from the caption. For column Event2 with entry Event, "2" is removed, so caption
        /// "Event2" becomes "Event".
        /// </summary>
        private string GetColumnName(ColumnConfiguration item, string columnCaption, Column col)
        {
            if (filterType.Equals(CommonResources.Olts_Loss))
            {
                if (item.Name.Equals("Loss"))
                {
                    columnCaption = CommonResources.Loss;
                }
                else if (item.Name.Equals("Average"))
                {
                    columnCaption = CommonResources.AverageLoss;
                }
                else if (item.Name.Equals("Worst"))
                {
                    columnCaption = CommonResources.WorstLoss;
                }
            }
            else
            {
                //To get test id - eg; Event1, Event2-fileformat
                var valueToBeRplaced = col.Name.ToLower().Replace(item.Name.ToLower(), "");
                columnCaption = col.Caption.Replace(valueToBeRplaced, "");
            }

            return columnCaption;
        }
        /// <summary>
        /// Collects the grid columns that belong to a multi-column entry, skipping any column whose
        /// name contains "_Verdict" (case-sensitive). For the loss filter only the Loss, Average
        /// and Worst entries match: Loss takes columns containing LossAtoB or LossBtoA, and the
        /// other two take columns containing their own word.
        /// </summary>
        private List<string> GetMatchedColumns(ColumnConfiguration item)
        {
            List<string> columnList = new List<string>();
            // Outside the loss filter the match is a case-insensitive substring. Entry "Event"
            // matches "Event1" and "myEvent" but not "Event1_Verdict".
            foreach (Column col in grdMeasurements.Cols)
            {
                if (filterType.Equals(CommonResources.Olts_Loss))
                {
                    //loss columns needs special handling as we are mixing the values with upper and lower case
                    //multi column settings defines two different multi columns Loss and Average/Worst
                    //so we need to add two columns for Loss (LossAtoB, LossBtoA) automatically
                    //verdict columns are being filtred out with ! operator
                    string lossStringValue;
                    if (item.Name.Equals("Loss"))
                    {
                        //loss columns needs special handling as we are mixing the values with upper and lower case
                        lossStringValue = "LossAtoB";
                        if ((col.Name.ToLower().Contains(lossStringValue.ToLower()) ||
                             col.Name.ToLower().Contains("LossBtoA".ToLower())) && !col.Name.Contains("_Verdict"))
                        {
                            columnList.Add(col.Name);
                        }
                    }
                    else if (item.Name.Equals("Average"))
                    {
                        lossStringValue = "Average";
                        if (col.Name.ToLower().Contains(lossStringValue.ToLower()) && !col.Name.Contains("_Verdict"))
                        {
                            columnList.Add(col.Name);
                        }
                    }
                    else if (item.Name.Equals("Worst"))
                    {
                        lossStringValue = "Worst";
                        if (col.Name.ToLower().Contains(lossStringValue.ToLower()) && !col.Name.Contains("_Verdict"))
                        {
                            columnList.Add(col.Name);
                        }
                    }
                }
                else if (col.Name.ToLower().Contains(item.Name.ToLower()) && !col.Name.Contains("_Verdict"))
                {
                    columnList.Add(col.Name);
                }
            }
            return columnList;
        }

        /// <summary>
        /// Finds the first multi-column entry whose name the given name contains (case-insensitive)
        /// and returns each matching grid column name with its current index. An empty dictionary
        /// is returned when no multi-column entry matches.
        /// </summary>
        private Dictionary<string, int> GetMatchedColumnIndex(string columnName)
        {
            Dictionary<string, int> dicOrggdColIndex = new Dictionary<string, int>();
            string contextMenukey = string.Empty;
            foreach (ColumnConfiguration item in colConfigForSelectedFilter)
            {
                if (columnName.ToLower().Contains(item.Name.ToLower()) && item.IsMultiColumn)
                {
                    contextMenukey = item.Name;
                    break;
                }
            }
            if (contextMenukey != string.Empty)
            {
                foreach (Column col in grdMeasurements.Cols)
                {
                    // Unlike GetMatchedColumns, the loss filter's Average and Worst entries both
                    // collect the Average and the Worst columns together, so either one resolves
                    // to the whole pair.
                    if (filterType.Equals(CommonResources.Olts_Loss))
                    {
                        string lossStringValue;
                        if (contextMenukey.Equals("Loss"))
                        {
                            //loss columns needs special handling as we are mixing the values with upper and lower case
                            lossStringValue = "LossAtoB";
                            if ((col.Name.ToLower().Contains(lossStringValue.ToLower()) ||
                                 col.Name.ToLower().Contains("LossBtoA".ToLower())) && !col.Name.Contains("_Verdict"))
                            {
                                dicOrggdColIndex.Add(col.Name, col.Index);
                            }
                        }
                        else if (contextMenukey.Equals("Average") ||
                                 contextMenukey.Equals("Worst"))
                        {
                            lossStringValue = "Average";
                            if (col.Name.ToLower().Contains(lossStringValue.ToLower()) && !col.Name.Contains("_Verdict"))
                            {
                                dicOrggdColIndex.Add(col.Name, col.Index);
                            }
                            lossStringValue = "Worst";
                            if (col.Name.ToLower().Contains(lossStringValue.ToLower()) && !col.Name.Contains("_Verdict"))
                            {
                                dicOrggdColIndex.Add(col.Name, col.Index);
                            }
                        }
                    }
                    else if (col.Name.ToLower().Contains(contextMenukey.ToLower()) && !col.Name.Contains("_Verdict"))
                    {
                        dicOrggdColIndex.Add(col.Name, col.Index);
                    }
                }
            }
            return dicOrggdColIndex;
        }

        /// <summary>
        /// persist the column widths to the hash table bcoz we are changing the width for nonreleventt fields
        /// Mouse down does this process right click to see the nested value
        /// </summary>
        /// <returns>Restore column widths.</returns>
        private Hashtable PersistColumnWidths()
        {
            // Maps each visible column's name to its displayed width, in the form
            // RestoreColumnWidths reads back.
            Hashtable h = new Hashtable();
            foreach (Column col in grdMeasurements.Cols)
            {
                if (!h.ContainsKey(col) && col.Visible == true)
                {
                    h.Add(col.Name, col.WidthDisplay);
                }
            }
            return h;
        }

        /// <summary>
        /// The last column stretches to fill the grid, the grid does not resize columns by itself,
        /// and sorting is limited to one column at a time.
        /// </summary>
        private void InitGrid()
        {
            //To avoid grid resizing shrinking when opening a window or the width of the window changes, setting these to false.
            grdMeasurements.ExtendLastCol = true;
            grdMeasurements.AutoResize = false;
            grdMeasurements.AllowSorting = AllowSortingEnum.SingleColumn;
        }

        /// <summary>
        /// For an identifier window with identifiers, the filter list is reset before it is rebuilt
        /// and the selected filter is shown.
        /// </summary>
        private void AddFilterString()
        {
            //open measurement window for identifiers, add columns certification and carriers.
            if (IsIdentifiersMeasurementWindow && IdentifiersList != null)
            {
                // The certification flag is taken from the current filter before the reset clears
                // the list.
                isCertFilterSelected = filterType == CommonResources.Certification;
                RemoveFilterStringItems();
            }
            BuildFilterString();
            ShowSelectedFilter();
        }

        //For ref: AddFilterString() method is called from ReProcessAndUpdateMeasDurationTime()
        //FirstDataLoad() does the reProcess and as it is called at MeasurementWindow() constructor - the events already get initialized.
        private void RemoveFilterStringItems()
        {
            //Removing event to prevent it being triggered
            this.cmbFilter.SelectedIndexChanged -= new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // The combo box and filterCollection are emptied, then reseeded with the all-types
            // entry and the fixed filters, so the per-filter field lists are built again from
            // scratch.
            cmbFilter.Items.Clear();
            filterCollection.Clear();
            cmbFilter.Items.Add(Resources.AllTypes);
            AddFixedFilterStrings();

            //adding the removed event back
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
        }

        private void FormatDatetimeColumn()
        {
            foreach (Column c in grdMeasurements.Cols)
            {
                if (c.DataType == typeof(DateTime))
                {
                    // "g" is the general short-date, short-time pattern of the current culture.
                    c.Format = "g";
                }
            }
        }

        /// <summary>
        /// Hide "FullFileName" and "MeasurementID" columns
        /// </summary>
        private void HideColumns()
        {
            // Matching is by caption. Both columns are also removed from columnsToDisplay, so they
            // are never counted as displayed.
            foreach (Column c in grdMeasurements.Cols)
            {

                switch (c.Caption)
                {
                    case "FullFileName":
                        c.Visible = false;
                        if (columnsToDisplay.Contains("FullFileName"))
                            columnsToDisplay.Remove("FullFileName");
                        break;
                    case "MeasurementID":
                        c.Visible = false;
                        if (columnsToDisplay.Contains("MeasurementID"))
                            columnsToDisplay.Remove("MeasurementID");
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing when no column has that name.
        /// </summary>
        private void HideColumns(string columnName)
        {
            if (grdMeasurements.Cols.Contains(columnName))
            {
                grdMeasurements.Cols[columnName].Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds column visibility for the current filter while keeping the row selection. The
        /// selected rows' file name and measurement ID are captured before the columns change.
        /// </summary>
        private void DisplaySelectedColumns()
        {
            var applSetting = fastReporterHaServices.GetService<ApplicationSetting>();
            columnsToDisplay.Clear();
            // Both arrays are sized to the selection and filled in the same loop, so index i pairs
            // a file name with its measurement ID.
            string[] selectedFileNameToDisplay = new string[grdMeasurements.Rows.Selected.Count];
            string[] selectedIDToDisplay = new string[grdMeasurements.Rows.Selected.Count];


            int i = 0;
            foreach (Row row in grdMeasurements.Rows.Selected)
            {

                selectedFileNameToDisplay[i] = row["FullFileName"].ToString();
                selectedIDToDisplay[i] = row["MeasurementID"].ToString();
                i++;
            }

            //Modified in order to hide the MeasurementID or FULL_FILENAME columns if those columns are not 
            //configured in the Restore Column Dialog 
            foreach (Column col in grdMeasurements.Cols)
            {
                // Every column is hidden first. If the application settings hold a configuration
                // for this filter, the column takes its width from the first entry whose name
                // equals the column caption.
                if (applSetting != null && applSetting.MeasurementWindowContextMenuDictionary.ContainsKey(filterType))
                {
                    foreach (var columnConfiguration in applSetting.MeasurementWindowContextMenuDictionary[filterType].Where(columnConfiguration => columnConfiguration.Name.Equals(col.Caption)))
                    {
                        col.Width = columnConfiguration.Width;
                        break;
                    }
                }
                col.Visible = false;
            }

            // The field list comes from the same source RestoreColumnSettings falls back to: the
            // filter's own list, or the fields common to all filters for all types.
            List<string> sortedColumnKeys = null;
            if (filterType != Resources.AllTypes)
            {
                filterCollection.TryGetValue(filterType, out sortedColumnKeys);
            }
            else
            {
                sortedColumnKeys = this.GetCommonFields();
            }
            if (sortedColumnKeys != null)
            {
                // The last column whose caption equals the field wins, and FullFileName is never
                // shown here. Only the columns shown by this loop are listed in columnsToDisplay.
                foreach (var field in sortedColumnKeys)
                {
                    Column col = null;
                    foreach (var column in grdMeasurements.Cols.Cast<Column>().Where(col => col.Caption == field))
                    {
                        col = column;
                    }
                    if (col != null)
                    {
                        if (field != "FullFileName")
                        {
                            col.Visible = true;
                            columnsToDisplay.Add(col.Name);
                        }
                    }
                }
                // Configuration, menus and optional all-types columns are applied only when a
                // field list exists; without one every column stays hidden.
                this.RestoreColumnSettings();
                FillAllTypesMenus();
                ShowAllTypesFilterOptionalCols();
            }

            // Runs after RestoreColumnSettings, so FullFileName and MeasurementID stay hidden even
            // when their configuration marks them selected.
            this.HideColumns();
            this.Refresh();
            this.SetRowsSelected(false);

            //Reselect the same measurements
            i = 0;

            // A row is reselected only when both its file name and its measurement ID equal a
            // captured pair. Row 0 is skipped.
            foreach (string sFileName in selectedFileNameToDisplay)
            {
                foreach (Row row in grdMeasurements.Rows)
                {
                    if (row.Index != 0)
                    {
                        string v = row["FullFileName"].ToString();
                        string d = row["MeasurementID"].ToString();
                        if ((sFileName.Equals(v)) && (selectedIDToDisplay[i].Equals(d)))
                        {
                            row.Selected = true;
                        }
                    }
                }
                i++;
            }

            if (grdMeasurements.Cols.Count > 0)
            {

                SetStatusColumnWidth();
            }
        }



        /// <summary>
        /// Returns the fields present in every filter's list, in the order of the first list. Lists
        /// [A,B,C] and [B,C,D] give [B,C], and the file name field is appended when it is missing.
        /// </summary>
        private List<string> GetCommonFields()
        {
            List<string> fieldList = new List<string>();
            List<string> items = null;

            // Each pass keeps only the items of the running result that also appear in the next
            // list. A missing list for any key empties the result from then on.
            foreach (string key in filterCollection.Keys)
            {
                if (items == null)
                {
                    List<string> firstFieldList;
                    filterCollection.TryGetValue(key, out firstFieldList);
                    if (firstFieldList != null)
                    {
                        fieldList = new List<string>(firstFieldList);
                    }
                }
                else
                {
                    fieldList.Clear();
                    List<string> otherFieldList;
                    filterCollection.TryGetValue(key, out otherFieldList);

                    foreach (var item in items)
                    {
                        if (otherFieldList != null && otherFieldList.Contains(item))
                        {
                            fieldList.Add(item);
                        }
                    }
                }

                items = new List<string>(fieldList);
            }

            // With no filters, or an empty intersection, the result stays empty and the file name
            // is not added.
            if (fieldList.Count > 0 && !fieldList.Contains(CommonResources.FileName))
            {
                fieldList.Add(CommonResources.FileName);
            }

            return fieldList;
        }

        /// <summary>
        /// Gets the date portion of <paramref name="sDatetime"/>
        /// </summary>
        /// <param name="sDatetime">string representation of the date</param>
        /// <returns><see cref="string"/> Date portion of the string</returns>
        private string GetDateString(string sDatetime)
        {
            // Split date and time
            string[] dateParts = sDatetime.Split(" ".ToCharArray());
            // Returns the text before the first space, so "part1 part2" gives "part1".
            if (dateParts.Length != 0)
            {
                return dateParts[0];
            }
            return sDatetime;
        }

        /// <summary>
        /// This gets all the Selected Measurement from the FilesView Measurement List
        /// </summary> 
        void GetSelectedMeasurementsFromSelectedRows(bool callSelectedFiles)
        {
            // When the grid reports no selection, the last remembered row is reselected if its
            // index is still in range, so one measurement stays selected.
            if (this.grdMeasurements.Rows.Count > this.lastSelectedRow && this.lastSelectedRow >= 0 && grdMeasurements.Rows.Selected.Count == 0)
            {
                this.grdMeasurements.Rows[lastSelectedRow].Selected = true;
            }
            grdMeasurements.MouseDownHappened = false;
            if (grdMeasurements.Rows.Selected.Count > 0)
            {
                // Fiber id, date and status each keep a value only while every selected row
                // agrees. The first row sets the value, and a differing row clears it and sets a
                // flag so later rows cannot set it again. Rows with status Pass, Pass, Fail leave
                // SelectedStatus empty.
                SelectedType = string.Empty;
                FieldOfApplication = FieldOfApplication.None;
                var fieldDifference = false;
                bool dateDifference = false;
                bool fiberDifference = false;
                bool statusDifference = false;
                SelectedDate = string.Empty;
                SelectedFiberId = string.Empty;
                SelectedStatus = string.Empty;
                var measurements = new List<IMeasurement>();
                var selectedTypeList = new List<string>();
                foreach (Row row in grdMeasurements.Rows.Selected)
                {
                    IMeasurement measurement = row["MeasurementColumn"] as IMeasurement;
                    if (measurement != null)
                    {
                        measurements.Add(measurement);
                    }
                    // Row 0 is left out of the summary values and lastSelectedRow, but its
                    // measurement is still collected above when the cell holds one.
                    if (row.Index != 0)
                    {
                        lastSelectedRow = row.Index;
                        if (grdMeasurements.Cols.Contains("Identifiers"))
                        {
                            if (row["Identifiers"] != DBNull.Value && !((string)row["Identifiers"]).Equals(SelectedFiberId))
                            {
                                if (string.IsNullOrEmpty(SelectedFiberId) && fiberDifference == false)
                                {
                                    SelectedFiberId = (string)row["Identifiers"];
                                }
                                else
                                {
                                    SelectedFiberId = string.Empty;
                                    fiberDifference = true;
                                }
                            }
                        }

                        // Only the date part is compared, so two rows on the same day but at
                        // different times keep SelectedDate.
                        if (!GetDateString(row["TestDateTime"].ToString()).Equals(SelectedDate))
                        {
                            if (string.IsNullOrEmpty(SelectedDate) && dateDifference == false)
                            {
                                SelectedDate = GetDateString(row["TestDateTime"].ToString());
                            }
                            else
                            {
                                SelectedDate = string.Empty;
                                dateDifference = true;
                            }
                        }

                        if (!row["Status"].ToString().Equals(SelectedStatus))
                        {
                            if (string.IsNullOrEmpty(SelectedStatus) && statusDifference == false)
                            {
                                SelectedStatus = (string)row["Status"];
                            }
                            else
                            {
                                SelectedStatus = string.Empty;
                                statusDifference = true;
                            }
                        }

                        if (!selectedTypeList.Contains(measurement.MeasurementType))
                        {
                            selectedTypeList.Add(measurement.MeasurementType);
                        }
                        // Field of application follows the same agree-or-clear rule. A mismatch
                        // also empties the fiber id and blocks it from being set again.
                        if (FieldOfApplication == FieldOfApplication.None && !fieldDifference)
                        {
                            FieldOfApplication = measurement.FieldOfApplication;
                        }
                        else if (FieldOfApplication != measurement.FieldOfApplication)
                        {
                            FieldOfApplication = FieldOfApplication.None;
                            fieldDifference = true;
                            //Added if Selected measurements contains different field of application then clear the fiber id.
                            SelectedFiberId = string.Empty;
                            fiberDifference = true;

                        }
                    }
                }
                // Distinct measurement types are joined with commas in first-seen order, for
                // example "OTDR,iOLM".
                foreach (string item in selectedTypeList)
                {
                    if (SelectedType == string.Empty)
                        SelectedType += item;
                    else
                        SelectedType = SelectedType + "," + item;
                }
                // Everything below runs only when CompareMeasurementList finds the new list
                // differs from the stored selection, so reselecting the same rows raises no event.
                if (!CompareMeasurementList(measurements, SelectedMeasurements))
                {
                    // True only when the previous selection was non-empty, held only OTDR and BDR
                    // measurements, and shares at least one measurement with the new list. The
                    // flag travels in the event arguments.
                    bool measurementsContainOtdrOrBdrAndTheNewListHasTheSameMeasurements = false;
                    if (SelectedMeasurements.Count > 0 && SelectedMeasurements.Count(mea => mea.MeasurementType != "OTDR" && mea.MeasurementType != "BDR") == 0)
                    {
                        foreach (var iMeasurement in measurements)
                        {
                            if (SelectedMeasurements.Contains(iMeasurement))
                            {
                                measurementsContainOtdrOrBdrAndTheNewListHasTheSameMeasurements = true;
                                break;
                            }
                        }
                    }
                    // The stored selection is replaced before it is ordered, sent to the files
                    // window and raised in the event, so all of these see the new list.
                    SelectedMeasurements.Clear();
                    SelectedMeasurements.AddRange(measurements);
                    this.SetOrderedMeasurements(false);

                    if (callSelectedFiles)
                    {
                        var filesWindow = fastReporterHaServices.GetService<FilesWindow>();
                        if (filesWindow != null)
                        {
                            filesWindow.SetSelectedFiles(SelectedMeasurements);
                        }
                    }
                    selectedChanged = false;
                    OnMeasurementSelectionChanged(new SelectedMeasurementChangedEventArgs(SelectedMeasurements, SelectedType, measurementsContainOtdrOrBdrAndTheNewListHasTheSameMeasurements));
                    // Only the main measurement window pushes its selection to the identifier
                    // window, and it reads that selection through the registered
                    // MeasurementsWindow service.
                    if (!IsIdentifiersMeasurementWindow)
                    {
                        var identifierWindow = fastReporterHaServices.GetService<IdentifierWindow>();
                        if (identifierWindow != null)
                        {
                            identifierWindow.SelectMeasurmentBasedonMeasurmentWindow(
                                fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements);
                        }
                    }
                }
            }
            else
            {
                // With no rows selected the event is still raised, carrying the previous selection
                // and type with the flag false.
                OnMeasurementSelectionChanged(new SelectedMeasurementChangedEventArgs(SelectedMeasurements, SelectedType, false));
            }
        }



        #endregion Private Methods
    }

}
