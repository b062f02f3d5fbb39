/*
 * Keeps the measurements grid in step with the shared data pool and turns the user's context-menu
 * choices into actions. A refresh rebuilds DataPool.MeasurementDataTable from the given
 * measurements and binds it, or an identifier-filtered copy, to grdMeasurements. It then restores
 * column widths, scroll position and selection, and rebuilds the type filter combo and the
 * per-type column lists in filterCollection. In the identifiers window, a row is kept only when
 * the measurement's identifier fields match one of the selected identifier paths, and an
 * Identifiers column shows the deeper levels. Other handlers switch the reference file, change
 * direction, or select measurements that share a status, fiber, type or date. These handlers read
 * shared state such as SelectedMeasurements, filterType and DataPool.ReferenceFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.GridControls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Events;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.FIP.Base;
using Ralsanex.FastReporter.FIP.Events;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.IdentifierManager;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.OPM.Options;
using Ralsanex.FastReporter.Otdr.Events;
using Ralsanex.FastReporter.Otdr.Options;
using Ralsanex.FastReporter.OTDR.Base.Logs;
using Ralsanex.FastReporter.PMD.Options;
using Ralsanex.FastReporter.PPM.Option;
using Ralsanex.TestFlow.FastReporterServices;
using Newtonsoft.Json;
using OLM.GridLossEvents;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices, IDockWindowServices,
        IMeasurementSelectionService, ISelectionService, ISortData, IEditFeatures
    {
        /// <summary>
        /// Closes all measurements.
        /// </summary>
        internal void CloseAllMeasurements()
        {
            // All selection lists and criteria are cleared first, so the
            // MeasurementSelectionChanged call below sees an empty selection.
            SelectedMeasurements.Clear();
            OrderedSelectedMeasurements.Clear();
            SelectedType = string.Empty;
            SelectedDate = null;
            SelectedFiberId = null;
            SelectedStatus = null;
            if (IsIdentifiersMeasurementWindow)
            {
                // The identifiers window is unbound by assigning an empty table and then null. The
                // normal window stays bound to the pool's table.
                grdMeasurements.DataSource = new DataTable();
                grdMeasurements.DataSource = null;
            }
            else
            {
                grdMeasurements.DataSource = DataPool.MeasurementDataTable;
            }
            MeasurementSelectionChanged(false);

            // Measurement-type entries are removed from the filter combo, leaving the all-types
            // entry to be selected next.
            RemoveFilterStringItems();

            cmbFilter.SelectedItem = Resources.AllTypes;
            // filterType is synced with the combo here because later code reads the field rather
            // than the combo, for example the Certification check in RefreshMeasurementWindow.
            filterType = cmbFilter.SelectedItem.ToString();
            SetColumnConfig();
            // Every grid column is removed after the column configuration is stored, so the grid
            // stays empty until the next refresh binds a source.
            grdMeasurements.Cols.RemoveRange(0, grdMeasurements.Cols.Count);
        }

        /// <summary>
        /// Begins the Measurement window update.
        /// </summary>
        internal void BeginMeasurementWindowUpdate()
        {
        }

        /// <summary>
        /// Ends the measurement window update.
        /// </summary>
        internal void EndMeasurementWindowUpdate()
        {
            // The scroll position is captured before reselecting and restored afterwards, so the
            // view stays where it was even if selecting rows moves the grid.
            Point scrollPos = grdMeasurements.ScrollPosition;
            ReselectSelectedMeasurements();
            grdMeasurements.ScrollPosition = scrollPos;
        }

        /// <summary>
        /// Set selected measurements.
        /// </summary>
        /// <param name="measurements">Measurements list.</param>
        internal void SetSelectedMeasurements(List<IMeasurement> measurements)
        {
            // After the rows are selected in the grid, the stored selection is read back from the
            // selected rows, so it matches what the grid actually shows.
            SetSelectedMeasurementsInternal(measurements);
            GetSelectedMeasurementsFromSelectedRows(true);
        }

        /// <summary>
        /// Set Selected Measurements For hdentifiers Window.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        internal void SetSelectedMeasurementsForIdentifiersWindow(List<IMeasurement> measurements)
        {
            SetInternalSelectedMeasurementsForIdentifiersWindow(measurements);
        }


        /// <summary>
        /// Sets the identifier window selected measurement.
        /// </summary>
        /// <param name="measurements">Selected measurement list.</param>
        private void SetInternalSelectedMeasurementsForIdentifiersWindow(List<IMeasurement> measurements)
        {
            // Passing -1 as the row clears any current grid selection before the new one is
            // applied.
            grdMeasurements.Select(-1, 0);
            // Only the counts are compared: when the list is as long as the opened list, every
            // data row from row 1 to the last is selected without matching individual rows.
            if (measurements.Count == OpenedMeasurements.Count)
            {
                grdMeasurements.Select(1, 0, grdMeasurements.Rows.Count - 1, grdMeasurements.Cols.Count - 1, false);
            }
            else
            {
                foreach (var mes in measurements)
                {
                    // Data rows start at index 1. A row matches a measurement when its
                    // FullFileName cell equals the test file name and its MeasurementID cell
                    // equals the window id's text.
                    for (int r = 1; r < grdMeasurements.Rows.Count; r++)
                    {
                        if (grdMeasurements.Rows[r]["FullFileName"].ToString().Equals(mes.TestFile.FileName) &&
                            grdMeasurements.Rows[r]["MeasurementID"].ToString().Equals(mes.MeasurementWindowInfo
                            .MeasurementId.Value.ToString()))
                        {
                            grdMeasurements.Rows[r].Selected = true;
                        }
                        else
                        {
                            grdMeasurements.Rows[r].Selected = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates data map.
        /// </summary>
        private void CreateDataMap()
        {
            // Status texts for fail, pass and warning map to images, as do the numeric strings 0
            // to 5 in steps of 0.5, each to its own resource image.
            ListDictionary dictionary = new ListDictionary();
            dictionary.Add(Ralsanex.FastReporter.Common.Properties.Resources.StatusFail, Resources.Fail);
            dictionary.Add(Ralsanex.FastReporter.Common.Properties.Resources.StatusPass, Resources.Success);
            dictionary.Add(Ralsanex.FastReporter.Common.Properties.Resources.Warning, Resources.Warning);
            dictionary.Add("0", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Zero);
            dictionary.Add("0.5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.half);
            dictionary.Add("1", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.One);
            dictionary.Add("1.5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.OneHalf);
            dictionary.Add("2", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Two);
            dictionary.Add("2.5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.TwoAndHalf);
            dictionary.Add("3", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Three);
            dictionary.Add("3.5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.ThreeAndHalf);
            dictionary.Add("4", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Four);
            dictionary.Add("4.5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.FourAndHalf);
            dictionary.Add("5", Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources.Five);

            String column = "Status";
            // The map is applied only when a Status column is bound. Setting the type to Image
            // with ImageOnly display makes each cell draw the mapped picture instead of its text.
            if (grdMeasurements.Cols.Contains(column))
            {
                grdMeasurements.Cols[column].DataType = typeof(Image);
                grdMeasurements.Cols[column].Style.ImageMap = dictionary;
                grdMeasurements.Cols[column].Style.Display = DisplayEnum.ImageOnly;
            }

            ListDictionary fttxImageMap = new ListDictionary();
            // Only the value true has an entry, so true cells show the checked image and any other
            // value has no mapped image.
            fttxImageMap.Add(true, Ralsanex.FastReporter.HostApplication.Properties.Resources.Checked);
            String ftttxcolumn = "FTTx";
            if (grdMeasurements.Cols.Contains(ftttxcolumn))
            {
                grdMeasurements.Cols[ftttxcolumn].DataType = typeof(Image);
                grdMeasurements.Cols[ftttxcolumn].Style.ImageMap = fttxImageMap;
                grdMeasurements.Cols[ftttxcolumn].Style.Display = DisplayEnum.ImageOnly;
            }
        }

        /// <summary>
        /// Refreshes the Measurement window.
        /// </summary>
        /// <param name="measurements">List of measurements.</param>
        internal void RefreshMeasurementWindow(List<IMeasurement> measurements)
        {
            // The scroll position is saved, scroll bars are hidden and the grid is unbound before
            // the pool's table is replaced, so the grid is never bound to a table that is being
            // rebuilt.
            Point scrollPos = grdMeasurements.ScrollPosition;
            grdMeasurements.ScrollBars = ScrollBars.None;
            grdMeasurements.DataSource = null;

            // The pool table and its hash table start empty, then each measurement adds its
            // columns before adding its row, in list order.
            DataPool.MeasurementDataTable = new DataTable();
            DataPool.MeasurementHashTable.Clear();

            foreach (IMeasurement measurement in measurements)
            {
                DataPool.AddColumnsToMeasurementWindow(measurement);
                DataPool.AddRowToMeasurementWindow(measurement);
            }
            // Widths are read from the current columns before AssignDataSource rebinds the grid,
            // then written back onto the new columns.
            Hashtable measurementColumnWidthTable = PersistColumnWidths();
            AssignDataSource(measurements);
            RestoreColumnWidths(measurementColumnWidthTable);
            // filterCollection is emptied so that BuildFilterString rebuilds the per-type column
            // lists from scratch.
            filterCollection.Clear();
            BuildFilterString();
            DisplaySelectedColumns();
            // Selection, scroll position, scroll bars and drag range are restored in every case
            // except the identifiers window with no opened measurements, where the scroll bars
            // stay hidden.
            if (!IsIdentifiersMeasurementWindow || (IsIdentifiersMeasurementWindow && fastReporterHaServices.GetService<IdentifierWindow>().OpenedMeasurementsCount > 0))
            {
                SetSelectedMeasurementsInternal(SelectedMeasurements);
                grdMeasurements.ScrollPosition = scrollPos;
                grdMeasurements.ScrollBars = ScrollBars.Both;
                // The drag range covers every cell from the top-left corner to the last row and
                // column.
                grdMeasurements.DraggingAllowedCellRange = grdMeasurements.GetCellRange(0, 0, grdMeasurements.Rows.Count - 1, grdMeasurements.Cols.Count - 1);
            }

            // For the IIP certificate measurements.
            if (filterType.Equals(Ralsanex.FastReporter.Common.Properties.Resources.Certification))
            {
                UpdateCertificationColConfigWithStandardColumns();
            }
        }

        /// <summary>
        /// Assigns this.grdMeasurements datasouse
        /// </summary>
        /// <param name="measurements">Selected meawurements</param>
        private void AssignDataSource(List<IMeasurement> measurements)
        {
            // A filtered view is built only for the identifiers window with an identifier list. A
            // null list falls back to the full pool table.
            if (IsIdentifiersMeasurementWindow && IdentifiersList != null)
            {
                grdMeasurements.DataSource = GetMeasurementViewDatasource(measurements);
            }
            else
            {
                grdMeasurements.DataSource = DataPool.MeasurementDataTable;
            }
            // Captions come from the pool table by column name. The filtered view is a clone of
            // that table, so every bound column name is found there.
            foreach (Column column in this.grdMeasurements.Cols)
            {
                column.Caption = DataPool.MeasurementDataTable.Columns[column.Name].Caption;
            }
            // The image maps and standard-column pass/fail drawing are applied after binding,
            // because they look up the bound columns by name.
            this.CreateDataMap();
            this.drawPassFailMapOnStandardColumns();
        }

        /// <summary>
        /// Gets the measuremrnt view datasource.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        private DataTable GetMeasurementViewDatasource(List<IMeasurement> measurements)
        {
            // The pool table is rebuilt in the order of the list, so row index count in the pool
            // table belongs to measurements[count].
            DataPool.MeasurementDataTable = new DataTable();
            DataPool.MeasurementHashTable.Clear();

            foreach (IMeasurement measurement in measurements)
            {
                DataPool.AddColumnsToMeasurementWindow(measurement);
                DataPool.AddRowToMeasurementWindow(measurement);
            }

            // Clone copies the schema without data, giving an empty table with the same columns to
            // import matching rows into.
            DataTable measurementViewDatasource = DataPool.MeasurementDataTable.Clone();
            measurementViewDatasource.Rows.Clear();
            // measurementsCount is the index of the next row in the view. It advances only on
            // imported rows, while count walks the whole list.
            int measurementsCount = 0;
            for (int count = 0; count < measurements.Count; count++)
            {
                if (IsMeasurementRelatedToSelectedIdentifiers(measurements[count]))
                {
                    measurementViewDatasource.ImportRow(DataPool.MeasurementDataTable.Rows[count]);
                    List<Field> identifierFields = fastReporterHaServices.GetService<IdentifierWindow>()
                        .GetIdentifiersListMenu(measurements[count]);
                    // For each selected path, the number of levels is the number of pipe-separated
                    // parts. The identifier fields at and beyond that depth are joined with "; ",
                    // and blank display values are skipped.
                    foreach (string identifierString in IdentifiersList)
                    {
                        string identifiersText = string.Empty;
                        int pathLevelCount =
                            identifierString.Split(new[] { "|" }, StringSplitOptions.None).ToList().Count;
                        if (measurements[count].MeasurementType == "FIP")
                        {
                            for (int i = pathLevelCount; i < identifierFields.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(identifierFields[i].DisplayValue.Trim()))
                                {
                                    identifiersText = identifiersText + identifierFields[i].DisplayValue + "; ";
                                }
                            }
                        }
                        else
                        {
                            for (int i = pathLevelCount; i < identifierFields.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(identifierFields[i].DisplayValue.Trim()))
                                {
                                    identifiersText = identifiersText + identifierFields[i].DisplayValue + "; ";
                                }
                            }
                        }
                        // For path "A|B" and fields A, B, C, D, the text is "C; D; ", which Trim
                        // and Trim(';') reduce to "C; D". The cell is rewritten for each path, so
                        // the last path in IdentifiersList sets the value.
                        measurementViewDatasource.Rows[measurementsCount]["Identifiers"] = identifiersText.Trim().Trim(';');
                    }
                    measurementsCount++;
                }
            }
            return measurementViewDatasource;
        }

        /// <summary>
        /// Determines whether [is measurement related to selected identifiers] [the specified measurement].
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        internal bool IsMeasurementRelatedToSelectedIdentifiers(IMeasurement measurement)
        {
            // count is the number of selected paths that match. The method returns true when at
            // least one matches, and false when IdentifiersList is null or empty.
            int count = 0;
            if (IdentifiersList != null && IdentifiersList.Any())
            {
                List<Field> allIdentifierFields = fastReporterHaServices.GetService<IdentifierWindow>()
                    .GetIdentifiersListMenu(measurement);
                bool isPathMatch;
                bool isEmptyList = false;
                // A measurement with no identifier fields can match only through the Miscellaneous
                // entry.
                if (allIdentifierFields.Count == 0 && IdentifiersList.Contains(Resources.Miscellaneous))
                {
                    return true;
                }

                if (allIdentifierFields.Count > 0)
                {
                    int emptyCount = 0;
                    foreach (Field identifierField in allIdentifierFields)
                    {
                        // A field counts as empty when its Value is null, its display text is
                        // blank, or it shows "[ ]". When every field is empty, isEmptyList is set.
                        if (identifierField.Value == null || identifierField.DisplayValue.Trim() == string.Empty
                            || identifierField.DisplayValue.Trim() == @"[ ]")
                        {
                            emptyCount++;
                        }
                    }
                    if (emptyCount == allIdentifierFields.Count)
                    {
                        isEmptyList = true;
                    }
                    foreach (string identifierString in IdentifiersList)
                    {
                        // The Miscellaneous entry matches when the first field's value equals
                        // Miscellaneous, ignoring case, or when all fields are empty. Otherwise
                        // the loop moves to the next path.
                        if (identifierString == Resources.Miscellaneous)
                        {
                            if (
                                !(allIdentifierFields[0].Value.ToString().ToLower().Trim() ==
                                  Resources.Miscellaneous.ToLower() || isEmptyList))
                            {
                                continue;
                            }
                            return true;
                        }
                        // A measurement whose fields are all empty matches no path other than
                        // Miscellaneous.
                        if (isEmptyList)
                        {
                            continue;
                        }

                        // Paths are split on the pipe and compared level by level. A path with
                        // more levels than the measurement has fields fails at once.
                        List<string> identifierList =
                            identifierString.Split(new[] { "|" }, StringSplitOptions.None).ToList();
                        if ((identifierList.Count > 0) && (allIdentifierFields.Count > 0) &&
                            (identifierList.Count <= allIdentifierFields.Count))
                        {
                            isPathMatch = true;
                            for (int level = 0; level < identifierList.Count; level++)
                            {
                                string allIdentifierField = allIdentifierFields[level].Value.ToString();
                                // "[ ]" is treated as an empty string on both sides before the
                                // comparison.
                                if (identifierList[level].Trim() == @"[ ]")
                                {
                                    identifierList[level] = string.Empty;
                                }
                                if (allIdentifierField.Trim() == @"[ ]")
                                {
                                    allIdentifierField = string.Empty;
                                }
                                //if allIdentifierField and identifierList[level] are empty need to compare
                                // remaining indentifier list with subsequent identifiefields values

                                if (String.IsNullOrEmpty(allIdentifierField.Trim()))
                                {
                                    // The path fails when the field at this level and every field
                                    // after it are empty. For fields A, "", "" and path "A|",
                                    // level 1 counts 2 trailing empties, which equals 3 - 1.
                                    int trailingEmptyCount = 0;
                                    // Counts trailing empty fields from the end down to level and
                                    // stops at the first non-empty one.
                                    for (int fieldIndex = allIdentifierFields.Count - 1; fieldIndex >= level; fieldIndex--)
                                    {
                                        if (
                                            !String.IsNullOrEmpty(
                                                allIdentifierFields[fieldIndex].Value.ToString().Trim()))
                                        {
                                            // For fields A, "", C, the scan stops at C with a
                                            // count of 0, so the empty level is still compared
                                            // against the path's level below.
                                            break;
                                        }
                                        trailingEmptyCount++;

                                    }
                                    if (trailingEmptyCount == (allIdentifierFields.Count - level))
                                    {
                                        isPathMatch = false;
                                        break;
                                    }
                                }
                                // Levels are compared trimmed and ignoring case. The first
                                // mismatch ends the path as a non-match.
                                if (identifierList[level].ToLower().Trim() != allIdentifierField.ToLower().Trim())
                                {
                                    isPathMatch = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            isPathMatch = false;
                        }

                        if (isPathMatch)
                        {
                            count++;
                        }
                    }
                }
            }

            return count > 0;
        }

        /// <summary>
        /// Builds the filter string collection.
        /// </summary>
        private void BuildFilterString()
        {
            // allFieldList is rebuilt on each call. Only fields added from a later measurement's
            // differences are recorded in it.
            allFieldList = new List<string>();
            List<string> sortOrder = new List<string>();

            // The identifiers window works on the measurements behind its filtered view, and the
            // normal window works on all opened measurements.
            List<IMeasurement> ListOfMeasurement = IsIdentifiersMeasurementWindow ? GetMeasurementsByIdentifierWindowMeasurementViewData() : OpenedMeasurements;

            foreach (IMeasurement measurement in ListOfMeasurement)
            {
                if (!sortOrder.Contains(measurement.MeasurementType))
                {
                    // OPM and PPM are entered as "OPM (FTTx)" and "PPM (FTTx)". The inner Contains
                    // check keeps those names from being added twice.
                    if (measurement.MeasurementType == "OPM" || measurement.MeasurementType == "PPM")
                    {
                        if (!sortOrder.Contains(measurement.MeasurementType + " (FTTx)"))
                        {
                            sortOrder.Add(measurement.MeasurementType + " (FTTx)");
                        }
                    }
                    else
                    {
                        sortOrder.Add(measurement.MeasurementType);
                    }
                    // sortOrder is kept sorted alphabetically after each addition. Its indexes
                    // decide where new types enter the combo.
                    sortOrder.Sort();

                }
            }
            foreach (IMeasurement measurement in ListOfMeasurement)
            {
                foreach (string measurementType in measurement.FilterInfo.Keys)
                {
                    // The first measurement that carries a type supplies that type's field list,
                    // and the type is added to the combo if it is missing.
                    if (!filterCollection.ContainsKey(measurementType))
                    {
                        List<string> fieldList;
                        measurement.FilterInfo.TryGetValue(measurementType, out fieldList);
                        filterCollection.Add(measurementType, fieldList);

                        if (!cmbFilter.Items.Contains(measurementType))
                        {
                            if (sortOrder.Contains(measurementType))
                            {
                                // The type is inserted one past its index in sortOrder when that
                                // position exists, and appended otherwise. With sortOrder FIP,
                                // OTDR and the combo holding only the all-types entry, adding OTDR
                                // first appends it at 1, then FIP inserts at 1, giving all types,
                                // FIP, OTDR.
                                int pos = sortOrder.IndexOf(measurementType);
                                if (pos + 1 < cmbFilter.Items.Count)
                                {
                                    cmbFilter.Items.Insert(pos + 1, measurementType);
                                }
                                else
                                {
                                    cmbFilter.Items.Add(measurementType);
                                }
                            }
                            else
                            {
                                cmbFilter.Items.Add(measurementType);
                            }
                        }
                    }
                    else
                    {
                        List<string> tempList;
                        filterCollection.TryGetValue(measurementType, out tempList);
                        List<string> measurementInfo;
                        measurement.FilterInfo.TryGetValue(measurementType, out measurementInfo);
                        // For a type already stored, fields this measurement has that the stored
                        // list lacks are added. A null list on this measurement adds nothing.
                        var differences = measurementInfo?.Except(tempList);
                        if (differences != null)
                            foreach (var field in differences)
                            {
                                // New fields are inserted just before TestDateTime when that
                                // column is present, so the date column stays after them, and are
                                // appended otherwise.
                                string dateTimeStr = Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime;
                                if (tempList.Contains(dateTimeStr))
                                {
                                    int pos = tempList.IndexOf(dateTimeStr);
                                    tempList.Insert(pos, field);
                                }
                                else
                                {
                                    tempList.Add(field);
                                }
                                if (!allFieldList.Contains(field))
                                {
                                    allFieldList.Add(field);
                                }
                            }
                        // A new list copy replaces the stored entry for this type.
                        filterCollection[measurementType] = new List<string>(tempList);
                    }
                }
            }
            SortColumnNames();
        }

        /// <summary>
        /// Sort all column names in filterCollection alphabetically retaining order of certain fields
        /// </summary>
        private void SortColumnNames()
        {
            // ToList takes a snapshot, because the loop reassigns dictionary entries and changing
            // a dictionary while enumerating it directly would throw.
            foreach (var item in filterCollection.ToList())
            {
                List<string> columnNames = item.Value;
                // Only the columns between Direction and TestDateTime are reordered, and only when
                // both are found at an index greater than 0.
                int directionPos = columnNames.IndexOf(Ralsanex.FastReporter.Common.Properties.Resources.Direction);
                int dateTimePos = columnNames.IndexOf(Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
                SortedList<double, List<string>> sortedDistance = new SortedList<double, List<string>>();
                if (directionPos > 0 && dateTimePos > 0)
                {
                    for (int i = directionPos; i < dateTimePos; i++)
                    {
                        Double captionNumber;
                        // Columns in that span whose caption holds a number are grouped by that
                        // number in a SortedList, so the groups come out in ascending order.
                        // Columns without a number keep their place.
                        if (DataPool.ContainNumberInCaption(columnNames[i], out captionNumber))
                        {
                            if (sortedDistance.ContainsKey(captionNumber))
                            {
                                List<string> columns = sortedDistance[captionNumber];
                                if (!columns.Contains(columnNames[i]))
                                {
                                    columns.Add(columnNames[i]);
                                }
                                sortedDistance[captionNumber] = columns;
                            }
                            else
                            {
                                List<string> columns = new List<string>();
                                columns.Add(columnNames[i]);
                                sortedDistance.Add(captionNumber, columns);
                            }
                        }
                    }
                    // Each grouped column is removed and reinserted right after Direction, with j
                    // giving the offset. With caption numbers 1550 and 1310, the 1310 column lands
                    // at directionPos+1 and the 1550 column at directionPos+2.
                    int j = 0;
                    foreach (var column in sortedDistance)
                    {
                        foreach (string columnName in column.Value)
                        {
                            columnNames.Remove(columnName);
                            j++;
                            columnNames.Insert(directionPos + j, columnName);
                        }
                    }
                }
                // The reordered list is stored as a new copy under the same type.
                filterCollection[item.Key] = new List<string>(columnNames);
            }
        }

        /// <summary>
        /// Updates the measurement window row.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="field">The field.</param>
        /// <param name="measurementRow">The measurement row.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="entityAb">The entity ab.</param>
        /// <param name="entityA">The entity a.</param>
        private void UpdateMeasurementWindowRow(IMeasurement measurement, Field field, DataRow measurementRow, string fieldName, string entityAb, string entityA)
        {
            // The field is looked up among the plug-specific fields first, then among the
            // measurement-id fields when that lookup gives null.
            Field windowField = measurement.MeasurementWindowInfo.PlugSpecificFields[fieldName];

            if (windowField == null)
                windowField = measurement.MeasurementWindowInfo.MeasurementsIdFields[fieldName];

            // Read-only window fields are never written back into the row.
            if (windowField != null && windowField.IsReadOnly == false)
            {
                // entityAb and entityA are resource keys. Their captions name the pool-table
                // columns, and the value is written only to the column whose caption matches the
                // window field and that exists in the table.
                var entityABCaption = resourceManager.GetString(entityAb);
                var entityACaption = resourceManager.GetString(entityA);

                if (windowField.Caption == entityABCaption)
                {
                    if (entityABCaption != null && DataPool.MeasurementDataTable.Columns.Contains(entityABCaption))
                    {
                        measurementRow[entityABCaption] = field.Value;
                    }
                }
                else if (windowField.Caption == entityACaption)
                {
                    if (entityACaption != null && DataPool.MeasurementDataTable.Columns.Contains(entityACaption))
                    {
                        measurementRow[entityACaption] = field.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Click event for context menu items
        /// </summary>
        /// <param name="sender">contextmenuitem</param>
        /// <param name="e">eventargs</param>
        private void tsmi_Click(object sender, EventArgs e)
        {
            // Handlers are chosen by the menu item's Name, so renaming an item detaches it from
            // its action.
            switch (((ToolStripMenuItem)sender).Name)
            {
                case "tsmiSaveAs":
                    {
                        Ralsanex.FastReporter.HostApplication.FileSaveAsOperation.FilesSaveAsOperation iip = new Ralsanex.FastReporter.HostApplication.FileSaveAsOperation.FilesSaveAsOperation();
                        // Save As works on the files selected in the Files window, not on the
                        // measurements selected here.
                        iip.SaveAsFileOperation(fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles, false);
                        break;
                    }
                case "tsmiSetAsReference":
                    {
                        // If any selected measurement comes from a JOB file or a local job file, a
                        // message is shown and nothing changes.
                        if (SelectedMeasurements.Any(x => x.TestFile.FileType.Equals("JOB") || x.TestFile is BaseLocalJobFile))
                        {
                            MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The operation can also be stopped by the basic-mode feature check, which
                        // returns before the reference changes.
                        if (!BasicModeSettings.OperationAllowedInBasicMode(fastReporterHaServices.GetService<Ralsanex.FastReporter.ProductManagement.FeatureController>(), true))
                            return;

                        // After the reference toggles, the ordered list is refreshed and the Files
                        // window selection is set to the same measurements.
                        SetSelectedMeasurementAsReferenceFile(SelectedMeasurements);
                        SetOrderedMeasurements(false);
                        FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                            .SetSelectedFiles(SelectedMeasurements);
                        break;
                    }
                case "tsmiAtoB":
                    {
                        fastReporterHaServices.GetService<ViewController>().MakeDirectionChanges(MeasurementDirection.AB);
                        break;
                    }
                case "tsmiBtoA":
                    {
                        fastReporterHaServices.GetService<ViewController>().MakeDirectionChanges(MeasurementDirection.BA);
                        break;
                    }
                case "tsmiStatus":
                    {
                        SelectMeasurementsOfSameStatus();
                        break;
                    }
                case "tsmiFiber":
                    {
                        SelectMeasurementsOfSameFiber();
                        break;
                    }
                case "tsmiType":
                    {
                        SelectMeasurementsOfSameType();
                        break;
                    }
                case "tsmiDate":
                    {
                        SelectMeasurementsOfSameDate();
                        break;
                    }
                case "tsmiApplySort":
                    {
                        fastReporterHaServices.GetService<SortingDataHandler>().SortData(ApplySortingBy.MeasurementsWindow);
                        break;
                    }
                case "tsmiMultiple":
                    {
                        MultipleMeasurementSelection measurementSelectionWindow = new MultipleMeasurementSelection();
                        // The selection is applied only when the dialog closes with OK.
                        if (measurementSelectionWindow.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) == DialogResult.OK)
                        {
                            SelectMeasurementsOfSame();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the selected measurement as reference file.
        /// </summary>
        /// <param name="selectedMeasurements">The selected measurements.</param>
        private void SetSelectedMeasurementAsReferenceFile(
            List<IMeasurement> selectedMeasurements)
        {
            // This acts as a toggle. The first selected file becomes the reference when none is
            // set or a different one is, and a repeat on the current reference clears it.
            if (DataPool.ReferenceFile == null ||
                (DataPool.ReferenceFile.FileName != selectedMeasurements[0].TestFile.FileName))
            {
                DataPool.ReferenceFile = SelectedMeasurements[0].TestFile;
                // In either branch, the Files window's context-menu text and grid styling are
                // updated to show the new reference state.
                FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                    .DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
                FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                    .ApplySetAsReferenceGridStyle();
            }
            else
            {
                DataPool.ReferenceFile = null;
                FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                    .DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.ClearReferanceFile;
                FastReporterHaServices.CreateInstance().GetService<FilesWindow>()
                   .ApplySetAsReferenceGridStyle();
            }
            // The view controller is told about the change, and the project is marked modified in
            // both branches.
            FastReporterHaServices.CreateInstance().GetService<ViewController>().OnReferenceFileChanged();
            ProjectHandler.IsProjectModified = true;
        }

        /// <summary>
        /// Updates the text of set reference context menu Item
        /// </summary>
        private void UpdateTextOfSetRefContextMenuItem()
        {
            // When the check passes, the item is enabled and reads clear-reference if the first
            // selected file is the current reference, otherwise set-as-reference. A null reference
            // compares as null and gives the set text.
            if (CheckSelectedMeasurementStatus())
            {
                DockWindowContextMenu.Items["tsmiSetAsReference"].Enabled = true;

                if (SelectedMeasurements[0].TestFile.FileName == DataPool.ReferenceFile?.FileName)
                {
                    DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.ClearReferanceFile;
                }
                else
                {
                    DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
                }
            }
            else
            {
                // When the check fails, the item is disabled and reset to the set-as-reference
                // text.
                DockWindowContextMenu.Items["tsmiSetAsReference"].Enabled = false;
                DockWindowContextMenu.Items["tsmiSetAsReference"].Text = Resources.SetAsReferenceFile;
            }
        }

        /// <summary>
        /// Checks whether the selected measurement is same
        /// </summary>
        /// <returns></returns>
        private bool CheckSelectedMeasurementStatus()
        {
            bool status = false;
            // An empty selection skips the loop and returns false. Otherwise each selected file
            // name is compared with the first one's.
            if (SelectedMeasurements.Count > 0)
            {
                string fileName = SelectedMeasurements[0].TestFile.FileName;
                foreach (IMeasurement mea in SelectedMeasurements)
                {
                    if (fileName == mea.TestFile.FileName)
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }
                }
            }
            return status;
        }
    }
}
