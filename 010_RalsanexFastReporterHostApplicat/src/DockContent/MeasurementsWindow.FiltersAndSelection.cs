/*
 * Keeps the measurement grid in step with the measurement data and with the selection in the rest
 * of the application. It fills the filter combo box, writes changed fields into the DataPool rows,
 * and rebinds or rebuilds the grid. It also selects rows by shared date, type, fiber identifier or
 * status, and supports select-all and invert. Most selection paths end in
 * MeasurementSelectionChanged, which rebuilds SelectedMeasurements from the selected grid rows and
 * then synchronizes the grid. The executeMeasurementChanged flag is cleared while rows are reset
 * in bulk, so OnMeasurementSelectionChanged does not raise SelectedMeasurementChanged during that
 * time. RetainActiveTab on the view controller is set true only for the length of a selection
 * change and reset afterwards.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;
    using global::FastReporter.BL.HelperClasses;
    using global::FastReporter.BL.Repository;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Helper;
    using Ralsanex.FastReporter.Common.Instrument;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Helper;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Attributes;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.EventArgs;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.HostApplication.FastReporterServices;
    using Ralsanex.FastReporter.HostApplication.HelperClasses;
    using Ralsanex.FastReporter.Instrument;
    using Ralsanex.FastReporter.HostApplication.Plugin;
    using Ralsanex.FastReporter.HostApplication.Project_Control;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using FileType = global::FastReporter.BL.Repository.FileType;
    using ProcessFile = global::FastReporter.BL.HelperClasses.ProcessFile;

    /// <summary>
    /// Class MeasurementsWindow.
    /// </summary>
    /// <seealso cref="DockContent.DockForm" />
    /// <seealso cref="ContractLayer.IMeasurementWindowServices" />
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices, IDockWindowServices, IMeasurementSelectionService, ISelectionService, ISortData, IEditFeatures
    {
        /// <summary>
        /// Adds the fixed filter strings.
        /// </summary>
        private void AddFixedFilterStrings()
        {
            // Only fields of application whose flag is true add items. BroadBand and Fttx both add
            // the same three filters, appended after whatever is already in the combo. The
            // Contains checks stop duplicates when both are enabled or when this method runs
            // again.
            foreach (var item in FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().SupportedFoa)
            {
                if (item.Value)
                {
                    if (item.Key.ToString() == "BroadBand")
                    {
                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementInstruments))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementInstruments);
                        }

                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementOperators))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementOperators);
                        }

                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementJob))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementJob);
                        }
                    }
                    else if (item.Key.ToString() == "Fttx")
                    {
                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementInstruments))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementInstruments);
                        }

                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementOperators))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementOperators);
                        }

                        if (!cmbFilter.Items.Contains(Properties.Resources.MeasurementJob))
                        {
                            this.cmbFilter.Items.Add(Properties.Resources.MeasurementJob);
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public FieldOfApplication FieldOfApplication { get; set; }

        /// <inheritdoc />
        public string SelectedFiberId { get; set; }

        /// <inheritdoc />
        public string SelectedStatus { get; set; }

        /// <inheritdoc />
        public string SelectedDate { get; set; }

        /// <inheritdoc />
        public List<IMeasurement> OpenedMeasurements => DataPool.OpenedMeasurements;

        /// <inheritdoc />
        public ContextMenuStrip DockWindowContextMenu { get; set; }

        /// <inheritdoc />
        public bool AddContextMenuItem(ToolStripMenuItem toolStripMenuItem)
        {
            // Any exception from Add is turned into a false result; for example, a null
            // DockWindowContextMenu throws NullReferenceException and the method returns false
            // instead.
            try
            {
                DockWindowContextMenu.Items.Add(toolStripMenuItem);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Screen location of the grid's first visible row, computed by the shared grid helper on
        /// each read.
        /// </summary>
        public Point FirstSelectedRowLocation => CommonGridOperation.GetGridFirstVisbleRowLocation(this.grdMeasurements);

        /// <inheritdoc />
        public void MeasurementSelectionChanged(bool callSelectionFile)
        {
            // SelectedMeasurements is rebuilt from the grid rows first, so that
            // SynchronizeSelection and any listeners see the new set; the window is only activated
            // when it is visible.
            this.GetSelectedMeasurementsFromSelectedRows(callSelectionFile);
            this.grdMeasurements.SynchronizeSelection();
            if (this.Visible)
            {
                this.Activate();
            }
        }

        /// <inheritdoc />
        public void OnMeasurementSelectionChanged(SelectedMeasurementChangedEventArgs eventArgs)
        {
            // The event fires only while executeMeasurementChanged is set and something has
            // subscribed; bulk row resets clear the flag to hold it back.
            if (this.executeMeasurementChanged && this.SelectedMeasurementChanged != null)
            {
                this.SelectedMeasurementChanged(this, eventArgs);
            }

            // The counts come from the MeasurementsWindow registered in the service container, not
            // necessarily this instance. While fewer measurements are selected than are opened,
            // "Invert Selected" and "Select All" are enabled; when they are equal, the menus are
            // left as they are.
            var mainForm = fastReporterHaServices.GetService<MainForm>();
            var count = fastReporterHaServices.GetService<MeasurementsWindow>().SelectedMeasurements.Count;

            if (count != fastReporterHaServices.GetService<MeasurementsWindow>().OpenedMeasurements.Count)
            {
                mainForm.EnableDisableMenu("Invert Selected", true, string.Empty);
                mainForm.EnableDisableMenu("Select All", true, string.Empty);
            }
        }

        /// <inheritdoc/>
        public void UpdateMeasurementWindowInfo(List<IMeasurement> measurements, List<Field> fields)
        {
            // An empty list skips all row updates, sorting and identifier refresh; only the Status
            // width step at the end still runs.
            if (measurements.Count > 0)
            {
                // With no field list, no cell-level update is attempted and the whole window is
                // refilled from DataPool.
                if (fields == null)
                {
                    var allMeasurements = DataPool.GetMeasurementsByMeasurementWindowData();
                    this.RefreshMeasurementWindow(allMeasurements);
                }
                else
                {
                    foreach (var measurement in measurements)
                    {
                        foreach (var f in fields)
                        {
                            if (f != null)
                            {
                                // Rows are keyed by full file name plus measurement id cast to
                                // int, so two measurements in one file map to different rows; a
                                // measurement with no entry in the hash table is skipped.
                                var hk = new HashKey(
                                    ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.DisplayValue,
                                    (int)measurement.MeasurementWindowInfo.MeasurementId.Value);
                                DataRow row = null;
                                if (DataPool.MeasurementHashTable.ContainsKey(hk))
                                {
                                    row = DataPool.MeasurementHashTable[hk];
                                }

                                if (row != null)
                                {
                                    // Status is read from the window info's Status value rather
                                    // than from the field's display value.
                                    if (f.Name == "Status")
                                    {
                                        row[f.Name] = ((DockWindowInfo)measurement.MeasurementWindowInfo).Status.Value;
                                    }
                                    else if (DataPool.MeasurementDataTable.Columns.Contains(f.Name))
                                    {
                                        // Fields whose name matches a DataTable column are copied
                                        // directly as their display value.
                                        row[f.Name] = f.DisplayValue;
                                    }
                                    else
                                    {
                                        // Operator.
                                        if (f.Name == "Operator A" || f.Name == "Operator B")
                                        {
                                            // Fields without their own column are folded into
                                            // combined columns. Operator A or B refreshes the
                                            // shared "Operators" column here and is also handled
                                            // by the specific branch further down.
                                            var field = ((DockWindowInfo)measurement.MeasurementWindowInfo)
                                                .PlugSpecificFields["Operators"];
                                            if (field != null)
                                            {
                                                row["Operators"] = field.DisplayValue;
                                            }
                                        }

                                        // Plug specific Fields
                                        if (f.Name == "Unit model")
                                        {
                                            var field = ((DockWindowInfo)measurement.MeasurementWindowInfo)
                                                .PlugSpecificFields["A_B_MODEL"];
                                            // The indexer result is used without a null check,
                                            // unlike the Operators and Type branches.
                                            row["A_B_MODEL"] = field.DisplayValue;
                                        }

                                        if (f.Name == "Unit Serial Number")
                                        {
                                            var field = ((DockWindowInfo)measurement.MeasurementWindowInfo)
                                                .PlugSpecificFields["A_B_SERIAL_NUMBER"];
                                            row["A_B_SERIAL_NUMBER"] = field.DisplayValue;
                                        }

                                        // Plug specific Fields
                                        if (f.Caption == Resources.LocationA
                                            || f.Caption == Resources.LocationB
                                            || f.Caption == Resources.Location)
                                        {
                                            var field = ((DockWindowInfo)measurement.MeasurementWindowInfo)
                                                .PlugSpecificFields["Locations"];
                                            row["Locations"] = field.DisplayValue;
                                        }

                                        // The four identifier fields all collapse into the single
                                        // "Identifiers" column, taken from MeasurementsIdFields
                                        // rather than PlugSpecificFields.
                                        if (f.Name == "Identifiers0"
                                            || f.Name == "Identifiers1"
                                            || f.Name == "Identifiers2"
                                            || f.Name == "Identifiers3")
                                        {
                                            var field = measurement.MeasurementWindowInfo.MeasurementsIdFields[
                                                "Identifiers"];
                                            row["Identifiers"] = field.DisplayValue;
                                        }

                                        if (f.Name == "Location A")
                                        {
                                            // Location A/B and Operator A/B are passed to
                                            // UpdateMeasurementWindowRow with the field's name, a
                                            // direction-specific column name and a third key, so
                                            // each direction writes its own column.
                                            this.UpdateMeasurementWindowRow(
                                                measurement,
                                                f,
                                                row,
                                                "Location A",
                                                "A_B_Location",
                                                "LocationA");
                                        }
                                        else if (f.Name == "Location B")
                                        {
                                            this.UpdateMeasurementWindowRow(
                                                measurement,
                                                f,
                                                row,
                                                "Location B",
                                                "B_A_Location",
                                                "LocationB");
                                        }
                                        else if (f.Name == "Operator A")
                                        {
                                            this.UpdateMeasurementWindowRow(
                                                measurement,
                                                f,
                                                row,
                                                "Operator A",
                                                "A_B_Operator",
                                                "OperatorA");
                                        }
                                        else if (f.Name == "Operator B")
                                        {
                                            this.UpdateMeasurementWindowRow(
                                                measurement,
                                                f,
                                                row,
                                                "Operator B",
                                                "B_A_Operator",
                                                "OperatorB");
                                        }
                                        else if (f.Name == "Type")
                                        {
                                            // Type is taken from the window info's Type field and
                                            // is written only when that field exists.
                                            var field = ((DockWindowInfo)measurement.MeasurementWindowInfo).Type;
                                            if (field != null)
                                            {
                                                row["Type"] = field.DisplayValue;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // After all the cell edits, the measurements are read back from DataPool and
                    // the window is refreshed once, not once per field.
                    var newMeasurements = DataPool.GetMeasurementsByMeasurementWindowData();
                    this.RefreshMeasurementWindow(newMeasurements);
                }

                // A sort is reapplied only if the previously sorted column survived the refresh;
                // otherwise the new order is left unsorted.
                if (sortedColumn != null && grdMeasurements.Cols.Contains(sortedColumn))
                {
                    PerformSortOperation();
                }

                // The main window pushes its changes to the IdentifierWindow, but only once that
                // view is loaded. The identifiers instance itself skips this step, so the two
                // windows do not refresh each other in a loop.
                if (!IsIdentifiersMeasurementWindow && MeasurementViewLoaded)
                {
                    fastReporterHaServices.GetService<IdentifierWindow>().RefreshMeasurementView();
                    fastReporterHaServices.GetService<IdentifierWindow>().SelectMeasurmentBasedonMeasurmentWindow(SelectedMeasurements);
                }

            }

            // Runs even for an empty measurement list, as long as the grid has columns.
            if (grdMeasurements.Cols.Count > 0)
            {
                this.SetStatusColumnWidth();
            }
        }

        /// <inheritdoc />
        public void UpdateMeasurementWindowInfo(List<IMeasurement> measurements, Field field)
        {
            // A null list or null field makes the call do nothing, including no filter rebuild.
            if (measurements != null && field != null)
            {
                // For plug-specific fields, columns are added for every measurement before any row
                // is rebuilt, so reinserted rows find their columns. Each row is then deleted and
                // reinserted at the index the delete returned, which keeps its position in the
                // grid.
                if (field.Caption == "Plug Specific Field")
                {
                    foreach (var measurement in measurements)
                    {
                        DataPool.AddColumnsToMeasurementWindow(measurement);
                    }

                    foreach (var measurement in measurements)
                    {
                        var index = DataPool.DeleteMeasurementFromMeasurementWindow(
                            measurement.TestFile.FileName,
                            (int)measurement.MeasurementWindowInfo.MeasurementId.Value);
                        DataPool.AddRowToMeasurementWindowAt(measurement, index);
                    }
                }

                // Update filter
                this.filterCollection.Clear();
                this.cmbFilter.SelectedIndexChanged -= this.cmbFilter_SelectedIndexChanged;
                var selectedIndex = this.cmbFilter.SelectedItem.ToString();
                this.AddFilterString();
                this.cmbFilter.SelectedItem = selectedIndex;
                this.cmbFilter.SelectedIndexChanged += this.cmbFilter_SelectedIndexChanged;
                this.SetSelectedMeasurementsInternal(this.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [source modified].
        /// </summary>
        /// <value><c>true</c> if [source modified]; otherwise, <c>false</c>.</value>
        internal bool SourceModified { get; set; }

        /// <summary>
        /// Removes the filter.
        /// </summary>
        /// <param name="filterName">Name of the filter.</param>
        public void RemoveFilter(string filterName)
        {
            // The filterName argument is not read; only the Certification entry is removed, and
            // only if present. If it was the active filter, ShowSelectedFilter is called so the
            // grid does not stay on a removed filter. An InvalidOperationException from the combo
            // is swallowed.
            if (this.cmbFilter != null)
            {
                try
                {
                    var currentFilter = this.cmbFilter.SelectedItem.ToString();
                    if (cmbFilter.Items.Contains(Resources.Certification))
                    {
                        this.cmbFilter.Items.Remove(Resources.Certification);
                        if (currentFilter == Resources.Certification)
                        {
                            this.ShowSelectedFilter();
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Selects measurements of same date.
        /// </summary>
        internal void SelectMeasurementsOfSameDate()
        {
            // Rows already selected stay selected; matching rows are added. Each row's
            // TestDateTime text is passed through GetDateString and compared with SelectedDate,
            // and header row 0 is skipped.
            var testDateTimeHeader = "TestDateTime";

            foreach (var row in this.grdMeasurements.Rows)
            {
                if (row.Index != 0 && this.GetDateString(row[testDateTimeHeader].ToString()) == this.SelectedDate)
                {
                    row.Selected = true;
                }
            }
            // RetainActiveTab is true only while the selection change propagates, then reset.
            var haControllverView = fastReporterHaServices.GetService<IHaViewControllerServices>();
            haControllverView.RetainActiveTab = true;
            this.MeasurementSelectionChanged(true);
            haControllverView.RetainActiveTab = false;
        }

        /// <summary>
        /// Selects all measurements of type, selected fiber type, date and identifiers, selected status
        /// </summary>
        internal void SelectMeasurementsOfSame()
        {
            // This needs at least one selected measurement, because the type comes from
            // SelectedMeasurements[0].
            var testDateTimeHeader = "TestDateTime";
            var selectedFileType = ((DockWindowInfo)this.SelectedMeasurements[0].MeasurementWindowInfo).Type.DisplayValue;
            var typeHeader = "Type";
            var identifierHeader = "Identifiers";
            var statusHeader = "Status";

            // Each enabled setting is a criterion, and a row is added only if it passes every
            // enabled one. With SelectSameDate and SelectSameStatus on, a row with the same date
            // but another status stays as it was. With no setting enabled, every data row is
            // selected. Rows already selected are never cleared.
            foreach (var row in this.grdMeasurements.Rows)
            {
                if (row.Index != 0)
                {
                    var select = true;
                    if (Properties.Settings.Default.SelectSameDate && this.GetDateString(row[testDateTimeHeader].ToString()) != this.SelectedDate)
                    {
                        select = false;
                    }

                    if (Properties.Settings.Default.SelectSameType && !row[typeHeader].ToString().Equals(selectedFileType))
                    {
                        select = false;
                    }

                    // The identifier check is skipped when the grid has no Identifiers column.
                    // Otherwise the trimmed cell text is compared to SelectedFiberId with
                    // fiberIdComparer, and any non-zero result rejects the row.
                    if (Properties.Settings.Default.SelectSameIdentifiers
                        && row.Index != 0
                        && this.grdMeasurements.Cols.Contains(identifierHeader)
                        && this.fiberIdComparer.CompareString(row[identifierHeader].ToString().Trim(), this.SelectedFiberId) != 0)
                    {
                        select = false;
                    }

                    // The status cell object is compared with the SelectedStatus string through
                    // Equals.
                    if (Properties.Settings.Default.SelectSameStatus && !row[statusHeader].Equals(this.SelectedStatus))
                    {
                        select = false;
                    }

                    if (select)
                    {
                        row.Selected = true;
                    }
                }
            }

            var haControllverView = fastReporterHaServices.GetService<IHaViewControllerServices>();
            haControllverView.RetainActiveTab = true;
            MeasurementSelectionChanged(true);
            haControllverView.RetainActiveTab = false;
        }

        /// <summary>
        /// Selects the measurements of same type.
        /// </summary>
        internal void SelectMeasurementsOfSameType()
        {
            // Like the other same-value selections, this needs a current selection for its
            // reference value, and it only adds rows to the selection.
            var selectedFileType = ((DockWindowInfo)this.SelectedMeasurements[0].MeasurementWindowInfo).Type.DisplayValue;
            var typeHeader = "Type";

            foreach (var row in this.grdMeasurements.Rows)
            {
                if (row[typeHeader].ToString().Equals(selectedFileType))
                {
                    row.Selected = true;
                }
            }

            var haControllverView = fastReporterHaServices.GetService<IHaViewControllerServices>();
            haControllverView.RetainActiveTab = true;
            this.MeasurementSelectionChanged(true);
            haControllverView.RetainActiveTab = false;
        }

        /// <summary>
        /// Selects the measurements of same fiber.
        /// </summary>
        internal void SelectMeasurementsOfSameFiber()
        {
            // The Identifiers column check is repeated for every row; without that column no row
            // matches.
            var identifierHeader = "Identifiers";

            foreach (var row in this.grdMeasurements.Rows)
            {
                // A row matches when fiberIdComparer returns zero for the trimmed identifier text
                // compared with SelectedFiberId.
                if (row.Index != 0
                    && this.grdMeasurements.Cols.Contains(identifierHeader)
                    && this.fiberIdComparer.CompareString(row[identifierHeader].ToString().Trim(), this.SelectedFiberId) == 0)
                {
                    row.Selected = true;
                }
            }

            var haControllverView = fastReporterHaServices.GetService<IHaViewControllerServices>();
            haControllverView.RetainActiveTab = true;
            this.MeasurementSelectionChanged(true);
            haControllverView.RetainActiveTab = false;
        }

        /// <summary>
        /// Selects the measurements of same status.
        /// </summary>
        internal void SelectMeasurementsOfSameStatus()
        {
            // Status cells are compared with SelectedStatus through Equals on the cell value.
            var statusHeader = "Status";
            foreach (var row in this.grdMeasurements.Rows)
            {
                if (row[statusHeader].Equals(this.SelectedStatus))
                {
                    row.Selected = true;
                }
            }

            var haControllverView = fastReporterHaServices.GetService<IHaViewControllerServices>();
            haControllverView.RetainActiveTab = true;
            this.MeasurementSelectionChanged(true);
            haControllverView.RetainActiveTab = false;
        }

        /// <summary>
        /// Updates the measurement window.
        /// </summary>
        internal void UpdateMeasurementWindow()
        {
            // Owner drawing is detached and redraw disabled while the grid is unbound and rebound,
            // so no paint runs against a half-built grid. Both are restored further down.
            this.grdMeasurements.OwnerDrawCell -= this.grdMeasurements_OwnerDrawCell;
            this.grdMeasurements.Redraw = false;
            this.grdMeasurements.DataSource = null;

            // Automatic column sizing happens only on the first bind. Later binds save the current
            // column widths and restore them, so widths the user set survive a refresh.
            if (!measurementGridAutoWidthDone)
            {
                measurementGridAutoWidthDone = true;
                this.AssignDataSource(DataPool.OpenedMeasurements);

                this.grdMeasurements.AutoSizeCols();

                // Status is sized again on its own after AutoSizeCols, if the column exists.
                if (this.grdMeasurements.Cols.Contains("Status") && this.grdMeasurements.Cols["Status"] != null)
                {
                    var index = this.grdMeasurements.Cols["Status"].Index;
                    this.grdMeasurements.AutoSizeCol(index);
                }
            }
            else
            {
                var colWidths = this.PersistColumnWidths();
                this.AssignDataSource(DataPool.OpenedMeasurements);
                this.RestoreColumnWidths(colWidths);
            }

            // Rebinding always clears the row selection; callers that need a selection reapply it
            // afterwards.
            this.SetRowsSelected(false);
            this.grdMeasurements.Redraw = true;

            // Filter strings, hidden columns and date formatting depend on the newly bound
            // columns, so they run only after the bind.
            this.AddFilterString();
            this.HideColumns();
            this.FormatDatetimeColumn();
            // Dragging is allowed over the whole grid, recomputed from the current row and column
            // counts after each bind.
            this.grdMeasurements.DraggingAllowedCellRange = this.grdMeasurements.GetCellRange(
                0,
                0,
                this.grdMeasurements.Rows.Count - 1,
                this.grdMeasurements.Cols.Count - 1);

            // FullFileName stays bound but hidden with an empty caption, because selection
            // matching reads file names from this column.
            if (this.grdMeasurements.Cols.Contains("FullFileName"))
            {
                this.grdMeasurements.Cols["FullFileName"].Visible = false;
                this.grdMeasurements.Cols["FullFileName"].Caption = string.Empty;
            }

            this.SetStatusColumnWidth();
            // Drawing is reattached only after the Status width is set, and focus then moves to
            // the control after cmbFilter.
            this.grdMeasurements.OwnerDrawCell += this.grdMeasurements_OwnerDrawCell;
            this.SelectNextControl(this.cmbFilter, true, true, false, false);
        }

        private void SetStatusColumnWidth()
        {
            // A width stored for Status in the current filter's column configuration wins.
            // Otherwise it is 80 if any opened measurement failed and 35 if none did. This assumes
            // a "Status" column exists: before any measurement is bound (the window's first filter) there is none.
            if (this.grdMeasurements.Cols["Status"] == null)
            {
                return;
            }
            // The configuration dictionary is keyed by the current filterType, so each filter can
            // carry its own Status width. An entry whose name equals Resources.Status supplies it.
            if (fastReporterHaServices.GetService<ApplicationSetting>().MeasurementWindowContextMenuDictionary.ContainsKey(this.filterType))
            {
                var columnConfiguration = fastReporterHaServices.GetService<ApplicationSetting>().MeasurementWindowContextMenuDictionary[this.filterType]
                    .FirstOrDefault(config => config.Name.Equals(Resources.Status));

                if (columnConfiguration != null)
                {
                    this.grdMeasurements.Cols["Status"].Width = columnConfiguration.Width;
                }
                else
                {
                    this.grdMeasurements.Cols["Status"].Width = OpenedMeasurements.Any(a => a.Status.Equals(Verdict.Fail)) ? 80 : 35;
                }
                return;
            }

            this.grdMeasurements.Cols["Status"].Width = OpenedMeasurements.Any(a => a.Status.Equals(Verdict.Fail)) ? 80 : 35;
        }

        /// <summary>
        /// Sets the selected measurements.
        /// </summary>
        /// <param name="selectedTestFiles">The selected test files.</param>
        /// <param name="measurementSelectionChanged">if true, the Measurement selection changed.</param>
        internal void SetSelectedMeasurements(List<ITestFile> selectedTestFiles, bool measurementSelectionChanged)
        {
            // Selection is cleared with the event suppressed, so listeners see one change at the
            // end rather than a transient empty selection.
            this.executeMeasurementChanged = false;
            this.SetRowsSelected(false);
            this.executeMeasurementChanged = true;

            // && binds tighter than ||. The grid is rebuilt when files are given and it has no
            // columns yet, or always in the identifiers window. For example, one file and three
            // columns in the main window do not rebuild it.
            if (selectedTestFiles.Count > 0 && this.grdMeasurements.Cols.Count == 0 || IsIdentifiersMeasurementWindow)
            {
                this.UpdateMeasurementWindow();
            }

            // Index 0 is the header row. Matching uses FullFileName only, so every measurement row
            // of a selected file becomes selected.
            for (var i = 1; i < this.grdMeasurements.Rows.Count; i++)
            {
                var fileName = this.grdMeasurements.Rows[i]["FullFileName"].ToString();
                if (selectedTestFiles.Any(t => t.FileName == fileName))
                {
                    this.grdMeasurements.Rows[i].Selected = true;
                }
            }

            // The caller's flag is passed through to the selection rebuild.
            this.MeasurementSelectionChanged(measurementSelectionChanged);
        }

        /// <summary>
        /// Selects all measurements.
        /// </summary>
        /// <param name="callFileSelection">The call File selection.</param>
        internal void SelectAllMeasurements(bool callFileSelection)
        {
            // RetainActiveTab is held for the whole operation and reset at the end.
            // SynchronizeSelection is not called here; SetAllRowsSelected calls it afterwards.
            var viewController = fastReporterHaServices.GetService<IHaViewControllerServices>();
            viewController.RetainActiveTab = true;

            this.executeMeasurementChanged = false;
            this.SetRowsSelected(true);
            this.executeMeasurementChanged = true;
            this.GetSelectedMeasurementsFromSelectedRows(callFileSelection);
            if (this.Visible)
            {
                this.Activate();
            }

            viewController.RetainActiveTab = false;
        }

        /// <summary>
        /// Sets the selected measurements.
        /// </summary>
        /// <param name="selectedMeasurements">The selected measurements.</param>
        internal void SelectMeasurements(List<IMeasurement> selectedMeasurements)
        {
            // A row must match both file name and MeasurementID text. The inner loop stops at the
            // first match for each measurement, and measurements with no row are silently skipped.
            this.executeMeasurementChanged = false;
            this.SetRowsSelected(false);
            this.executeMeasurementChanged = true;

            foreach (var measurement in selectedMeasurements)
            {
                for (var i = 1; i < this.grdMeasurements.Rows.Count; i++)
                {
                    if (this.grdMeasurements.Rows[i]["FullFileName"].ToString().Equals(measurement.TestFile.FileName) &&
                        this.grdMeasurements.Rows[i]["MeasurementID"].ToString().Equals(
                            measurement.MeasurementWindowInfo.MeasurementId.Value.ToString()))
                    {
                        this.grdMeasurements.Rows[i].Selected = true;
                        break;
                    }
                }
            }

            // The selection is rebuilt before the grid is synchronized, so synchronization uses
            // the new set.
            this.MeasurementSelectionChanged(true);
            this.grdMeasurements.SynchronizeSelection();
        }

        /// <summary>
        /// Sets the selected measurements.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="measurementId">The measurement identifier.</param>
        internal void SetSelectedMeasurements(string fileName, string measurementId)
        {
            // Only the first row with a matching file name and measurement id is selected; if none
            // matches, the selection ends up empty.
            this.executeMeasurementChanged = false;
            this.SetRowsSelected(false);
            this.executeMeasurementChanged = true;

            for (var i = 1; i < this.grdMeasurements.Rows.Count; i++)
            {
                if (this.grdMeasurements.Rows[i]["FullFileName"].ToString().Equals(fileName) &&
                    this.grdMeasurements.Rows[i]["MeasurementID"].ToString().Equals(measurementId))
                {
                    this.grdMeasurements.Rows[i].Selected = true;
                    break;
                }
            }

            this.MeasurementSelectionChanged(true);
        }

        /// <summary>
        /// Selects all rows.
        /// </summary>
        internal void SetAllRowsSelected()
        {
            // The identifiers window compares its own counts. Otherwise the counts come from the
            // IMeasurementWindowServices registered in the container. Select-all runs only when
            // not everything is already selected.
            if (IsIdentifiersMeasurementWindow)
            {
                if (SelectedMeasurements.Count != OpenedMeasurements.Count)
                {
                    this.SelectAllMeasurements(true);
                    this.grdMeasurements.SynchronizeSelection();
                }
            }
            else
            {
                var measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
                if (measurementWindowServices.SelectedMeasurements.Count != measurementWindowServices.OpenedMeasurements.Count)
                {
                    this.SelectAllMeasurements(true);
                    this.grdMeasurements.SynchronizeSelection();
                }
            }
        }

        /// <summary>
        /// Inverts the selection of the rows.
        /// </summary>
        internal void SetInvertSelection()
        {
            // Inverting and rebuilding the selection both run under RetainActiveTab.
            var viewController = fastReporterHaServices.GetService<IHaViewControllerServices>();
            viewController.RetainActiveTab = true;
            this.InvertSelection();
            this.MeasurementSelectionChanged(true);
            viewController.RetainActiveTab = false;
        }

        /// <summary>
        /// Sets the rows selected.
        /// </summary>
        /// <param name="selectionStatus">if set to <c>true</c> [selection status].</param>
        internal void SetRowsSelected(bool selectionStatus)
        {
            // Header row 0 is never selected or cleared.
            foreach (var row in this.grdMeasurements.Rows)
            {
                if (row.Index != 0)
                {
                    row.Selected = selectionStatus;
                }
            }
        }

        /// <summary>
        ///  Selects opposite rows in the grid.
        /// </summary>
        internal void InvertSelection()
        {
            // When every opened measurement is already selected, nothing is inverted, so this
            // never turns a full selection into an empty one. Selected and opened counts come from
            // the registered IMeasurementWindowServices.
            var measurementWindow = fastReporterHaServices.GetService<IMeasurementWindowServices>();

            if (measurementWindow.SelectedMeasurements.Count != measurementWindow.OpenedMeasurements.Count)
            {
                foreach (var row in this.grdMeasurements.Rows)
                {
                    if (row.Index != 0)
                    {
                        row.Selected = !row.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the datasource.
        /// </summary>
        internal void SetDataSource()
        {
            // The grid is unbound and the filter reset to AllTypes, which is added first if
            // missing. filterType is read back from the combo before SetColumnConfig, which uses
            // it.
            this.grdMeasurements.DataSource = null;

            if (!this.cmbFilter.Items.Contains(Properties.Resources.AllTypes))
            {
                this.cmbFilter.Items.Add(Properties.Resources.AllTypes);
            }

            this.cmbFilter.SelectedItem = Properties.Resources.AllTypes;
            this.filterType = cmbFilter.SelectedItem.ToString();
            this.SetColumnConfig();
        }

        /// <summary>
        /// Closes the selected measurements.
        /// </summary>
        internal void CloseSelectedMeasurements()
        {
            // Filter entries are cleared before rebinding to the remaining opened measurements and
            // rebuilt afterwards, so stale entries from closed measurements are removed. The
            // Status width is recomputed because the fail check now sees fewer measurements.
            this.RemoveFilterStringItems();
            this.AssignDataSource(DataPool.OpenedMeasurements);
            this.AddFilterString();
            SetStatusColumnWidth();
        }
    }
}
