/*
 * Shows OTDR and bidirectional (BDR) measurement events in a single grid and keeps the grid's
 * selection in step with the MeasurementManagementModel instance held in eventManagement. Header
 * rows 0 to 4 sit above the data rows, and columns 0 to 16 hold per-measurement data. Each event
 * or section column to the right of those has a companion column, named like it plus
 * "Event_Object", that carries the event object. When the user selects cells, OnSelChange calls
 * SetSelectedEvent, which gathers events through GetSelectedEvents or GetMultipleSelectedEvents
 * and FillEvents and pushes them and a main measurement into the model. When the model changes
 * span, events, selection or reference, the handlers refresh the pages, then restore the scroll
 * position or reselect a cell. Re-entry is held off by detaching handlers around model calls and
 * by the isSelectedByUser, IsOnSelChange and modifyMainMeasurement flags. Reference measurements
 * are marked by freezing and styling row 5, or rows 5 to 7 for BDR.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    using DevComponents.DotNetBar;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Returnable;
    using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.ContractLayer.Services;
    using Ralsanex.FastReporter.LinkViewData.Integrity.Model;
    using Ralsanex.FastReporter.OtdrPlug;
    using Ralsanex.FastReporter.OtdrPlug.Classes;
    using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
    using Ralsanex.FastReporter.OtdrPlug.SignalProcessing;
    using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.Otdr.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using Ralsanex.FastReporter.ContractLayer.Ribbon.Buttons;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
    using DevComponents.DotNetBar.Ribbon;
    using Application = System.Windows.Forms.Application;
    using Ralsanex.FastReporter.OtdrPlug.Properties;
    using Ralsanex.Otdr;
    using static Ralsanex.FastReporter.OtdrPlug.MeasurementManagementModel;
    using Res = Ralsanex.FastReporter.Otdr.Properties.Resource;
    using Ralsanex.FastReporter.ProductManagement;

    /// <summary>
    /// A single instance is obtained through CreateInstance, because the constructor is private. It
    /// implements IEditFeatures through Delete and EditableType, whose Copy, Cut and Paste bodies
    /// are empty, and IEventGrid through an explicit DataSource. Since SetContextMenuItems assigns
    /// this to a C1FlexGrid variable, the base chain ends in the C1FlexGrid control.
    /// </summary>
    internal sealed class EventGrid : EventGridBase, IEditFeatures, IEventGrid
    {
        /// <summary>
        /// Holds the instance that CreateInstance builds on its first call and returns on every
        /// later call.
        /// </summary>
        private static EventGrid eventGrid;

        /// <summary>
        /// This is used to store if any measurement has any reference file.
        /// </summary>
        private bool hasReference;

        /// <summary>
        /// The grid subscribes to this model's events in the constructor and writes selections, the
        /// main measurement and the reference measurement into it.
        /// </summary>
        private readonly MeasurementManagementModel eventManagement = MeasurementManagementModel.CreateInstance();
        /// <summary>
        /// Cleared by measurementManagementModel_MainMeasurementChanged while it reselects a row,
        /// so that SetSelectedEvent does not send the main measurement back to the model during
        /// that selection. It is set back to true when the handler ends.
        /// </summary>
        private bool modifyMainMeasurement = true;

        /// <summary>
        /// Constant to store the number of rows in case of bidirectional measurement.
        /// </summary>
        private const int BDR_FIXED_ROWS = 7;
        /// <summary>
        /// Columns 0 to 16 are the fixed per-measurement columns, and event and section columns
        /// start at this index. Loops that look for events begin here, and several selection checks
        /// treat any index below it as "not an event cell".
        /// </summary>
        private const int FIXED_COLS = 17;
        /// <summary>
        /// The bounds Rows.Count - 3 used in this class leave out this many trailing rows.
        /// SetContextMenuItems and OnDoubleClick treat those rows as statistics rows while
        /// EventSectionStatistics is on.
        /// </summary>
        private const int STATISTIC_ROWS = 3;
        /// <summary>
        /// Read once in the constructor. Only the header context menu uses it, to decide whether
        /// the trial mode menu gets MenuValueRelativeToReference. Other places read
        /// HideRestrictedFunctionalities live.
        /// </summary>
        private readonly bool isRestrictedFieldApplied;
        /// <summary>
        /// Set in OnMouseDown when the press lands in header rows 0 to 4 and cleared in OnMouseUp.
        /// It is also set briefly after a span start or span end is set in column mode, so that
        /// SetSelectedEvent reports the selection as EventTableSelectionType.Column rather than
        /// Cell.
        /// </summary>
        private bool isMouseDownInHeader;
        /// <summary>
        /// Delete fills this from GetEditableType before it decides whether events may be removed.
        /// </summary>
        private Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType editableType;

        /// <summary>
        /// Tells whether the selection is made by user using mouse or is done internally.
        /// </summary>
        private bool isSelectedByUser = true;

        /// <summary>
        /// Prevents from being created.
        /// </summary>
        private EventGrid()
        {
            // Assigning Context Menu to grid
            this.ContextMenuStrip = EventGridMenuItems.EventGriContextmenu;

            // Subscribing events from MeasurementManagementModel
            this.eventManagement.SpanStartChanged += new System.EventHandler(this.eventManagement_SpanStartChanged);
            // Both span handlers and the add and delete handlers call RefreshOtdrPages and restore
            // the scroll position. The selection and reference handlers write into the grid's own
            // selection or data source instead.
            this.eventManagement.SpanEndChanged += new System.EventHandler(this.eventManagement_SpanEndChanged);
            this.eventManagement.EventAdded += new System.EventHandler(this.eventManagement_EventAdded);
            this.eventManagement.EventDeleted += new System.EventHandler(this.eventManagement_EventDeleted);
            this.eventManagement.ReferenceMeasurementChanged += new System.EventHandler(this.eventManagement_ReferenceMeasurementChanged);
            this.eventManagement.SelectedEventChanged += new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
            this.eventManagement.SelectedEventPropertiesModified += new System.EventHandler(this.eventManagement_SelectedEventPropertiesModified);
            // SpanStartEndChanged goes to the same handler as SpanEndChanged, so a combined change
            // does one refresh with the span-style arguments.
            this.eventManagement.SpanStartEndChanged += new System.EventHandler(this.eventManagement_SpanEndChanged);

            // Reference file changes are taken from the view controller service rather than from
            // the model. menu_Click detaches this subscription while it sets the reference itself,
            // so that the grid does not rebind part way through.
            ServiceRepository.HaViewControllerService.ReferenceFileChanged += this.EventGrid_ReferenceFileChanged;
            this.isRestrictedFieldApplied = ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities;
            // OnSelChange removes this subscription and the SelectedEventChanged one while it
            // pushes the grid selection into the model, and adds them back afterwards, so that the
            // model's echo does not move the grid again.
            this.eventManagement.MainMeasurementChanged += this.measurementManagementModel_MainMeasurementChanged;
        }

        /// <summary>
        /// Moves the grid to the row of the new main measurement. It scans data rows for a
        /// Measurement_Object that is the same object as MainMeasurement.TraceMeasurement, and
        /// stops at the first match. In graph view it selects fixed columns 0 to 16 of that row.
        /// Otherwise it selects the first visible event cell that holds an event object, and if
        /// there is none, the whole row.
        /// </summary>
        private void measurementManagementModel_MainMeasurementChanged(object sender, MainMeasurementChangedEventArgs e)
        {
            bool isOnChangeCellSelection = false;
            this.modifyMainMeasurement = false;

            // Starts at row 5 to skip the header rows, and stops before the last three rows so
            // that trailing statistics rows are never matched.
            for (int rowIndex = 5; rowIndex < this.Rows.Count - 3; rowIndex++)
            {
                // The == here is object reference comparison, so the match needs the very instance
                // held by the model, not an equal measurement.
                if (this.Cols.Contains("Measurement_Object") && this[rowIndex, "Measurement_Object"] != null && this[rowIndex, "Measurement_Object"] == this.eventManagement.MainMeasurement.TraceMeasurement)
                {
                    if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
                    {
                        // Clearing IsOnSelChange first makes OnSelChange skip its processing for
                        // this programmatic selection, so the model is not updated from here.
                        this.IsOnSelChange = false;
                        this.Select(rowIndex, 0, rowIndex, 16);
                        break;
                    }

                    // For a column named X to qualify, it must be visible, its name must contain
                    // "Event" but not "Event_Object", a column named X + "Event_Object" must
                    // exist, and that column must hold a non-null value in this row.
                    for (int colIndex = FIXED_COLS; colIndex < this.Cols.Count; colIndex++)
                    {
                        string colName = this.Cols[colIndex].Name;
                        if (this.Cols[colIndex].Visible && colName.Contains("Event") && !colName.Contains("Event_Object") && this.Cols.Contains(colName + "Event_Object") && this[rowIndex, colName + "Event_Object"] != DBNull.Value && this[rowIndex, colName + "Event_Object"] != null)
                        {
                            this.Select(rowIndex, colIndex);
                            isOnChangeCellSelection = true;
                            break;
                        }
                    }

                    // Breaking out of the row loop once an event cell is selected keeps the
                    // whole-row fallback below from replacing that cell selection.
                    if (isOnChangeCellSelection)
                    {
                        break;
                    }

                    // Reached when the row has no event in any visible event column, so the entire
                    // row is selected.
                    this.Select(rowIndex, 0, rowIndex, this.Cols.Count - 1);
                    break;
                }
            }

            this.modifyMainMeasurement = true;
        }

        /// <summary>
        /// Method to handle event when reference file is changed.
        /// </summary>
        private void EventGrid_ReferenceFileChanged(object sender, EventArgs e)
        {
            // Syncs the grid with the reference file held by FilesWindowServices. A null file
            // clears both reference row styles, the hasReference flag and the model's reference.
            // An OTDR or BDR file is accepted when its first trace carries the Accept permission,
            // or when IsiOlmGeneratedSorFile reports true. An accepted file gets its rows styled
            // and a model reference chosen, and a refused one clears the model reference. AXS
            // files change nothing here, but the grid and graph are still rebuilt. The empty catch
            // means an exception anywhere stops the refresh without reaching the caller.
            try
            {
                // RefrenceFile is read through the IFilesSelectionService interface, so the
                // services object must implement it or the cast throws into the empty catch.
                ITestFile referenceTestFile = ((IFilesSelectionService)ServiceRepository.FilesWindowServices).RefrenceFile;
                if (referenceTestFile == null)
                {
                    this.ClearReferenceRow();
                    this.ClearBdrReferenceRow();
                    this.hasReference = false;
                    this.eventManagement.SetReferenceMeasurement(null, true);
                }
                else if (!(referenceTestFile is Ralsanex.FastReporter.Otdr.AXS.AxsTestFile))
                {
                    // When this is true, the file passes the Accept-permission tests below even if
                    // its trace lacks the flag.
                    bool is6100FSorFile = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(referenceTestFile);

                    if (referenceTestFile.FileType == "OTDR")
                    {
                        // The bitwise AND tests only the Accept bit, so other permission bits may
                        // be set too. Only the first single-pulse trace, index 0, is examined.
                        if ((((Ralsanex.Otdr.Trace)((OtdrData)referenceTestFile.DataReaderObject).SinglePulseTraces[0]).Permissions & TracePermission.Accept) == TracePermission.Accept || is6100FSorFile)
                        {
                            // Only an AB-direction file gets the single reference row styled here.
                            // Other directions still go on to have a reference measurement chosen.
                            if (referenceTestFile.Direction == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB)
                            {
                                this.CreateReferenceRow();
                            }
                            this.SetReferenceMeasurementForOtdrAndBdr(referenceTestFile);
                        }
                        else
                        {
                            this.eventManagement.SetReferenceMeasurement(null, true);
                        }
                    }
                    else if (referenceTestFile.FileType == "BDR")
                    {
                        // For BDR files the permission comes from the AB half of the first
                        // bidirectional trace.
                        if (((((OtdrData)referenceTestFile.DataReaderObject).BidirectionalTraces[0].TraceAB.Permissions & TracePermission.Accept) == TracePermission.Accept) || is6100FSorFile)
                        {
                            // With bidirectional details shown, the reference takes rows 5 to 7
                            // and uses CreateBdrReferenceRow. Otherwise it is shown as one row,
                            // like an OTDR reference.
                            if (ServiceRepository.GetService<ColumnsVisible>().BiDirectionalDetails)
                            {
                                this.CreateBdrReferenceRow();
                            }
                            else
                            {
                                this.CreateReferenceRow();
                            }

                            this.SetReferenceMeasurementForOtdrAndBdr(referenceTestFile);
                        }
                        else
                        {
                            this.eventManagement.SetReferenceMeasurement(null, true);
                        }
                    }
                }

                // Refresh grid.
                this.UpdateEventTableAndGraph(this.ListOfMeasurements);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a model reference from the newly chosen reference file, but only when that file
        /// has measurements. With no current model reference, it picks one when the first
        /// measurement of RefrenceFile is of type OTDR or BDR. With a reference from a different
        /// file name, it picks again when RefrenceFile's file type is OTDR or BDR. When the
        /// reference already comes from the same file name, nothing changes.
        /// </summary>
        private void SetReferenceMeasurementForOtdrAndBdr(ITestFile referenceTestFile)
        {
            // If current measurement doesn't have reference measurement then going to select some measurement as reference measurement.
            if (referenceTestFile.Measurements.Count > 0)
            {
                if (this.eventManagement.ReferenceMeasurement == null)
                {
                    // first check if that any reference or TWO-WAY measurement is available.
                    if (ServiceRepository.FilesWindowServices.RefrenceFile.Measurements[0].MeasurementType == "OTDR" || ServiceRepository.FilesWindowServices.RefrenceFile.Measurements[0].MeasurementType == "BDR")
                    {
                        this.SetReferenceMeasurement();
                    }
                }
                else if (this.eventManagement.ReferenceMeasurement.TestFile.FileName != referenceTestFile.FileName)
                {
                    // The type checks read FilesWindowServices.RefrenceFile rather than the
                    // parameter. EventGrid_ReferenceFileChanged passes that same file, so both
                    // name one file.
                    if (ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "OTDR" || ServiceRepository.FilesWindowServices.RefrenceFile.FileType == "BDR")
                    {
                        this.SetReferenceMeasurement();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first measurement selected in the measurement window as the reference and then
        /// makes it the main measurement. A measurement from a BDR file is replaced by the average
        /// measurement that GetBdrAverageMeasurementFromBdrFileSelectedMeasurement returns for it.
        /// Any other measurement is passed as it is, and its direction is copied for the main
        /// measurement. With nothing selected, the model's current reference is reused, possibly
        /// null, with direction AB.
        /// </summary>
        private void SetReferenceMeasurement()
        {
            IMeasurementWindowServices service = ServiceRepository.MeasurementWindowServices;
            // AB stays the direction both for the BDR average measurement and when no measurement
            // is selected. Only the non-BDR branch overwrites it.
            Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = ContractLayer.Enums.MeasurementDirection.AB;
            if (service.SelectedMeasurements != null && service.SelectedMeasurements.Count >= 1)
            {
                if (service.SelectedMeasurements[0].TestFile.FileType == "BDR")
                {
                    IMeasurement selectedMeasurement =
                        OtdrBaseFileProcessing.GetBdrAverageMeasurementFromBdrFileSelectedMeasurement(
                            service.SelectedMeasurements[0]);

                    this.eventManagement.SetReferenceMeasurement(selectedMeasurement, true);
                }
                else
                {
                    this.eventManagement.SetReferenceMeasurement(service.SelectedMeasurements[0], false);
                    direction = this.eventManagement.ReferenceMeasurement.Direction;
                }
            }

            // Whether the selected type is purely OTDR or BDR is worked out here and passed on to
            // SetMainMeasurement.
            bool isOnlyOtdrorBdr = OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(service.SelectedType);

            this.eventManagement.SetMainMeasurement(this.eventManagement.ReferenceMeasurement, direction, isOnlyOtdrorBdr, false);
        }

        /// <summary>
        /// Runs after event or section properties are edited. It redraws the OTDR pages and
        /// restores the selection the user had. The graph is asked to change only when the edited
        /// selection is one or more physical events, so section edits leave the graph alone.
        /// </summary>
        private void eventManagement_SelectedEventPropertiesModified(object sender, EventArgs e)
        {
            // Captured before RefreshOtdrPages so that the same cells can be selected again
            // afterwards.
            CellRange currentSelection = this.Selection;

            bool modifyGraph = this.eventManagement.SelectedEventType == SelectedEventType.PhysicalEvent
                               || this.eventManagement.SelectedEventType == SelectedEventType.MultiplePhysicalEvent;
            OtdrFileProcessing.RefreshOtdrPages(this.ListOfMeasurements, true, modifyGraph, false);
            try
            {
                // The old range is reapplied only if it is still valid and is not a single hidden
                // row, as judged by IsValidSelection. Exceptions from Select are swallowed.
                if (currentSelection.IsValid && this.IsValidSelection(currentSelection))
                {
                    this.Select(currentSelection, true);
                }
            }
            catch
            {
                // Ignored.
            }
        }

        /// <summary>
        /// Mirrors a model-side selection change onto the grid. It finds the row whose measurement
        /// id, file name and direction match the first key of SelectedEvents. It then finds the
        /// column whose event object Equals the first event in the first list. It selects that
        /// cell, or in column mode the whole column. The handler does nothing for AXS main
        /// measurements, and nothing while isSelectedByUser is false, which is the case when the
        /// grid itself called SetSelectedEvents.
        /// </summary>
        private void eventManagement_SelectedEventChanged(object sender, SelectedEventChangedArgs e)
        {
            if (this.eventManagement.MainMeasurement?.TraceMeasurement is Ralsanex.FastReporter.Otdr.AXS.AxsMeasurement)
            {
                return;
            }

            if (this.isSelectedByUser)
            {
                int selectedRow = 0;
                int selectedCol = 0;
                // Holds the model's selection. Its first key and first value are what the row and
                // column search below tries to find.
                Dictionary<MeasurementTrace, List<Event>> dctSelectedEvent = this.eventManagement.SelectedEvents;
                // check if any event is selected or not. If event is selected, Move event grid to the selected section.

                if (dctSelectedEvent != null && dctSelectedEvent.Count > 0)
                {
                    DataRow selectedTestFile = null;
                    // Searches every row from 5 to the last, including trailing rows, and skips
                    // rows that have no bound DataRowView.
                    for (int rowIndex = 5; rowIndex < this.Rows.Count; rowIndex++)
                    {
                        if (this.Rows[rowIndex].DataSource != null)
                        {
                            selectedTestFile = ((DataRowView)this.Rows[rowIndex].DataSource).Row;
                            if (selectedTestFile["Measurement_Object"] != DBNull.Value)
                            {
                                // A trace is built from the row's measurement, direction and
                                // wavelength so that it can be compared with the model's key.
                                MeasurementTrace measurementTrace = new MeasurementTrace((IMeasurement)selectedTestFile["Measurement_Object"],
                                                                                   (ContractLayer.Enums.MeasurementDirection)selectedTestFile[Res.EventTable_DirectionColumn],
                                                                                   selectedTestFile[Res.WaveLength].ToString());
                                // The keys are copied into an array to reach the first key, in
                                // dictionary enumeration order. Only that key is ever matched.
                                MeasurementTrace[] key = new MeasurementTrace[this.eventManagement.SelectedEvents.Count];
                                this.eventManagement.SelectedEvents.Keys.CopyTo(key, 0);
                                ContractLayer.Enums.MeasurementDirection key0 = key[0].TraceDirection;
                                // In graph view a key with direction None is compared as AB.
                                // CheckIsBidirectionalAverageRow treats direction None as the BDR
                                // average row.
                                if (OtdrFileProcessing.OtdrPlugSettings.GraphView && key0 == ContractLayer.Enums.MeasurementDirection.None)
                                {
                                    key0 = ContractLayer.Enums.MeasurementDirection.AB;
                                }

                                // MeasurementId values are compared with object.Equals, so boxed
                                // values of equal content match. The test files must have
                                // identical FileName strings, and directions must be equal after
                                // the adjustment above.
                                if (Equals(measurementTrace.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value, key[0].TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value)
                                    && (measurementTrace.TraceMeasurement.TestFile.FileName == key[0].TraceMeasurement.TestFile.FileName)
                                    && measurementTrace.TraceDirection == key0)
                                {
                                    selectedRow = rowIndex;
                                    break;
                                }
                            }
                        }
                    }

                    // Only events[0], the list for the first key, is used. Its first event is the
                    // one looked for in the columns.
                    List<Event>[] events = new List<Event>[this.eventManagement.SelectedEvents.Count];
                    this.eventManagement.SelectedEvents.Values.CopyTo(events, 0);
                    if (events.Length > 0)
                    {
                        List<Event> arrEvents = events[0];
                        // Physical events are searched in columns whose names contain "Event", and
                        // section events in columns whose names contain "Section". In both cases
                        // the Event_Object companion columns are skipped, and the cell object is
                        // matched with Equals against the first selected event.
                        for (int colIndex = FIXED_COLS; colIndex < this.Cols.Count; colIndex++)
                        {
                            if (this.Cols[colIndex].Name.Contains("Event")
                                && this.eventManagement.SelectedEventType == SelectedEventType.PhysicalEvent
                                && !this.Cols[colIndex].Name.Contains("Event_Object"))
                            {
                                // Rows, columns or cells without a stored event object are passed
                                // over rather than cast, which avoids casting DBNull to Event.
                                if (selectedTestFile == null || !((DataTable)this.DataSource).Columns.Contains(this.Cols[colIndex].Name + "Event_Object")
                                                             || selectedTestFile[this.Cols[colIndex].Name + "Event_Object"] == DBNull.Value)
                                {
                                    continue;
                                }

                                Event eventObj = (Event)selectedTestFile[this.Cols[colIndex].Name + "Event_Object"];
                                if (arrEvents != null && arrEvents.Count > 0 && eventObj.Equals(arrEvents[0]))
                                {
                                    selectedCol = colIndex;
                                    break;
                                }
                            }
                            else if (this.Cols[colIndex].Name.Contains("Section")
                                     && this.eventManagement.SelectedEventType == SelectedEventType.SectionEvent
                                     && !this.Cols[colIndex].Name.Contains("Event_Object")
                                     && selectedTestFile != null
                                     && ((DataTable)this.DataSource).Columns.Contains(this.Cols[colIndex].Name + "Event_Object")
                                     && selectedTestFile[this.Cols[colIndex].Name + "Event_Object"] != DBNull.Value)
                            {
                                Event eventObj = (Event)selectedTestFile[this.Cols[colIndex].Name + "Event_Object"];
                                if (arrEvents != null && arrEvents.Count > 0 && eventObj.Equals(arrEvents[0]))
                                {
                                    selectedCol = colIndex;
                                    break;
                                }
                            }
                        }
                    }

                    // Under every zoom option other than "ButtonSelectEventFromFile", the Select
                    // below runs with IsOnSelChange false, so OnSelChange does not push this
                    // selection back to the model. Under that option OnSelChange still processes
                    // it.
                    if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption.Trim() != "ButtonSelectEventFromFile")
                    {
                        this.IsOnSelChange = false;
                    }

                    if (this.IsCellValid(selectedRow, selectedCol))
                    {
                        // This means that event selection method is columnwise; to avoid loss of last selected event when we select a different column, this code is added
                        if (this.eventManagement.EventTableSelectionType == EventTableSelectionType.Column)
                        {
                            // Selecting a whole column scrolls the grid. The vertical offset is
                            // saved here and put back afterwards, and the horizontal offset after
                            // the select is kept, so the column comes into view without the rows
                            // jumping.
                            Point scrollToPosition = this.ScrollPosition;
                            int pixelY = scrollToPosition.Y;

                            // The column is selected from the first data row, 5, to the last row.
                            // Passing true as the fifth argument to Select is what brings the
                            // selection into view, which is why the vertical offset is put back
                            // afterwards.
                            this.Select(
                                5,
                                selectedCol,
                                this.Rows.Count - 1,
                                selectedCol,
                                true);

                            scrollToPosition = this.ScrollPosition;
                            this.ScrollPosition = new Point(scrollToPosition.X, pixelY);
                        }
                        else
                        {
                            this.Select(selectedRow, selectedCol, true);
                        }
                    }

                    // Always turned back on, whichever branch ran, so that later user selections
                    // go through OnSelChange again.
                    this.IsOnSelChange = true;
                    // Recomputed from the new selection so that the context menu and ribbon "add
                    // to other measurements" state matches what is now selected.
                    OtdrFileProcessing.AllowAddToOtherMeasurements = this.AllowAddToMeasurement();
                }
                else
                {
                    // With no selected events in the model, graph view highlights the fixed
                    // columns of every row bound to the main measurement, and the last such row
                    // ends up selected. In any other view, or when no row matches, the grid
                    // selection is cleared through Select(-1, -1).
                    bool isEventFoundInAnyMeasurement = false;
                    for (int rowIndex = 5; rowIndex < this.Rows.Count - 3; rowIndex++)
                    {
                        if (this[rowIndex, "Measurement_Object"] != null && this.eventManagement.MainMeasurement != null && this[rowIndex, "Measurement_Object"] == this.eventManagement.MainMeasurement.TraceMeasurement
                            && OtdrFileProcessing.OtdrPlugSettings.GraphView)
                        {
                            isEventFoundInAnyMeasurement = true;
                            this.IsOnSelChange = false;
                            this.Select(rowIndex, 0, rowIndex, 16);
                            this.IsOnSelChange = true;
                        }
                    }

                    if (!isEventFoundInAnyMeasurement)
                    {
                        // DeSelection Test Files
                        this.Select(-1, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the grid after the model's reference measurement changes, so the reference row
        /// styling and the values are rebuilt. This happens only when the selected type is purely
        /// OTDR or BDR, and other types leave the grid as it is.
        /// </summary>
        private void eventManagement_ReferenceMeasurementChanged(
            object sender,
            EventArgs e)
        {
            if (Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {
                // Reset datasource.
                this.SetDataSource(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            }
        }

        /// <summary>
        /// Rebuilds data for every selected OTDR or BDR measurement after an event is removed,
        /// redraws the pages, and then tries to put the cursor back. If the old top-left column no
        /// longer exists, it steps four columns left. Example: c1 = 25 with 23 columns gives column
        /// 21, which is selected without the scroll flag.
        /// </summary>
        private void eventManagement_EventDeleted(object sender, System.EventArgs e)
        {
            // The top-left cell is taken before the rebuild, because the rebuild can drop columns
            // and shift the grid.
            CellRange selectedRange = this.Selection;
            int tempRow = selectedRange.r1;
            int tempCol = selectedRange.c1;

            // BuildMeasurementData runs before RefreshOtdrPages so that the redraw reads
            // measurement data that no longer holds the deleted event.
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                {
                    measurement.BuildMeasurementData();
                }
            }

            OtdrFileProcessing.RefreshOtdrPages(this.ListOfMeasurements, true, true, false);

            // A row index beyond the new row count leaves the grid with whatever selection the
            // refresh produced.
            if (tempRow < this.Rows.Count)
            {
                if (tempCol < this.Cols.Count)
                {
                    this.Select(tempRow, tempCol, true);
                }
                else if (tempCol - 4 < this.Cols.Count && tempCol - 4 >= 0)
                {
                    this.Select(tempRow, tempCol - 4);
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// After an event is added, the pages are redrawn, the scroll offset is put back, and the
        /// toolbar state is updated, since the set of events has changed.
        /// </summary>
        private void eventManagement_EventAdded(object sender, System.EventArgs e)
        {
            // The offset is saved before RefreshOtdrPages, whose rebuild can scroll the grid, and
            // then set again so the user's view stays put.
            Point scrollPoint = this.ScrollPosition;
            OtdrFileProcessing.RefreshOtdrPages(this.ListOfMeasurements, true, true, false);
            this.ScrollPosition = scrollPoint;

            this.eventManagement.SetToolbarItemsState();

            this.Refresh();
        }

        /// <summary>
        /// Handles span end changes and, through the constructor's wiring, combined span start and
        /// end changes. Unlike the add, delete and properties handlers, both span handlers pass
        /// true as the fourth RefreshOtdrPages argument. The scroll offset is kept across the
        /// refresh.
        /// </summary>
        private void eventManagement_SpanEndChanged(object sender, System.EventArgs e)
        {
            Point scrollPoint = this.ScrollPosition;
            OtdrFileProcessing.RefreshOtdrPages(this.ListOfMeasurements, true, true, true);
            this.ScrollPosition = scrollPoint;
            this.Refresh();
        }

        /// <summary>
        /// Same sequence as the span end handler: redraw with the span-style arguments, restore the
        /// scroll offset, repaint.
        /// </summary>
        private void eventManagement_SpanStartChanged(object sender, System.EventArgs e)
        {
            Point scrollPoint = this.ScrollPosition;
            OtdrFileProcessing.RefreshOtdrPages(this.ListOfMeasurements, true, true, true);
            this.ScrollPosition = scrollPoint;

            this.Refresh();
        }

        /// <summary>
        /// Method to update the contents of Event grid and Graph.
        /// </summary>
        /// <param name="measurements">Measurements, for which contents are to be updated.</param>
        private void UpdateEventTableAndGraph(List<IMeasurement> measurements)
        {
            // SetDataSource rebinds the table and clears the model's selection. RefreshData then
            // restores column visibility and reference row styling before the graph is asked to
            // redraw.
            this.SetDataSource(measurements);
            this.RefreshData();

            // refresh graph
            ServiceRepository.HaViewControllerService.UpdateGraph(true);
        }

        /// <summary>
        /// Dispatches context menu commands by comparing the clicked item's Text with resource
        /// strings, so each item is identified by its displayed text. The sender must be a
        /// ToolStripMenuItem. In trial mode, span end, delete, properties and the Set as span start
        /// item through SetSpanStart are refused only when several measurements are selected. Add
        /// to other measurements and Set as reference are refused in trial mode in every case.
        /// </summary>
        public void menu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedContextMenuItem = sender as ToolStripMenuItem;
            if (clickedContextMenuItem.Text == Res.Menu_Text_SetAsSpanStart)
            {
                this.SetSpanStart();
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_SetAsSpanEnd)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                    && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                    return;
                }

                // The selection bounds are saved before SetSpanEnd runs, so the same rows in the
                // ColSel column can be selected again afterwards.
                int currentRow = this.RowSel;
                int currentCol = this.ColSel;
                int selectedRow = this.Row;
                // SelectedEventChanged is detached around SetSpanEnd, so the model's selection
                // update does not move the grid through eventManagement_SelectedEventChanged. It
                // is attached again right after.
                this.eventManagement.SelectedEventChanged -= new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
                bool isSpanEndSet = this.eventManagement.SetSpanEnd(false);
                this.eventManagement.SelectedEventChanged += new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
                if (isSpanEndSet)
                {
                    // In column mode the header flag is raised so that SetSelectedEvent reports
                    // the reselection as a Column selection. The flag is cleared once
                    // SetSelectedEvent returns.
                    if (this.eventManagement.EventTableSelectionType == EventTableSelectionType.Column)
                    {
                        this.isMouseDownInHeader = true;
                    }

                    // Selects from Row down to RowSel in the saved ColSel column, and then pushes
                    // that selection back into the model through SetSelectedEvent.
                    this.Select(selectedRow, currentCol, currentRow, currentCol, true);
                    this.SetSelectedEvent();
                    this.isMouseDownInHeader = false;
                }
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_AddToOtherMeasurement)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                    return;
                }

                // Add selected event to selected measurements.
                this.eventManagement.AddToOtherMeasurements();
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_Delete)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                    && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                    return;
                }

                // Removes the selected events from the measurements. The grid refreshes later
                // through eventManagement_EventDeleted if the model raises EventDeleted.
                this.eventManagement.DeleteFromMeasurements(true, false);
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_Properties)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                    && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                    return;
                }

                // Show Event property window.
                this.SetSelectedEvents();
                // SetSelectedEvents runs first, so the model holds the grid's current selection
                // before EventProperties checks that something is selected.
                this.EventProperties();
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_SetAsRefrence)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                    return;
                }

                // The measurement comes from the current row's Measurement_Object and is cast
                // directly, so this branch expects the menu to appear only on rows that are bound
                // to a measurement.
                IMeasurement measurement = (IMeasurement)((DataRowView)this.Rows[this.Row].DataSource).Row["Measurement_Object"];

                // if file is 6100 sor generated file then restriction of reference should not be applied.
                var is6100SorFIle = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile);

                // Both reference handlers are detached while this branch sets RefrenceFile and the
                // model reference, so neither EventGrid_ReferenceFileChanged nor the rebind in
                // eventManagement_ReferenceMeasurementChanged runs part way through. Both exits
                // attach them again.
                this.eventManagement.ReferenceMeasurementChanged -= new System.EventHandler(this.eventManagement_ReferenceMeasurementChanged);
                ServiceRepository.HaViewControllerService.ReferenceFileChanged -= this.EventGrid_ReferenceFileChanged;

                // This makes sure that only reference measurements can be selected.
                var measurementPermission = TracePermission.None;
                // Single-pulse traces give their own permissions and bidirectional traces give
                // those of their AB half. Any other reader object leaves None, so only
                // is6100SorFIle can let it pass.
                switch (measurement.MeasurementReaderObject)
                {
                    case SinglePulseTrace trace:
                        measurementPermission = trace.Permissions;
                        break;
                    case BidirectionalTrace trace:
                        measurementPermission = trace.TraceAB.Permissions;
                        break;
                }

                // RefrenceFile is replaced when there is none or when it names a different file.
                // The same file name leaves it untouched, and a trace without Accept permission
                // never replaces it.
                if (ServiceRepository.FilesWindowServices.RefrenceFile == null)
                {
                    if ((measurementPermission & TracePermission.Accept) == TracePermission.Accept || is6100SorFIle)
                    {
                        ServiceRepository.FilesWindowServices.RefrenceFile = measurement.TestFile;
                    }
                }
                else if (ServiceRepository.FilesWindowServices.RefrenceFile != null
                         && ServiceRepository.FilesWindowServices.RefrenceFile.FileName != measurement.TestFile.FileName)
                {
                    if ((measurementPermission & TracePermission.Accept) == TracePermission.Accept || is6100SorFIle)
                    {
                        ServiceRepository.FilesWindowServices.RefrenceFile = measurement.TestFile;
                    }
                }

                // For OTDR the row's measurement becomes the reference. For BDR the average
                // measurement of the reference file just stored becomes the reference. Other file
                // types pass the check but set no model reference, and the grid is still
                // refreshed.
                if ((measurementPermission & TracePermission.Accept) == TracePermission.Accept || is6100SorFIle)
                {
                    if (measurement.TestFile.FileType == "OTDR")
                    {
                        this.eventManagement.SetReferenceMeasurement(measurement, true);
                    }
                    else if (measurement.TestFile.FileType == "BDR")
                    {
                        this.eventManagement.SetReferenceMeasurement(
                            OtdrBaseFileProcessing.GetAverageMeasurementFromBdrFile(
                                ServiceRepository.FilesWindowServices.RefrenceFile
                                ),
                            true);
                    }
                }
                else
                {
                    // A measurement without Accept permission is refused with a message naming the
                    // file. The handlers are attached again and the branch returns without
                    // refreshing.
                    MessageBox.Show(
                        (IWin32Window)ServiceRepository.MainFormService,
                        string.Format(Res.Message_OperationNotSupport, Path.GetFileName(measurement.TestFile.FileName)),
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                    this.eventManagement.ReferenceMeasurementChanged += new System.EventHandler(this.eventManagement_ReferenceMeasurementChanged);
                    ServiceRepository.HaViewControllerService.ReferenceFileChanged += this.EventGrid_ReferenceFileChanged;
                    return;
                }

                // Attaching the handlers again before UpdateEventTableAndGraph means later
                // reference changes are handled. This branch does its own single rebuild.
                this.eventManagement.ReferenceMeasurementChanged += new System.EventHandler(this.eventManagement_ReferenceMeasurementChanged);
                ServiceRepository.HaViewControllerService.ReferenceFileChanged += this.EventGrid_ReferenceFileChanged;

                // Refresh grid.
                this.UpdateEventTableAndGraph(this.ListOfMeasurements);
            }
            else if (clickedContextMenuItem.Text == Res.ClearReferenceFile)
            {
                // The model reference is cleared before RefrenceFile is set to null. The handlers
                // stay attached, unlike in the set-as-reference branch.
                this.eventManagement.SetReferenceMeasurement(null, true);
                ServiceRepository.FilesWindowServices.RefrenceFile = null;
            }
            else if (clickedContextMenuItem.Text == Res.DisplayEventTypeAsText)
            {
                // The two display items act as a pair. Checking the text item unchecks the image
                // item, and the setting stores the clicked item's checked state. The setting is
                // saved at once and the grid repainted.
                EventGridMenuItems.DisplayEventTypeAsImage.Checked = !clickedContextMenuItem.Checked;
                OtdrFileProcessing.OtdrPlugSettings.DisplayEventTypeAsText = clickedContextMenuItem.Checked;
                OtdrFileProcessing.OtdrPlugSettings.Save();
                this.Refresh();
            }
            else if (clickedContextMenuItem.Text == Res.DisplayEventTypeAsImage)
            {
                // Mirror of the text branch. The stored value is the inverse of the image item's
                // checked state, so DisplayEventTypeAsText is true only when the image item is
                // unchecked.
                EventGridMenuItems.DisplayEventTypeAsText.Checked = !clickedContextMenuItem.Checked;
                OtdrFileProcessing.OtdrPlugSettings.DisplayEventTypeAsText = !clickedContextMenuItem.Checked;
                OtdrFileProcessing.OtdrPlugSettings.Save();
                this.Refresh();
            }
            else if (clickedContextMenuItem.Text == Res.Menu_Text_Smart_Template)
            {
                // ApplySmartTemplate does the work, and the grid is only repainted here.
                OtdrFileProcessing.ApplySmartTemplate();
                this.Refresh();
            }
        }

        /// <summary>
        /// Pushes the current grid selection into the model before the properties window opens. A
        /// single-column selection takes its type from the column name, testing "Event" first and
        /// then "Section", so a name containing both counts as physical. A name with neither passes
        /// a null dictionary with the PhysicalEvent type. A multi-column selection takes its type
        /// from column visibility and its events from GetMultipleSelectedEvents. Both paths send
        /// Cell as the selection type.
        /// </summary>
        internal void SetSelectedEvents()
        {
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurements = null;
            SelectedEventType eventType = SelectedEventType.PhysicalEvent;

            if (this.Selection.RightCol == this.Selection.LeftCol)
            {
                if (this.Cols[this.Selection.RightCol].Name.Contains("Event"))
                {
                    eventType = SelectedEventType.PhysicalEvent;
                    selectedMeasurements = this.GetSelectedEvents();
                }
                else if (this.Cols[this.Selection.RightCol].Name.Contains("Section"))
                {
                    eventType = SelectedEventType.SectionEvent;
                    selectedMeasurements = this.GetSelectedEvents();
                }

                // isSelectedByUser is false during the call, so
                // eventManagement_SelectedEventChanged does not move the grid in reaction to a
                // selection that came from the grid.
                this.isSelectedByUser = false;
                this.eventManagement.SetSelectedEvents(selectedMeasurements, EventTableSelectionType.Cell);
                this.isSelectedByUser = true;
            }
            else
            {
                eventType = GetSelectedEventType();
                this.isSelectedByUser = false;
                this.eventManagement.SetSelectedEvents(this.GetMultipleSelectedEvents(), EventTableSelectionType.Cell);
                this.isSelectedByUser = true;
            }

            // The type is assigned after SetSelectedEvents, so handlers that the model raises
            // inside that call still see the previous type.
            this.eventManagement.SelectedEventType = eventType;
        }

        /// <summary>
        /// Chooses the event type for a multi-column selection from what is shown. With sections
        /// and events both shown it is AllEvents, with only sections SectionEvent, and with only
        /// events MultiplePhysicalEvent. With neither shown it falls back to AllEvents.
        /// </summary>
        private static SelectedEventType GetSelectedEventType()
        {
            SelectedEventType eventType = SelectedEventType.AllEvents;
            if (ServiceRepository.GetService<ColumnsVisible>().ShowSection
                && ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
            {
                eventType = SelectedEventType.AllEvents;
            }
            else if (ServiceRepository.GetService<ColumnsVisible>().ShowSection)
            {
                eventType = SelectedEventType.SectionEvent;
            }
            else if (ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
            {
                eventType = SelectedEventType.MultiplePhysicalEvent;
            }

            return eventType;
        }

        /// <summary>
        /// Sets span start and selects the span start column.
        /// </summary>
        private void SetSpanStart()
        {
            // Sets the span start and then moves the selection to the column that now carries the
            // span marker. After a successful SetSpanStart it scans each row from Row to RowSel
            // for an event object whose status has the span flag. It then selects the display
            // column of that event in the same rows. If Row is greater than RowSel the scan does
            // not run and the saved ColSel column is used. A trial session with several
            // measurements gets the activation dialog instead.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
                return;
            }

            // RowSel, ColSel and Row are saved first. Row and RowSel become the reselection's row
            // bounds, and ColSel is the column used when no span-marked event is found.
            int currentRow = this.RowSel;
            int selectedCol = this.ColSel;
            int selectedRow = this.Row;
            // SelectedEventChanged is detached around SetSpanStart, as in the span end menu
            // branch, so the model's selection update does not move the grid.
            this.eventManagement.SelectedEventChanged -= new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
            bool isSpanStartSet = this.eventManagement.SetSpanStart(false);
            this.eventManagement.SelectedEventChanged += new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
            if (isSpanStartSet)
            {
                for (int selectedRowIndex = selectedRow; selectedRowIndex <= currentRow; selectedRowIndex++)
                {
                    Row row = this.Rows[selectedRowIndex];
                    for (int j = FIXED_COLS; j < this.Cols.Count; j++)
                    {
                        // Only companion "Event_Object" columns that are not section columns and
                        // hold a non-DBNull value in this row are inspected.
                        if (this.Cols[j].Name.Contains("Event_Object")
                            && !this.Cols[j].Name.Contains("Section")
                            && row[j] != DBNull.Value)
                        {
                            // get direction of current row record
                            Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction =
                                (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)((DataRowView)row.DataSource).Row[Res.EventTable_DirectionColumn];

                            // get current event of perticular row record
                            PhysicalEvent event1 = (PhysicalEvent)row[j];
                            bool isStartFound = false;
                            // BA rows are tested for the SpanEnd flag, unless the event table
                            // shows only BA traces. Every other case tests the SpanStart flag.
                            if (direction == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.BA
                                && !((EventTable)this.DataSource).IsOnlyBaTraceSelected)
                            {
                                if ((event1.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                                {
                                    isStartFound = true;
                                }
                            }
                            else if ((event1.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                            {
                                isStartFound = true;
                            }

                            if (isStartFound)
                            {
                                // Removing "Event_Object" from the companion column's name gives
                                // the visible event column to select. If no such column exists,
                                // the column loop stops and the previous selectedCol stays.
                                string sectionColumn = this.Cols[j].Name.Replace("Event_Object", string.Empty);
                                if (!this.Cols.Contains(sectionColumn))
                                {
                                    break;
                                }

                                // Each break leaves only the column loop. The row loop goes on, so
                                // a later row with a marked event can replace selectedCol.
                                selectedCol = this.Cols[sectionColumn].Index;
                                break;
                            }
                        }
                    }
                }

                // In column mode the header flag makes SetSelectedEvent report a Column selection,
                // as in the span end branch of menu_Click.
                if (this.eventManagement.EventTableSelectionType == EventTableSelectionType.Column)
                {
                    this.isMouseDownInHeader = true;
                }

                this.Select(selectedRow, selectedCol, currentRow, selectedCol, true);
                this.SetSelectedEvent();
                this.isMouseDownInHeader = false;
            }
        }

        /// <summary>
        /// Handles the check boxes that show or hide columns and filter options. Each column item
        /// writes its checked state into the ColumnsVisible service and the grid property through a
        /// chained assignment, so the two agree. The settings are saved after every call, even if
        /// no item text matched. When measurements are listed, the data is reloaded and the
        /// previous selection is applied again.
        /// </summary>
        public void menu_CheckedChanged(object sender, System.EventArgs e)
        {
            ToolStripMenuItem checkedItem = sender as ToolStripMenuItem;
            if (checkedItem == null)
            {
                return;
            }

            if (checkedItem.Text == Res.SectionMenuItem)
            {
                // In the chained assignment the checked state goes to the service property first,
                // and that value is then assigned to the grid property.
                this.ShowSection = ServiceRepository.GetService<ColumnsVisible>().ShowSection = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.EventMenuItem)
            {
                this.ShowEvent = ServiceRepository.GetService<ColumnsVisible>().ShowEvent = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.QuickEventChangeMenuItem)
            {
                this.ShowQuickEventChange = ServiceRepository.GetService<ColumnsVisible>().ShowQuickEventChange = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Attenuation_Column)
            {
                this.ShowAttenuation = ServiceRepository.GetService<ColumnsVisible>().Attenuation = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.BToAPositionFromB)
            {
                this.ShowBToAPosition = ServiceRepository.GetService<ColumnsVisible>().BToAPosition = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Event_Loss_Column)
            {
                this.ShowEventLoss = ServiceRepository.GetService<ColumnsVisible>().EventLoss = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Event_Position_Column)
            {
                this.ShowEventPosition = ServiceRepository.GetService<ColumnsVisible>().EventPosition = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Macro_Bends)
            {
                this.ShowMacrobend = ServiceRepository.GetService<ColumnsVisible>().Macrobend = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.SpanStartEnd)
            {
                this.ShowSpanImages = ServiceRepository.GetService<ColumnsVisible>().ShowSpanImages = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Merge_Details)
            {
                this.ShowMergeDetails = ServiceRepository.GetService<ColumnsVisible>().MergeDetails = checkedItem.Checked;
                // In graph view, changing merge details also redraws the graph. The pattern match
                // against IOtdrGraph also skips the call when GetGraph returns null.
                if (OtdrFileProcessing.OtdrPlugSettings.GraphView)
                {
                    if ((OtdrGraphFactory.GetInstance().GetGraph(false) as IOtdrGraph) is IOtdrGraph iGraph)
                    {
                        iGraph.DrawGraph(true);
                    }
                }
            }
            else if (checkedItem.Text == Res.Reflectance_Column)
            {
                this.ShowReflectance = ServiceRepository.GetService<ColumnsVisible>().Reflectance = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Section_Lengh_Column)
            {
                this.ShowSectionLength = ServiceRepository.GetService<ColumnsVisible>().SectionLength = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Section_Loss_Column)
            {
                this.ShowSectionLoss = ServiceRepository.GetService<ColumnsVisible>().SectionLoss = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.EventSection_Statistics)
            {
                this.ShowEventSectionStatistics = ServiceRepository.GetService<ColumnsVisible>().EventSectionStatistics = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Fiber_Statistics)
            {
                this.ShowFiberStatistics = ServiceRepository.GetService<ColumnsVisible>().FiberStatistics = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.Values_Relative_To_References)
            {
                this.ShowValueRelativeToReference = ServiceRepository.GetService<ColumnsVisible>().ValueRelativeToReference = checkedItem.Checked;
            }
            else if (checkedItem.Text == ServiceRepository.ResourceManager.GetString("BiDirectional_Details"))
            {
                // This item's text comes from ServiceRepository.ResourceManager rather than from
                // the Res resource class used by the other items.
                this.ShowBiDirectionalDetails = ServiceRepository.GetService<ColumnsVisible>().BiDirectionalDetails = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.OutsideSpan)
            {
                // Outside-span is written to both the plugin settings object and the
                // IOtdrPlugSetting service. Unlike the column items, no grid property changes.
                OtdrFileProcessing.OtdrPlugSettings.OutsideSpan = checkedItem.Checked;
                ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan = checkedItem.Checked;
            }
            else if (checkedItem.Text == Res.ViewFailEvents)
            {
                OtdrFileProcessing.OtdrPlugSettings.ViewFailEvents = checkedItem.Checked;
            }

            OtdrFileProcessing.OtdrPlugSettings.Save();
            // With no measurements listed, the saved setting is enough and no reload or
            // reselection is done.
            if (this.ListOfMeasurements.Count <= 0)
            {
                return;
            }

            // The range is captured before RefreshData, which can rebuild the columns, and is
            // selected again only if it is still a valid range.
            CellRange currentSelection = this.Selection;

            this.RefreshData();

            this.Refresh();

            if (currentSelection.IsValid)
            {
                this.Select(currentSelection, true);
            }
        }

        /// <summary>
        /// Method to create instance of eventGrid.
        /// </summary>
        public static EventGrid CreateInstance()
        {
            // Creates the instance lazily, with no locking, so the first call is expected on the
            // UI thread. Menu item settings are applied only when the instance is created.
            if (eventGrid == null)
            {
                eventGrid = new EventGrid();
                EventGridMenuItems.ApplyMenuItemsSettings();
            }

            return eventGrid;
        }

        /// <summary>
        /// Sets Data Source to measurements list
        /// </summary>
        /// <param name="measurements">List of measurements.</param>
        public void SetDataSource(List<IMeasurement> measurements)
        {
            // Column visibility is synced before binding so that base.SetDataSource builds the
            // table with the current visibility flags.
            this.SetShowHideColumns();
            // The old reference styling is cleared before rebinding, because rows 5 to 7 may hold
            // other measurements afterwards. A BDR reference shown with bidirectional details
            // covers three rows, and any other reference covers one.
            if (this.eventManagement.ReferenceMeasurement != null)
            {
                if (this.eventManagement.ReferenceMeasurement.MeasurementType == "BDR"
                    && this.ShowBiDirectionalDetails)
                {
                    this.ClearBdrReferenceRow();
                }
                else
                {
                    this.ClearReferenceRow();
                }
            }

            base.SetDataSource(measurements);
            EventTable eventTable = this.DataSource as EventTable;
            if (eventTable != null)
            {
                // hasReference is taken from the new EventTable. RefreshData then uses it to
                // decide whether to style the reference rows again.
                this.hasReference = eventTable.HasReference;
            }

            this.RefreshData();

            // The model selection is reset to none after every rebind, so it does not keep events
            // that belonged to rows of the previous table.
            this.eventManagement.SetSelectedEvents(null, EventTableSelectionType.Cell);
            this.eventManagement.SetToolbarItemsState();
        }

        /// <summary>
        /// This method makes sure the grid gets updated along with selection.
        /// </summary>
        internal void UpdateGrid()
        {
            // Rebuilds the table in place and keeps the user's selection. The table is detached
            // from the grid while UpdateTable runs and attached again, inside BeginInit and
            // EndInit. The saved range is then selected again with IsOnSelChange false, so
            // OnSelChange does not send it back to the model. A range that no longer fits the new
            // layout makes Select throw, and that exception is swallowed.
            CellRange currentSelection = this.Selection;

            this.BeginInit();

            EventTable eventTable = this.DataSource as EventTable;
            if (eventTable != null)
            {
                // Need to break datasource to reset grid columns
                this.DataSource = null;
                // UpdateTable runs while the grid has no data source, so the grid rebuilds its
                // columns from the updated table when the table is attached again.
                eventTable.UpdateTable();
                this.DataSource = eventTable;
                this.RefreshData();
            }

            this.Refresh();

            this.EndInit();

            // IsOnSelChange is cleared after EndInit and before the reselection, and set back to
            // true once the select has been tried, whether it succeeded or not.
            this.IsOnSelChange = false;
            try
            {
                this.Select(currentSelection, true);
            }
            catch
            {
                // Ignored.
            }

            this.IsOnSelChange = true;
        }

        /// <summary>
        /// Hides the base RefreshData. It syncs visibility flags, lets the base reload, and then
        /// styles the reference rows again according to the reference file's type: one row for
        /// OTDR, rows 5 to 7 for BDR. When hasReference is true, the model's ReferenceMeasurement
        /// is expected to be set, because its TestFile is read without a null check.
        /// </summary>
        private void RefreshData()
        {
            this.SetShowHideColumns();
            base.RefreshData();

            if (this.hasReference)
            {
                if (this.eventManagement.ReferenceMeasurement.TestFile.FileType == "OTDR")
                {
                    this.CreateReferenceRow();
                }
                else if (this.eventManagement.ReferenceMeasurement.TestFile.FileType == "BDR")
                {
                    this.CreateBdrReferenceRow();
                }
            }
        }

        /// <summary>
        /// Copies every visibility flag from the ColumnsVisible service onto the grid's Show
        /// properties. SetDataSource and RefreshData call it before binding or reloading, so the
        /// grid always follows the service.
        /// </summary>
        private void SetShowHideColumns()
        {
            this.ShowSection = ServiceRepository.GetService<ColumnsVisible>().ShowSection;
            this.ShowEvent = ServiceRepository.GetService<ColumnsVisible>().ShowEvent;
            this.ShowQuickEventChange = ServiceRepository.GetService<ColumnsVisible>().ShowQuickEventChange;
            this.ShowAttenuation = ServiceRepository.GetService<ColumnsVisible>().Attenuation;
            this.ShowBToAPosition = ServiceRepository.GetService<ColumnsVisible>().BToAPosition;
            this.ShowEventLoss = ServiceRepository.GetService<ColumnsVisible>().EventLoss;
            this.ShowEventPosition = ServiceRepository.GetService<ColumnsVisible>().EventPosition;
            this.ShowMacrobend = ServiceRepository.GetService<ColumnsVisible>().Macrobend;
            this.ShowSpanImages = ServiceRepository.GetService<ColumnsVisible>().ShowSpanImages;
            this.ShowMergeDetails = ServiceRepository.GetService<ColumnsVisible>().MergeDetails;
            this.ShowReflectance = ServiceRepository.GetService<ColumnsVisible>().Reflectance;
            this.ShowSectionLength = ServiceRepository.GetService<ColumnsVisible>().SectionLength;
            this.ShowSectionLoss = ServiceRepository.GetService<ColumnsVisible>().SectionLoss;
            this.ShowEventSectionStatistics = ServiceRepository.GetService<ColumnsVisible>().EventSectionStatistics;
            this.ShowFiberStatistics = ServiceRepository.GetService<ColumnsVisible>().FiberStatistics;
            this.ShowValueRelativeToReference = ServiceRepository.GetService<ColumnsVisible>().ValueRelativeToReference;
            this.ShowBiDirectionalDetails = ServiceRepository.GetService<ColumnsVisible>().BiDirectionalDetails;
        }

        /// <summary>
        /// Returns false only for a range of one row whose row is hidden. A range of several rows
        /// is reported valid even when some of its rows are hidden.
        /// </summary>
        private bool IsValidSelection(CellRange selectedCellRange)
        {
            bool retVal = true;
            for (int row = selectedCellRange.r1; row <= selectedCellRange.r2; row++)
            {
                if (!this.Rows[row].Visible && selectedCellRange.r1 == selectedCellRange.r2)
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Turns the current grid selection into a model selection. A single-column selection takes
        /// its type from the column name and its events from GetSelectedEvents. A wider selection
        /// takes its type from column visibility and its events from GetMultipleSelectedEvents. The
        /// first trace found becomes the main measurement, and when no events are found the current
        /// row's measurement is used. IsBlankEventSelected records whether nothing was found.
        /// Nothing happens when Col is negative.
        /// </summary>
        private void SetSelectedEvent()
        {
            if (this.Col >= 0)
            {
                if (this.Col == this.ColSel)
                {
                    // "Event" is tested before "Section". A column matching neither leaves
                    // SelectedEventType as it was.
                    if (this.Cols[this.Col].Name.Contains("Event"))
                    {
                        this.eventManagement.SelectedEventType = SelectedEventType.PhysicalEvent;
                    }
                    else if (this.Cols[this.Col].Name.Contains("Section"))
                    {
                        this.eventManagement.SelectedEventType = SelectedEventType.SectionEvent;
                    }

                    Dictionary<MeasurementTrace, List<Event>> selectedMeasurements = this.GetSelectedEvents();

                    // If selected measurement(s) is Empty then make Main Measurement to first measurement in grid. This case is applicable when user select blank cell and want to display main measurement in graph.
                    if (selectedMeasurements.Count > 0)
                    {
                        // The first key in enumeration order becomes the main measurement. This
                        // step is skipped while measurementManagementModel_MainMeasurementChanged
                        // is reselecting a row.
                        if (this.modifyMainMeasurement)
                        {
                            foreach (MeasurementTrace measurement1 in selectedMeasurements.Keys)
                            {
                                // modifyMainMeasurement makes sure that main measurement remains constant
                                // during event navigation when a is not available due to refrence file selection.
                                // changing a to b makes the file selected, in grid, to b.
                                // we do not want that to happen.
                                this.eventManagement.SetMainMeasurement(measurement1.TraceMeasurement, measurement1.TraceDirection, true, false);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // For a blank cell, the row's own measurement is shown in the graph
                        // through SetMainMeasurement.
                        this.SetMainMeasurement();
                    }

                    OtdrFileProcessing.IsBlankEventSelected = selectedMeasurements.Count <= 0;
                    // With events from several traces, Column mode is kept when the model is
                    // already in Column mode, even if this selection began as a cell click. A
                    // single trace is Column only when the press started in the header.
                    if (selectedMeasurements.Count > 1)
                    {
                        EventTableSelectionType eventTableSelectionType = EventTableSelectionType.Cell;

                        if (this.isMouseDownInHeader)
                        {
                            eventTableSelectionType = EventTableSelectionType.Column;
                            // selection type is column wise. so that first row in dictionary should remains same even after column selection
                        }
                        else if (this.eventManagement.EventTableSelectionType == EventTableSelectionType.Column)
                        {
                            eventTableSelectionType = EventTableSelectionType.Column;
                        }

                        this.eventManagement.SetSelectedEvents(selectedMeasurements, eventTableSelectionType);
                    }
                    else
                    {
                        this.eventManagement.SetSelectedEvents(selectedMeasurements, this.isMouseDownInHeader ? EventTableSelectionType.Column : EventTableSelectionType.Cell);
                    }
                }
                else
                {
                    this.eventManagement.SelectedEventType = GetSelectedEventType();
                    // A multi-column selection yields one entry for each bound row in the range.
                    // The first entry's trace becomes the main measurement, even if its event list
                    // is empty.
                    Dictionary<MeasurementTrace, List<Event>> multipleEvents = this.GetMultipleSelectedEvents();
                    if (multipleEvents.Count > 0)
                    {
                        foreach (MeasurementTrace measurement1 in multipleEvents.Keys)
                        {
                            this.eventManagement.SetMainMeasurement(measurement1.TraceMeasurement, measurement1.TraceDirection, true, false);
                            break;
                        }
                    }
                    else
                    {
                        this.SetMainMeasurement();
                    }

                    OtdrFileProcessing.IsBlankEventSelected = multipleEvents.Count <= 0;
                    this.eventManagement.SetSelectedEvents(multipleEvents, this.isMouseDownInHeader ? EventTableSelectionType.Column : EventTableSelectionType.Cell);
                }
            }
        }

        /// <summary>
        /// Sets the measurement of the current row as Main Measurement,
        /// so that it is displayed in graph.
        /// </summary>
        private void SetMainMeasurement()
        {
            // Uses the current Row's bound data row. A row without a DataSource, or one whose
            // Measurement_Object is DBNull, leaves the main measurement unchanged.
            if (this.Rows[this.Row].DataSource != null)
            {
                DataRow selectedMeasurements = ((DataRowView)this.Rows[this.Row].DataSource).Row;
                if (selectedMeasurements["Measurement_Object"] != DBNull.Value)
                {
                    this.eventManagement.SetMainMeasurement((IMeasurement)selectedMeasurements["Measurement_Object"],
                                                            (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedMeasurements[Res.EventTable_DirectionColumn],
                                                            true,
                                                            false);
                }
            }
        }

        /// <summary>
        /// Feeds the ribbon's add-to-other-measurements button. When adding is allowed and the
        /// current cell holds an event, the model receives that event and a copy of the list of
        /// traces that lack it. A blank cell leaves the model's previous values in place.
        /// </summary>
        private void PerformIfAllowAddToMeasurement()
        {
            if (OtdrFileProcessing.AllowAddToOtherMeasurements)
            {
                Event currentEvent;
                List<MeasurementTrace> altMeasurementsToBeAdded = this.GetMeasurementsToAddEvent(out currentEvent);
                if (currentEvent != null)
                {
                    this.eventManagement.MeasurementToAddEvents = new List<MeasurementTrace>(altMeasurementsToBeAdded);
                    this.eventManagement.EventToAdd = currentEvent;
                }
            }
        }

        /// <summary>
        /// This method determines whether to add a specific event to other measurements.
        /// </summary>
        internal bool AllowAddToMeasurement()
        {
            // Decides whether the event under the cursor can be copied to other measurements. The
            // selection must span one row and the current column must be greater than 0. Some
            // displayed, non-statistics row must have an empty cell, or an empty companion event,
            // in this column. When the model has selected events, the selection must also cover
            // one trace, and its first event must not be of type BToA or BToANormalToReflective. A
            // selection of several rows returns false.
            bool currentResult = false;
            DataTable eventTable = (DataTable)this.DataSource;
            if (this.Row == this.RowSel)
            {
                bool areOtherRecordsAvailable = false;

                if (this.Col <= 0)
                {
                    return false;
                }

                /* Number of rows the table has */
                string colName = this.Cols[this.Col].Name;
                // GetRowCount chooses how many DataTable rows are checked, so rows are read from
                // the bound table rather than from grid rows.
                int count = this.GetRowCount(eventTable);
                for (int i = 0; i < count; i++)
                {
                    if (colName != string.Empty)
                    {
                        // TryParse leaves isStatasticRow false when the stored value is missing or
                        // not a boolean, so such rows count as ordinary rows.
                        bool.TryParse(eventTable.Rows[i]["IsStatasticRow"].ToString(), out bool isStatasticRow);
                        // A row counts as a target when its display cell is empty, or when the
                        // column has a companion "Event_Object" column holding DBNull in that row.
                        if (eventTable.Rows[i][colName].ToString() == string.Empty
                            || (eventTable.Columns.Contains(colName + "Event_Object") && eventTable.Rows[i][colName + "Event_Object"] == DBNull.Value))
                        {
                            if (Convert.ToBoolean(eventTable.Rows[i]["isDisplay"].ToString()) && !isStatasticRow)
                            {
                                areOtherRecordsAvailable = true;
                                break;
                            }
                        }
                    }
                }

                // for biDirectional selection of event is restricted.
                bool noBiDirectionalEventSelected = true;
                if (this.eventManagement.SelectedEvents != null)
                {
                    // Having any selected-events dictionary at all clears IsBlankEventSelected as
                    // a side effect, before the bidirectional checks run.
                    OtdrFileProcessing.IsBlankEventSelected = false;
                    // The checks run on a copy of the model's dictionary rather than on the
                    // dictionary itself.
                    Dictionary<MeasurementTrace, List<Event>> tempDctSelectedEvent = new Dictionary<MeasurementTrace, List<Event>>(this.eventManagement.SelectedEvents);
                    // A selection that spans more than one trace is never copied to other
                    // measurements.
                    if (tempDctSelectedEvent.Count > 1)
                    {
                        noBiDirectionalEventSelected = false;
                    }
                    else
                    {
                        foreach (List<Event> events in tempDctSelectedEvent.Values)
                        {
                            if (events != null && events.Count > 0 && events[0] != null)
                            {
                                if (events[0] is PhysicalEvent)
                                {
                                    Ralsanex.Otdr.EventType type = ((PhysicalEvent)events[0]).Type;
                                    // The type test is the same for plain and bidirectional
                                    // physical events. Either way, a BToA or
                                    // BToANormalToReflective first event blocks the copy.
                                    if (type == EventType.BToA || type == EventType.BToANormalToReflective)
                                    {
                                        noBiDirectionalEventSelected = false;
                                    }
                                }
                                else if (events[0] is BidirectionalPhysicalEvent)
                                {
                                    Ralsanex.Otdr.EventType type = ((BidirectionalPhysicalEvent)events[0]).Type;
                                    if (type == EventType.BToA || type == EventType.BToANormalToReflective)
                                    {
                                        noBiDirectionalEventSelected = false;
                                    }
                                }
                            }
                        }
                    }

                    if (areOtherRecordsAvailable && noBiDirectionalEventSelected)
                    {
                        currentResult = true;
                    }
                }
                else
                {
                    // With no selection dictionary in the model, the answer depends only on
                    // whether a target row exists.
                    currentResult = areOtherRecordsAvailable;
                }
            }

            return currentResult;
        }

        /// <summary>
        /// Lists the traces that could receive an event in the given column. These are displayed
        /// data rows from 5 on that have a measurement but no object in the column's "Event_Object"
        /// companion. A column whose name lacks "Event" gives an empty list. Each trace carries the
        /// row's measurement, direction and wavelength text.
        /// </summary>
        public List<MeasurementTrace> GetEventList(int colIndex)
        {
            List<MeasurementTrace> eventList = new List<MeasurementTrace>();
            int rowCount = this.Rows.Count;
            if (this.Cols[colIndex].Name.Contains("Event"))
            {
                string columnName = this.Cols[colIndex].Name + "Event_Object";
                // Every grid row from 5 to the end is read through a DataRowView cast, so these
                // rows are expected to be bound.
                for (int i = 5; i < rowCount; i++)
                {
                    DataRow selectedDataRow = ((DataRowView)this.Rows[i].DataSource).Row;
                    if (selectedDataRow[columnName] == DBNull.Value
                        && selectedDataRow[columnName] == DBNull.Value
                        && selectedDataRow["Measurement_Object"] != DBNull.Value
                        && (bool)selectedDataRow["isDisplay"])
                    {
                        IMeasurement measurement = (IMeasurement)selectedDataRow["Measurement_Object"];
                        Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedDataRow[Res.EventTable_DirectionColumn];
                        eventList.Add(new MeasurementTrace(measurement, direction, selectedDataRow[Res.WaveLength].ToString()));
                    }
                }
            }

            return eventList;
        }

        /// <summary>
        /// Splits one event column into what the smart template works with. Rows holding an event
        /// add that PhysicalEvent to eventsToBeDeleted and to dctPresentEvent under the row's
        /// trace. Rows without an event that have a measurement and are displayed go to
        /// eventToBeAdded. The three ref arguments are always replaced with new collections, so
        /// whatever the caller passed in is discarded. A column without "Event" in its name leaves
        /// all three empty.
        /// </summary>
        public void GetEventListForSmartTemplate(
            int colIndex,
            ref List<MeasurementTrace> eventToBeAdded,
            ref List<PhysicalEvent> eventsToBeDeleted,
            ref Dictionary<MeasurementTrace, List<Event>> dctPresentEvent)
        {
            eventToBeAdded = new List<MeasurementTrace>();
            eventsToBeDeleted = new List<PhysicalEvent>();
            dctPresentEvent = new Dictionary<MeasurementTrace, List<Event>>();

            int rowCount = this.Rows.Count;
            if (this.Cols[colIndex].Name.Contains("Event"))
            {
                string columnName = this.Cols[colIndex].Name + "Event_Object";
                for (int i = 5; i < rowCount; i++)
                {
                    DataRow selectedDataRow = ((DataRowView)this.Rows[i].DataSource).Row;
                    // Rows that hold an event are collected whether or not they are displayed.
                    // Only the to-be-added branch checks isDisplay.
                    if (selectedDataRow[columnName] != DBNull.Value)
                    {
                        // The cell object is cast to PhysicalEvent, so this column is expected to
                        // hold physical events rather than bidirectional ones.
                        PhysicalEvent selectedEvent = (PhysicalEvent)selectedDataRow[columnName];
                        eventsToBeDeleted.Add(selectedEvent);
                        IMeasurement measurement = (IMeasurement)selectedDataRow["Measurement_Object"];
                        Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedDataRow[Res.EventTable_DirectionColumn];
                        MeasurementTrace pair = new MeasurementTrace(measurement, direction, selectedDataRow[Res.WaveLength].ToString());
                        // Rows whose traces compare equal as dictionary keys share one list, and
                        // their events are appended in row order.
                        if (dctPresentEvent.ContainsKey(pair))
                        {
                            List<Event> arrEvent = dctPresentEvent[pair];
                            arrEvent.Add(selectedEvent);
                            dctPresentEvent[pair] = arrEvent;
                        }
                        else
                        {
                            List<Event> arrEvent = new List<Event>
                                                       {
                                                           selectedEvent
                                                       };
                            dctPresentEvent.Add(pair, arrEvent);
                        }
                    }
                    else if (selectedDataRow[columnName] == DBNull.Value
                             && selectedDataRow["Measurement_Object"] != DBNull.Value
                             && (bool)selectedDataRow["isDisplay"])
                    {
                        IMeasurement measurement = (IMeasurement)selectedDataRow["Measurement_Object"];
                        Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedDataRow[Res.EventTable_DirectionColumn];
                        eventToBeAdded.Add(new MeasurementTrace(measurement, direction, selectedDataRow[Res.WaveLength].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Opens the model's properties dialog only when at least one selected event list is
        /// non-empty. IsOnSelChange is false for the whole call, so selection changes made while
        /// the dialog runs are not handled by OnSelChange.
        /// </summary>
        private void EventProperties()
        {
            this.IsOnSelChange = false;
            Dictionary<MeasurementTrace, List<Event>> dctSelectedEvent = this.eventManagement.SelectedEvents;

            // check if any event is selected or not
            if (dctSelectedEvent != null && dctSelectedEvent.Count > 0)
            {
                // Empty check
                if (this.eventManagement.SelectedEvents.Values.Any(
                        otdrEvent => otdrEvent != null && otdrEvent.Count > 0))
                {
                    // Show dialogbox for the SELECTED event
                    this.eventManagement.ShowProperties();
                }
            }

            this.IsOnSelChange = true;
        }

        /// <summary>
        /// Opens properties only when batch processing allows it for the selected measurement
        /// types. For a single type that is unknown to BatchProcessing, nothing opens. With batch
        /// processing off for that type, properties open only for at most one selected measurement;
        /// with it on, they always open. For "OTDR,BDR" style mixed types, both keys must exist,
        /// and if either is false at most one measurement may be selected. Example: OTDR true, BDR
        /// false and two measurements opens nothing.
        /// </summary>
        private void ShowEventPropertiesForm()
        {
            FeatureController featuresController = ServiceRepository.GetService<FeatureController>();
            // A comma in SelectedType marks several measurement types at once, which leads to the
            // mixed-type branch.
            if (!ServiceRepository.GetService<IMeasurementWindowServices>().SelectedType.Contains(","))
            {
                if (featuresController.BatchProcessing.ContainsKey(
                        ServiceRepository.GetService<IMeasurementWindowServices>().SelectedType))
                {
                    if (!featuresController.BatchProcessing[ServiceRepository.GetService<IMeasurementWindowServices>().SelectedType])
                    {
                        if (ServiceRepository.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count <= 1)
                        {
                            this.EventProperties();
                        }
                    }
                    else
                    {
                        this.EventProperties();
                    }
                }
            }
            else if(featuresController.BatchProcessing.ContainsKey("OTDR") && featuresController.BatchProcessing.ContainsKey("BDR"))
            {
                if (!featuresController.BatchProcessing["BDR"] || 
                    !featuresController.BatchProcessing["OTDR"])
                {
                    if (ServiceRepository.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count <= 1)
                    {
                        this.EventProperties();
                    }
                }
                else
                {
                    this.EventProperties();
                }
            }
        }

        /// <summary>
        /// Collects events from one column for one row, or for every data row when rowIndex points
        /// at a header row. A fixed or hidden column gives an empty dictionary. Example: rowIndex 2
        /// on an event column collects rows 5 to the last row, and rowIndex 9 collects row 9 only.
        /// </summary>
        public Dictionary<MeasurementTrace, List<Event>> GetEvents(int rowIndex, int colIndex)
        {
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();

            if (colIndex < FIXED_COLS || !this.Cols[colIndex].Visible)
            {
                return selectedMeasurementsEvents;
            }

            string columnCaption = this.Cols[colIndex].Name + "Event_Object";

            int minSelectedRow;
            int maxSelectedRow;

            if (rowIndex < 5)
            {
                minSelectedRow = 5;
                maxSelectedRow = this.Rows.Count - 1;
            }
            else
            {
                minSelectedRow = maxSelectedRow = rowIndex;
            }

            this.FillEvents(minSelectedRow, maxSelectedRow, columnCaption, selectedMeasurementsEvents);

            return selectedMeasurementsEvents;
        }

        /// <summary>
        /// Adds to the dictionary every event in rows minSelectedRow to maxSelectedRow of the given
        /// companion column, grouped under each row's measurement, direction and wavelength. Rows
        /// without a binding, without a measurement, or without an event in the column are skipped.
        /// The column must also exist in the grid.
        /// </summary>
        private void FillEvents(int minSelectedRow, int maxSelectedRow, string columnCaption, Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents)
        {
            for (int rowIndex = minSelectedRow; rowIndex <= maxSelectedRow; rowIndex++)
            {
                if (this.Row > 0 && this.Rows[rowIndex].DataSource != null)
                {
                    DataRow selectedRow = ((DataRowView)this.Rows[rowIndex].DataSource).Row;
                    if (selectedRow["Measurement_Object"] != DBNull.Value && this.Cols.Contains(columnCaption) && selectedRow[columnCaption] != DBNull.Value)
                    {
                        IMeasurement measurement = (IMeasurement)selectedRow["Measurement_Object"];
                        Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction =
                            (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedRow[Res.EventTable_DirectionColumn];

                        MeasurementTrace pair = new MeasurementTrace(measurement, direction, selectedRow[Res.WaveLength].ToString());

                        Event eventObj = (Event)selectedRow[columnCaption];
                        // An existing trace key gets the event appended to its list, and a new key
                        // starts a one-event list.
                        if (selectedMeasurementsEvents.ContainsKey(pair))
                        {
                            List<Event> arrEvent = selectedMeasurementsEvents[pair];
                            arrEvent.Add(eventObj);
                            selectedMeasurementsEvents[pair] = arrEvent;
                        }
                        else
                        {
                            List<Event> arrEvent = new List<Event>
                                                       {
                                                           eventObj
                                                       };
                            selectedMeasurementsEvents.Add(pair, arrEvent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every event in the rectangle between the cursor cell and the selection end, in
        /// visible columns only. Both corners are normalized so that dragging in any direction
        /// gives the same range. Example: Col 20, ColSel 18, Row 8, RowSel 6 scans columns 18, 19
        /// and 20, each over rows 6 to 8. A cursor column inside the fixed area gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<MeasurementTrace, List<Event>> GetSelectedEvents()
        {
            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();

            if (this.Col < FIXED_COLS)
            {
                return selectedMeasurementsEvents;
            }

            //// When we drag on cell, this.Col may be greater than this.ColSel. Hence, take Min and Max of this.Col and this.ColSel for properties column.
            int minSelectedCol;
            int maxSelectedCol;
            if (this.Col < this.ColSel)
            {
                minSelectedCol = this.Col;
                maxSelectedCol = this.ColSel;
            }
            else
            {
                minSelectedCol = this.ColSel;
                maxSelectedCol = this.Col;
            }

            //// When we drag on cell, this.Row may be greater than this.RowSel. Hence, take Min and Max of this.Row and this.RowSel for properties column.
            for (int colIndex = minSelectedCol; colIndex <= maxSelectedCol; colIndex++)
            {
                // Hidden columns inside the dragged range add nothing. Events from several columns
                // of one row end up in the same trace list, in column order.
                if (this.Cols[colIndex].Visible)
                {
                    string columnCaption = this.Cols[colIndex].Name + "Event_Object";

                    int minSelectedRow;
                    int maxSelectedRow;

                    if (this.Row < this.RowSel)
                    {
                        minSelectedRow = this.Row;
                        maxSelectedRow = this.RowSel;
                    }
                    else
                    {
                        minSelectedRow = this.RowSel;
                        maxSelectedRow = this.Row;
                    }

                    this.FillEvents(minSelectedRow, maxSelectedRow, columnCaption, selectedMeasurementsEvents);
                }
            }

            return selectedMeasurementsEvents;
        }

        /// <summary>
        /// Builds the dictionary for selections that span several columns. In ColumnRange mode, set
        /// by a header press, rows run from Row to the last row. Otherwise they run between Row and
        /// RowSel. Every bound row with a measurement gets an entry, even when no events are found
        /// in it. In this respect it differs from GetSelectedEvents, which adds a trace only when
        /// it finds an event.
        /// </summary>
        private Dictionary<MeasurementTrace, List<Event>> GetMultipleSelectedEvents()
        {
            int minSelectedRow;
            int maxSelectedRow;

            Dictionary<MeasurementTrace, List<Event>> selectedMeasurementsEvents = new Dictionary<MeasurementTrace, List<Event>>();

            if (this.SelectionMode == SelectionModeEnum.ColumnRange)
            {
                minSelectedRow = this.Row;
                maxSelectedRow = this.Rows.Count - 1;
            }
            else if (this.Row < this.RowSel)
            {
                minSelectedRow = this.Row;
                maxSelectedRow = this.RowSel;
            }
            else
            {
                minSelectedRow = this.RowSel;
                maxSelectedRow = this.Row;
            }

            for (int rowIndex = minSelectedRow; rowIndex <= maxSelectedRow; rowIndex++)
            {
                // Each row in the range is read through a DataRowView cast, so every row from the
                // first selected row to the last is expected to be bound.
                DataRow selectedRow = ((DataRowView)this.Rows[rowIndex].DataSource).Row;
                if (selectedRow["Measurement_Object"] != DBNull.Value)
                {
                    List<Event> selectedEvents = new List<Event>();

                    int minSelectedCol;
                    int maxSelectedCol;

                    // When we drag on cell, this.Col may be greater than this.ColSel. hence the need to take Min and Max of this.Col and this.ColSel
                    if (this.Col < this.ColSel)
                    {
                        minSelectedCol = this.Col;
                        maxSelectedCol = this.ColSel;
                    }
                    else
                    {
                        minSelectedCol = this.ColSel;
                        maxSelectedCol = this.Col;
                    }

                    for (int colIndex = minSelectedCol; colIndex <= maxSelectedCol; colIndex++)
                    {
                        bool isEvent = this.Cols[colIndex].Name.Contains("Event");
                        bool isSection = this.Cols[colIndex].Name.Contains("Section");

                        // Visible columns whose names contain "Event" or "Section" are used, and
                        // columns whose caption contains "Event_Object" are excluded. The name
                        // test and the caption test are separate checks.
                        if (this.Cols[colIndex].Visible && (isEvent || isSection) && !this.Cols[colIndex].Caption.Contains("Event_Object"))
                        {
                            string columnCaption = this.Cols[colIndex].Name + "Event_Object";

                            if (selectedRow[columnCaption] != DBNull.Value)
                            {
                                Event eventObj = (Event)selectedRow[columnCaption];
                                selectedEvents.Add(eventObj);
                            }
                        }
                    }

                    IMeasurement measurement = (IMeasurement)selectedRow["Measurement_Object"];
                    Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedRow[Res.EventTable_DirectionColumn];
                    MeasurementTrace pair = new MeasurementTrace(measurement, direction, selectedRow[Res.WaveLength].ToString());

                    // A trace seen again has this row's events appended with AddRange. A new trace
                    // keeps the list built for this row.
                    if (selectedMeasurementsEvents.ContainsKey(pair))
                    {
                        List<Event> arrEvent = selectedMeasurementsEvents[pair];
                        arrEvent.AddRange(selectedEvents);
                        selectedMeasurementsEvents[pair] = arrEvent;
                    }
                    else
                    {
                        selectedMeasurementsEvents.Add(pair, selectedEvents);
                    }
                }
            }

            return selectedMeasurementsEvents;
        }

        /// <summary>
        /// Finds the event under the cursor and lists the traces that do not yet have it in this
        /// column. On a data row the event comes from the current cell; for a bidirectional event
        /// it is the AB half. The targets are every DataTable row that has a measurement, is
        /// displayed and holds no event in this column. When no measurement was found, or the
        /// column name lacks "Event", the list is empty and physicalEvent stays null.
        /// </summary>
        internal List<MeasurementTrace> GetMeasurementsToAddEvent(out Event physicalEvent)
        {
            physicalEvent = null;
            List<MeasurementTrace> eventsToBeAdded = new List<MeasurementTrace>();
            if (this.Cols[this.Col].Name.Contains("Event"))
            {
                string columnCaption = this.Cols[this.Col].Name + "Event_Object";
                IMeasurement measurementObject = null;
                // Rows 0 to 4 fall through to the header branch below.
                if (this.Row >= 5)
                {
                    DataRow selectedDataRow = ((DataRowView)this.Rows[this.Row].DataSource).Row;
                    // Cells in fixed columns give neither an event nor a measurement, so the
                    // target list stays empty.
                    if (this.Col >= FIXED_COLS)
                    {
                        if (selectedDataRow[columnCaption] != DBNull.Value)
                        {
                            if (selectedDataRow[columnCaption] is BidirectionalPhysicalEvent)
                            {
                                physicalEvent = ((BidirectionalPhysicalEvent)selectedDataRow[columnCaption]).EventAB;
                            }
                            else
                            {
                                physicalEvent = selectedDataRow[columnCaption] as Event;
                            }
                        }

                        if (selectedDataRow["Measurement_Object"] != DBNull.Value)
                        {
                            measurementObject = (IMeasurement)selectedDataRow["Measurement_Object"];
                        }
                    }
                }
                else
                {
                    for (int i = 5; i < this.Rows.Count; i++)
                    {
                        DataRow selectedDataRow = ((DataRowView)this.Rows[this.Row].DataSource).Row;
                        if (selectedDataRow[columnCaption] != DBNull.Value)
                        {
                            physicalEvent = (Event)selectedDataRow[columnCaption];
                        }

                        if (selectedDataRow["Measurement_Object"] != DBNull.Value)
                        {
                            measurementObject = (IMeasurement)selectedDataRow["Measurement_Object"];
                        }
                    }
                }

                // The targets are drawn from all rows of the bound DataTable, not from the grid
                // rows in view.
                if (measurementObject != null)
                {
                    foreach (DataRow selectedDataRow in ((DataTable)this.DataSource).Rows)
                    {
                        if (selectedDataRow[columnCaption] == DBNull.Value
                            && selectedDataRow["Measurement_Object"] != DBNull.Value
                            && (bool)selectedDataRow["isDisplay"])
                        {
                            IMeasurement measurement = (IMeasurement)selectedDataRow["Measurement_Object"];
                            Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedDataRow[Res.EventTable_DirectionColumn];
                            eventsToBeAdded.Add(new MeasurementTrace(measurement, direction, selectedDataRow[Res.WaveLength].ToString()));
                        }
                    }
                }
            }

            return eventsToBeAdded;
        }

        /// <summary>
        /// Marks row 5 as the reference row. It keeps one row from scrolling and gives it the bold
        /// "RefRow" style across every column. ClearReferenceRow undoes both.
        /// </summary>
        private void CreateReferenceRow()
        {
            this.Rows.Frozen = 1;

            CellStyle refRow = this.Styles.Add("RefRow");
            refRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            refRow.BackColor = System.Drawing.Color.FromArgb(255, 204, 204);
            refRow.ForeColor = System.Drawing.Color.Red;
            CellRange range = this.GetCellRange(5, 0, 5, this.Cols.Count - 1);
            range.Style = refRow;
        }

        /// <summary>
        /// BDR version of CreateReferenceRow. It keeps three rows from scrolling and styles rows 5
        /// to 7, which show the reference's BDR rows when bidirectional details are shown.
        /// </summary>
        private void CreateBdrReferenceRow()
        {
            this.Rows.Frozen = 3;
            CellStyle refRow = this.Styles.Add("RefRow");
            refRow.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            refRow.BackColor = Color.FromArgb(255, 204, 204);
            refRow.ForeColor = Color.Red;
            CellRange range = this.GetCellRange(5, 0, 7, this.Cols.Count - 1);
            range.Style = refRow;
        }

        /// <summary>
        /// Unfreezes rows and returns row 5 to the Normal style. The column check is needed because
        /// the range ends at Cols.Count - 1, which would be -1 on a grid with no columns.
        /// </summary>
        private void ClearReferenceRow()
        {
            this.Rows.Frozen = 0;

            if (this.Cols.Count > 0)
            {
                CellRange range = this.GetCellRange(5, 0, 5, this.Cols.Count - 1);
                range.Style = this.Styles.Normal;
            }
        }

        /// <summary>
        /// Same as ClearReferenceRow for the three BDR reference rows 5 to 7.
        /// </summary>
        private void ClearBdrReferenceRow()
        {
            this.Rows.Frozen = 0;
            if (this.Cols.Count > 0)
            {
                CellRange range = this.GetCellRange(5, 0, 7, this.Cols.Count - 1);
                range.Style = this.Styles.Normal;
            }
        }

        /// <summary>
        /// Blocks editing when a single BDR average row is selected, and when either end of the
        /// column selection lies in the fixed columns. Every other case is left to the base class.
        /// Because &amp;&amp; binds tighter than ||, the two BDR checks form one term and each
        /// column check is a term of its own.
        /// </summary>
        protected override EditableFeatureType GetEditableType()
        {
            if (this.CheckIsBidirectionalMeasurement()
                && this.CheckIsBidirectionalAverageRow()
                || this.Col < FIXED_COLS || this.ColSel < FIXED_COLS)
            {
                return EditableFeatureType.None;
            }

            return base.GetEditableType();
        }

        /// <summary>
        /// Rebuilds the shared context menu and the ribbon button states for the cell under the
        /// mouse. There are four cases: a data cell in the event area, the header over fixed
        /// columns or a point outside the cells, a data cell in the fixed columns, and the header
        /// over event or section columns. With statistics shown, a press on the last three rows
        /// returns with the menu left empty. FiberView always disables the modify-marker button at
        /// the end, unless a branch returned early.
        /// </summary>
        private void SetContextMenuItems(int mouseRow, int mouseCol)
        {
            // The grid's ContextMenuStrip is the EventGriContextmenu assigned in the constructor,
            // so clearing it here and adding to EventGridMenuItems.EventGriContextmenu below fill
            // the same strip.
            this.ContextMenuStrip.Items.Clear();
            C1FlexGrid eventGird = this;
            bool isBdrMeasurement = this.CheckIsBidirectionalMeasurement();
            if (ServiceRepository.GetService<ColumnsVisible>().EventSectionStatistics && this.Row >= this.Rows.Count - 3)
            {
                return;
            }

            bool bIsSupportBatchProcessing = OtdrUtilities.IsSupportBatchProcessing(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, ServiceRepository.MeasurementWindowServices.SelectedType);

            // marker
            PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = true;
            PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = true;
            PlugServices.OtdrRibbon.ribBarMarker.Enabled = true;

            // The marker buttons are first enabled and then disabled when DisplayMarker returns
            // false, so every call leaves them in a known state.
            if (!OtdrFileProcessing.DisplayMarker())
            {
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                PlugServices.OtdrRibbon.ribBarMarker.Enabled = false;
            }

            if (this.Cols.Count > eventGird.Col)
            {
                // Either the mouse column or ColSel must lie in the event area. A drag that ends
                // inside it therefore counts even if the mouse is over a fixed column.
                if (mouseRow >= 5 && mouseRow < eventGird.Rows.Count
                    && (mouseCol >= FIXED_COLS || this.ColSel >= FIXED_COLS))
                {
                    bool anyEventSelected = false;
                    Dictionary<MeasurementTrace, List<Event>> dctSelectedEvent = this.eventManagement.SelectedEvents;
                    if (dctSelectedEvent != null && dctSelectedEvent.Count > 0)
                    {
                        if (this.eventManagement.SelectedEvents.Values.Any(@var => @var.Count > 0))
                        {
                            anyEventSelected = true;
                        }
                    }

                    // With no selected events, the editing ribbon buttons are disabled and the
                    // method returns with the menu still empty.
                    if (!anyEventSelected)
                    {
                        // Ribbon Button
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = false;
                        ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);

                        return;
                    }

                    // for contextMenus
                    OtdrFileProcessing.AllowAddToOtherMeasurements = this.AllowAddToMeasurement();

                    // for Ribbon Buttons
                    this.PerformIfAllowAddToMeasurement();

                    bool isBidirectionalAverageRow = this.CheckIsBidirectionalAverageRow();
                    // The item set is chosen from the current cursor column, Col, rather than from
                    // the column under the mouse.
                    string colName = this.Cols[eventGird.Col].Name;
                    bool isEvent = colName.Contains("Event");
                    bool isSection = colName.Contains("Section");

                    // Event is selected.
                    if (eventGird.Selection.LeftCol == eventGird.Selection.RightCol)
                    {
                        // Adding Event context menu items
                        if (isEvent)
                        {
                            EventGridMenuItems.MenuProperties.Enabled = bIsSupportBatchProcessing;
                            PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = bIsSupportBatchProcessing;
                            
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuDelete);
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator);
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanStart);
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanEnd);

                            // Add-to-other-measurements and smart template are added only when
                            // restricted functions are not hidden. The span and delete items are
                            // always added.
                            if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
                            {
                                EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuAddToOtherMeasurement);
                                EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSmartTemplate);
                            }

                            if (isBdrMeasurement)
                            {
                                // A BDR average row, one whose direction is None, cannot be
                                // deleted, used as a span boundary, moved by marker or have its
                                // type changed. All those items and buttons are disabled. Other
                                // BDR rows and OTDR rows get them enabled.
                                if (isBidirectionalAverageRow)
                                {
                                    EventGridMenuItems.MenuSetAsSpanStart.Enabled = false;
                                    EventGridMenuItems.MenuSetAsSpanEnd.Enabled = false;
                                    EventGridMenuItems.MenuDelete.Enabled = false;

                                    // Ribbon_Buttons
                                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithMarkerA.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRAddEventWithAllMarker.Enabled = false;
                                    PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = false;

                                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                                }
                                else
                                {
                                    EventGridMenuItems.MenuSetAsSpanStart.Enabled = true;
                                    EventGridMenuItems.MenuSetAsSpanEnd.Enabled = true;
                                    EventGridMenuItems.MenuDelete.Enabled = true;

                                    // Ribbon_Buttons
                                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                                    PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = true;
                                    PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = true;

                                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                                }
                            }
                            else
                            {
                                EventGridMenuItems.MenuSetAsSpanStart.Enabled = true;
                                EventGridMenuItems.MenuSetAsSpanEnd.Enabled = true;
                                EventGridMenuItems.MenuDelete.Enabled = true;

                                // Ribbon_Buttons
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                                PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                                PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = true;

                                ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                            }

                            EventGridMenuItems.MenuProperties.Enabled = true;
                            PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;

                            // These two buttons and menu items follow the
                            // AllowAddToOtherMeasurements value computed above and the
                            // AllowSmartTemplate flag.
                            PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = OtdrFileProcessing.AllowAddToOtherMeasurements;
                            PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

                            EventGridMenuItems.MenuAddToOtherMeasurement.Enabled = OtdrFileProcessing.AllowAddToOtherMeasurements;
                            EventGridMenuItems.MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);
                        }

                        // Adding Section context menu items
                        if (isSection)
                        {
                            // A section column offers only Properties and disables every
                            // event-editing ribbon button.
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);
                            EventGridMenuItems.MenuProperties.Enabled = true;
                            PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;

                            // Ribbon_Buttons
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = false;
                            ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                        }
                    }
                    else if (ServiceRepository.GetService<ColumnsVisible>().ShowSection && ServiceRepository.GetService<ColumnsVisible>().ShowEvent
                        || ServiceRepository.GetService<ColumnsVisible>().ShowSection && !ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
                    {
                        // The condition reduces to ShowSection being on. Any multi-column
                        // selection while sections are shown therefore gets Properties only.
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);
                        EventGridMenuItems.MenuProperties.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
                    }
                    else if (ServiceRepository.GetService<ColumnsVisible>().ShowEvent && !ServiceRepository.GetService<ColumnsVisible>().ShowSection)
                    {
                        // With only events shown, a multi-column selection may be deleted or
                        // opened in Properties. The span and add-to-other items are added to the
                        // menu but disabled.
                        EventGridMenuItems.MenuDelete.Enabled = true;
                        EventGridMenuItems.MenuSetAsSpanStart.Enabled = false;
                        EventGridMenuItems.MenuSetAsSpanEnd.Enabled = false;
                        EventGridMenuItems.MenuProperties.Enabled = true;
                        EventGridMenuItems.MenuAddToOtherMeasurement.Enabled = false;

                        // Ribbon_Buttons
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                        ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                        PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRAddToOtherMeasurment.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;

                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuDelete);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanStart);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanEnd);

                        if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
                        {
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuAddToOtherMeasurement);
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSmartTemplate);
                        }

                        EventGridMenuItems.MenuDelete.Enabled = true;
                        EventGridMenuItems.MenuProperties.Enabled = true;
                        EventGridMenuItems.MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

                        // Ribbon_Buttons
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                        ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                        PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);
                    }
                }
                else if (mouseRow < 5 && mouseCol < FIXED_COLS
                    || mouseRow == -1 || mouseCol == -1)
                {
                    // Over the fixed header, or outside the cells where MouseRow or MouseCol is
                    // -1, the menu holds the column visibility toggles. MenuEvent and MenuSection
                    // are inserted at the top, and the other toggles are appended.
                    EventGridMenuItems.EventGriContextmenu.Items.Insert(0, EventGridMenuItems.MenuSection);
                    EventGridMenuItems.EventGriContextmenu.Items.Insert(0, EventGridMenuItems.MenuEvent);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuEventSectionStatistics);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuFiberStatistics);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuBiDirDetails);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuViewFailEvents);
                    // The relative-to-reference toggle appears in trial mode only when restricted
                    // fields were not hidden at construction, and always in Full mode.
                    if (!this.isRestrictedFieldApplied && ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial)
                    {
                        // adding separator to avoid applicaiton exception.
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator3);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(
                            EventGridMenuItems.MenuValueRelativeToReference);
                    }
                    else if(ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.RunningMode.Full)
                    {
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator3);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(
                            EventGridMenuItems.MenuValueRelativeToReference);
                    }

                    EventGridMenuItems.EventGriContextmenu.Items.Add(new ToolStripSeparator());
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuFiberId);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuPassFailStatus);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuWavelength);
                    EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuDirection);

                    // Ribbon_Buttons
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                    PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                }
                else if (mouseRow >= 5 && mouseCol < FIXED_COLS
                         && this.RowSel >= 5
                         && this.ColSel < FIXED_COLS)
                {
                    // A data row in the fixed columns offers the reference toggle. Its text reads
                    // Clear when the row is marked "(Ref)" with a single-row selection, or when
                    // the row's test file equals RefrenceFile. Otherwise it reads Set as
                    // reference. menu_Click branches on this text.
                    IMeasurement measurement = null;
                    DataRow clickedDataRow = ((DataRowView)eventGird.Rows[mouseRow].DataSource).Row;
                    if (clickedDataRow["Measurement_Object"] != DBNull.Value)
                    {
                        measurement = (IMeasurement)clickedDataRow["Measurement_Object"];
                    }

                    // The "(Ref)" test reads the Identifiers column text of the clicked row.
                    if (clickedDataRow[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].ToString().Contains("(Ref)")
                        && this.Row == this.RowSel)
                    {
                        if (clickedDataRow["Measurement_Object"] != DBNull.Value)
                        {
                            EventGridMenuItems.MenuSetAsReference.Text = Res.ClearReferenceFile;
                        }
                    }
                    else if (measurement != null && measurement.TestFile.Equals(ServiceRepository.FilesWindowServices.RefrenceFile))
                    {
                        EventGridMenuItems.MenuSetAsReference.Text = Res.ClearReferenceFile;
                    }
                    else
                    {
                        EventGridMenuItems.MenuSetAsReference.Text = Res.Menu_Text_SetAsRefrence;
                    }

                    // The reference item is added only when restricted functions are not hidden,
                    // but its text is set in either case.
                    if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
                    {
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsReference);
                    }

                    // Ribbon_Buttons
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                    PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                    ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                }
                else if (mouseRow < 5 && mouseCol >= FIXED_COLS
                         && eventGird.Cols.Count > eventGird.Col
                         && this.Col >= 0)
                {
                    // On the header over event or section columns, the View submenu is emptied and
                    // refilled with the toggles that match the column kind.
                    EventGridMenuItems.MenuView.DropDownItems.Clear();
                    bool isEvent = eventGird.Cols[eventGird.Col].Name.Contains("Event");
                    bool isSection = eventGird.Cols[eventGird.Col].Name.Contains("Section");

                    // Adding Event context menu items
                    if (isEvent)
                    {
                        // Span start and span end need a single column, so a header drag across
                        // several columns disables them.
                        if (this.Col == this.ColSel)
                        {
                            EventGridMenuItems.MenuSetAsSpanStart.Enabled = true;
                            EventGridMenuItems.MenuSetAsSpanEnd.Enabled = true;

                            // Ribbon_Buttons
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = true;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = true;
                        }
                        else
                        {
                            EventGridMenuItems.MenuSetAsSpanStart.Enabled = false;
                            EventGridMenuItems.MenuSetAsSpanEnd.Enabled = false;

                            // Ribbon_Buttons
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                            PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                        }

                        EventGridMenuItems.MenuDelete.Enabled = true;
                        EventGridMenuItems.MenuSmartTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;
                        EventGridMenuItems.MenuProperties.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = true;

                        // Ribbon_Button
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = true;
                        ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Delete, PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled);
                        PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = true;
                        PlugServices.OtdrRibbon.ribBtnOTDRAutoTemplate.Enabled = OtdrFileProcessing.AllowSmartTemplate;

                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuDelete);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuView);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator1);

                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuEvent);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuQuickEventChange);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.ToolStripSeparator2);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuEventLoss);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuReflectance);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuMergeDetails);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuMacroBend);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuEventPosition);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuSpansStartEnd);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuBToAPosition);
                        EventGridMenuItems.MenuView.DropDownItems.Add(new ToolStripSeparator());
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.DisplayEventTypeAsText);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.DisplayEventTypeAsImage);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanStart);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSetAsSpanEnd);

                        if (!ServiceRepository.ApplicationSetting.HideRestrictedFunctionalities)
                        {
                            EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuSmartTemplate);
                        }

                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);
                    }

                    // Adding Section context menu items
                    if (isSection)
                    {
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuView);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.ToolStripSeparator1);

                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuSection);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.ToolStripSeparator2);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuSectionLoss);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuAttenuation);
                        EventGridMenuItems.MenuView.DropDownItems.Add(EventGridMenuItems.MenuSectionLength);
                        EventGridMenuItems.EventGriContextmenu.Items.Add(EventGridMenuItems.MenuProperties);

                        // Ribbon_Buttons
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRDeleteEvent.Enabled = false;
                        PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = false;
                    }
                }
            }
            
            // Applied last, so FiberView overrides any branch that enabled the modify-marker
            // button.
            if (OtdrFileProcessing.OtdrPlugSettings.FiberView)
            {
                PlugServices.OtdrRibbon.ribBtnOTDRModifyEventMarker.Enabled = false;
            }
        }

        /// <summary>
        /// True when any row from Row to RowSel is bound to a measurement whose MeasurementType is
        /// "BDR". If Row is greater than RowSel the loop does not run and the result is false. Row
        /// -1, meaning no cursor row, makes every check fail.
        /// </summary>
        private bool CheckIsBidirectionalMeasurement()
        {
            bool isBdrMeasurement = false;
            for (int row = this.Row; row <= this.RowSel; row++)
            {
                if (this.Row != -1 && ((DataRowView)this.Rows[row].DataSource)["Measurement_Object"] != DBNull.Value && ((IMeasurement)((DataRowView)this.Rows[row].DataSource)["Measurement_Object"]).MeasurementType == "BDR")
                {
                    isBdrMeasurement = true;
                    break;
                }
            }

            return isBdrMeasurement;
        }

        /// <summary>
        /// True only for a selection of one row whose direction column holds
        /// MeasurementDirection.None. GetEditableType and the context menu treat such a row as the
        /// BDR average row.
        /// </summary>
        private bool CheckIsBidirectionalAverageRow()
        {
            bool isAverageRow = false;
            if (this.Row == this.RowSel && ((DataRowView)this.Rows[this.Row].DataSource)[Res.EventTable_DirectionColumn] != DBNull.Value && (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)((DataRowView)this.Rows[this.Row].DataSource)[Res.EventTable_DirectionColumn] == Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.None)
            {
                isAverageRow = true;
            }

            return isAverageRow;
        }

        /// <summary>
        /// Selects Event column from first row to last row with column index specified
        /// </summary>
        /// <param name="colIndex">Column index to select</param>
        public void SelectColumn(int colIndex)
        {
            // Rows 0 to 4 are left out of the range, and every row from 5 down, including trailing
            // statistics rows, is selected.
            CellRange range = new CellRange();
            range.c1 = range.c2 = colIndex;
            range.r1 = 5;
            range.r2 = this.Rows.Count - 1;
            this.Select(range);
        }

        /// <summary>
        /// Selects cell at Specified Row and Column
        /// </summary>
        /// <param name="rowIndex">Row index of cell</param>
        /// <param name="colIndex">Column index of cell</param>
        public void SelectCell(int rowIndex, int colIndex)
        {
            this.Select(rowIndex, colIndex);
        }

        /// <summary>
        /// Completes header presses and forces selection processing. base.OnMouseUp runs first. A
        /// left release after a header press stretches the selected columns over rows 5 to the last
        /// row and switches back to CellRange mode. Any other left release calls OnSelChange
        /// directly. The header flag is cleared after every release, whichever button was used.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Turned back on here because OnKeyDown, EventProperties and other paths clear
            // IsOnSelChange, and a mouse release should always be processed.
            this.IsOnSelChange = true;
            if (e.Button == MouseButtons.Left)
            {
                if (this.isMouseDownInHeader)
                {
                    CellRange range = this.Selection;
                    range.r1 = 5;
                    range.r2 = this.Rows.Count - 1;
                    // The mode goes back to CellRange before Select, so the stretched range is
                    // processed like a normal cell range.
                    this.SelectionMode = SelectionModeEnum.CellRange;
                    this.Select(range);
                }
                else
                {
                    this.OnSelChange(EventArgs.Empty);

                    // Explicitly invoke selection changed event, to make sure that event is fired, if the
                    // same event is selected again.
                    this.Focus();
                }
            }

            this.isMouseDownInHeader = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The header flag is set before base.OnMouseDown, so selection changes raised inside
            // the base call already see it when SetSelectedEvent reads it.
            this.isMouseDownInHeader = this.MouseRow >= 0 && this.MouseRow < 5;

            base.OnMouseDown(e);

            // if mouse clicked on header then the selectionmode should be column selection
            if (this.isMouseDownInHeader)
            {
                // if clicked on dummy column
                if (this.Selection.c1 == -1)
                {
                    // apply the range to select the whole column
                    CellRange range = new CellRange();
                    range.r2 = range.r1 = 5;
                    range.c2 = range.c1 = this.MouseCol;
                    this.Select(range);
                }

                // A header press switches the grid to ColumnRange mode, and
                // GetMultipleSelectedEvents then reads rows from Row to the end.
                this.SelectionMode = SelectionModeEnum.ColumnRange;
            }
            else
            {
                this.SelectionMode = SelectionModeEnum.CellRange;
            }

            CellRange currentSelection = this.Selection;

            // If right click is performed reset selection.
            if (e.Button == MouseButtons.Right)
            {
                // Right clicks keep a selection the cursor is inside of. A click outside it
                // selects the single cell under the mouse, and a header click widens the selection
                // to full columns. Example: a header right click with c1 = c2 selects rows 5 to
                // the last row of the clicked column.
                bool isCellInSelection = this.MouseRow >= currentSelection.r1 &&
                          this.MouseRow <= currentSelection.r2 &&
                          this.MouseCol >= currentSelection.c1
                          && this.MouseCol <= currentSelection.c2;

                // Highlight the whole column if header colum is clicked
                if (this.isMouseDownInHeader)
                {
                    currentSelection = currentSelection.c1 == currentSelection.c2
                        ? this.GetCellRange(5, this.MouseCol, this.Rows.Count - 1, this.MouseCol)
                        : this.GetCellRange(
                            5, currentSelection.c1, this.Rows.Count - 1, currentSelection.c2);
                    this.Select(currentSelection);
                }
                else if (!isCellInSelection)
                {
                    this.Select(this.MouseRow, this.MouseCol);
                }
                else
                {
                    this.Select(currentSelection);
                }
            }

            // The menu is rebuilt on every press with either button, so it already fits the latest
            // selection when a right click opens it.
            this.SetContextMenuItems(this.MouseRow, this.MouseCol);
        }

        /// <summary>
        /// Shows the event properties when the Enter key is pressed.
        /// </summary>
        /// <param name="e">
        /// This contains data of the key which is pressed.
        /// </param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // IsOnSelChange is false while the key is handled, so selection moves from the base
            // key handling are not processed here. OnKeyUp processes navigation keys once they are
            // released. Enter opens event properties, and in a trial session with several
            // measurements it shows the activation dialog instead.
            this.IsOnSelChange = false;
            bool keyPressed = e.KeyCode == Keys.Return;
            if (e.KeyCode == Keys.Home)
            {
                e.Handled = true; // To solve if HomeKey pressed is now moving cursor to new selection
            }

            if (keyPressed)
            {
                if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                    && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
                {
                    ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                }
                else
                {
                    this.IsOnSelChange = true;
                    // Properties are offered only when at least one data row exists and all fixed
                    // columns are present.
                    if (this.Rows.Count > 5
                        && this.Cols.Count >= FIXED_COLS)
                    {
                        this.ShowEventPropertiesForm();
                    }
                    this.IsOnSelChange = false;
                }
            }
            base.OnKeyDown(e);
            // Turned back on after the base handler, so the OnSelChange call that OnKeyUp makes
            // for navigation keys is processed.
            this.IsOnSelChange = true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Home moves to the first event column, index 17, of the current row rather than to
            // column 0, as long as there is a data row, an event column, and a selection below row
            // 0.
            if (e.KeyData == Keys.Home)
            {
                //// move to 1 column beyond the fixed columns only, for the current selected row.
                //// changing this will only affect the arrow movement.
                CellRange currentSelection = this.Selection;
                if (this.Rows.Count > 5 
                    && this.Cols.Count > FIXED_COLS
                    && currentSelection.r1 > 0)
                {
                    this.Select(currentSelection.r1, FIXED_COLS);
                }
            }
            base.OnKeyUp(e);

            // Navigation keys call OnSelChange directly after the key is released. Home is not
            // listed here, because the branch above already selected a cell.
            switch (e.KeyData)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    this.OnSelChange(EventArgs.Empty);

                    // Explicitly invoke selection changed event, to make sure that event is fired, if the
                    // same event is selected again.
                    this.Focus();
                    break;
            }
        }

        /// <summary>
        /// A double click on an event-area data cell opens properties when the model holds a
        /// non-empty selection, after the trial and statistics-row checks. Header and fixed-column
        /// double clicks do nothing.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            int mouseRow = this.MouseRow;
            int mouseCol = this.MouseCol;
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.Trial
                && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
                return;
            }

            // With statistics shown, a current Row in the last three rows ends the handler.
            if (ServiceRepository.GetService<ColumnsVisible>().EventSectionStatistics && this.Row >= this.Rows.Count - 3)
            {
                return;
            }

            if (mouseRow >= 5 && mouseCol >= FIXED_COLS)
            {
                Dictionary<MeasurementTrace, List<Event>> dctSelectedEvent = this.eventManagement.SelectedEvents;

                // check if any event is selected or not
                if (dctSelectedEvent != null && dctSelectedEvent.Count > 0)
                {
                    bool anyEventSelected = false;
                    if (this.eventManagement.SelectedEvents.Values.Any(@var => @var.Count > 0))
                    {
                        anyEventSelected = true;
                    }

                    if (anyEventSelected)
                    {
                        this.ShowEventPropertiesForm();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a user selection into the model. It runs only when the "Otdr EventTabPage" page
        /// is an EventTabPage, IsOnSelChange is true and isSelectedByUser is true. Otherwise
        /// base.OnSelChange is not called and the selection event is not raised. Both model
        /// handlers are detached while SetSelectedEvent runs, so the model's echo does not move the
        /// grid, and IsOnSelChange is cleared against re-entry. Header rows only raise the base
        /// event.
        /// </summary>
        protected override void OnSelChange(EventArgs e)
        {
            if (ServiceRepository.ResultWindowServices.GetTabPage
                    ("Otdr EventTabPage") is EventTabPage && this.IsOnSelChange && this.isSelectedByUser)
            {
                this.eventManagement.SelectedEventChanged -= new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
                this.eventManagement.MainMeasurementChanged -= this.measurementManagementModel_MainMeasurementChanged;
                this.IsOnSelChange = false;
                if (this.Row >= 5)
                {
                    // Need to evaluate Allow Add To Other Measurements
                    // so that if option is disabled then it will remain disabled.
                    OtdrFileProcessing.AllowAddToOtherMeasurements = this.AllowAddToMeasurement();

                    // The mouse position is read before SetSelectedEvent, so the menu is built for
                    // the cell where the press happened.
                    int mouseRow = this.MouseRow;
                    int mouseCol = this.MouseCol;
                    this.SetSelectedEvent();
                    this.SetContextMenuItems(mouseRow, mouseCol);
                    this.eventManagement.SetToolbarItemsState();
                }

                this.IsOnSelChange = true;
                this.eventManagement.SelectedEventChanged += new SelectedEventChangedEventHandler(this.eventManagement_SelectedEventChanged);
                this.eventManagement.MainMeasurementChanged += this.measurementManagementModel_MainMeasurementChanged;
                base.OnSelChange(e);
            }
        }

        /// <summary>
        /// Lists, for the ColSel column, one entry per displayed data row that has a measurement.
        /// Rows without an event add null to their trace's list, so list lengths count rows rather
        /// than events. The method returns an empty dictionary when the cursor column Col is in the
        /// fixed area or ColSel is hidden.
        /// </summary>
        public Dictionary<MeasurementTrace, List<Event>> GetMatchedEvents()
        {
            Dictionary<MeasurementTrace, List<Event>> selectedEventList = new Dictionary<MeasurementTrace, List<Event>>();

            if (this.Col >= FIXED_COLS)
            {
                int selectedCol = this.ColSel;

                if (this.Cols[selectedCol].Visible)
                {
                    string eventColumn = this.Cols[selectedCol].Name + "Event_Object";

                    for (int row = 5; row <= this.Rows.Count - 1; row++)
                    {
                        if (this.Row > 0 && this.Rows[row].DataSource != null)
                        {
                            DataRow selectedRow = ((DataRowView)this.Rows[row].DataSource).Row;
                            // bool.Parse on isDisplay expects every checked row to hold "True" or
                            // "False" text in that column.
                            if (selectedRow["Measurement_Object"] != DBNull.Value && this.Cols.Contains(eventColumn)
                                && bool.Parse(selectedRow["isDisplay"].ToString()))
                            {
                                IMeasurement measurement = (IMeasurement)selectedRow["Measurement_Object"];
                                Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction =
                                    (Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection)selectedRow[Res.EventTable_DirectionColumn];

                                MeasurementTrace pair = new MeasurementTrace(measurement, direction, selectedRow[Res.WaveLength].ToString());

                                Event eventObj = null;
                                if (selectedRow[eventColumn] != DBNull.Value)
                                {
                                    eventObj = (Event)selectedRow[eventColumn];
                                }

                                if (selectedEventList.ContainsKey(pair))
                                {
                                    List<Event> arrEvent = selectedEventList[pair];
                                    arrEvent.Add(eventObj);
                                    selectedEventList[pair] = arrEvent;
                                }
                                else
                                {
                                    List<Event> arrEvent = new List<Event>
                                                               {
                                                                   eventObj
                                                               };
                                    selectedEventList.Add(pair, arrEvent);
                                }
                            }
                        }
                    }
                }
            }

            return selectedEventList;
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }

        /// <summary>
        /// Deletes the selected events when the selection allows it. Col must not be -1. Either the
        /// selection covers one column or events are shown. The column must be an Event column or
        /// editable as an Event. A lone Section column while sections are shown is refused. Batch
        /// processing must be supported for the selected measurements, and GetEditableType must not
        /// return None.
        /// </summary>
        public void Delete()
        {
            if (this.Col != -1)
            {
                bool bIsSupportBatchProcessing = OtdrUtilities.IsSupportBatchProcessing(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, ServiceRepository.MeasurementWindowServices.SelectedType);
                bool bSelection = false;
                // The editable type is stored in the field before the checks below read it.
                this.editableType = this.GetEditableType();

                if (this.Col == this.ColSel || ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
                {
                    if (this.Cols[this.Col].Name.Contains("Event") ||
                        this.GetEditableType() == Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType.Event)
                    {
                        CellRange selectedCells = this.Selection;
                        // A single-column selection on a section column, while sections are shown,
                        // blocks deletion even when the other checks pass.
                        if (selectedCells.c1 == selectedCells.c2 && ServiceRepository.GetService<ColumnsVisible>().ShowSection &&
                            this.Cols[selectedCells.c1].Name.Contains("Section"))
                        {
                            bSelection = true;
                        }

                        if (!bSelection && bIsSupportBatchProcessing && this.editableType != Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType.None)
                        {
                            this.eventManagement.DeleteFromMeasurements(true, false);
                            this.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports what kind of item may be edited. GetEditableType is asked only when events are
        /// shown and the selection type is AllEvents or PhysicalEvent, or when the type is
        /// AllEvents and sections are hidden. Anything else reports None. Example: events hidden,
        /// sections shown and AllEvents reports None.
        /// </summary>
        public Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType EditableType
        {
            get
            {
                Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType editableType = Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType.None;

                bool isColumnEvent = ServiceRepository.GetService<ColumnsVisible>().ShowEvent;

                if (isColumnEvent)
                {
                    SelectedEventType selectedEventType = this.eventManagement.SelectedEventType;

                    isColumnEvent = selectedEventType == SelectedEventType.AllEvents || selectedEventType == SelectedEventType.PhysicalEvent;
                }

                if (isColumnEvent)
                {
                    editableType = this.GetEditableType();
                }
                else if (this.eventManagement.SelectedEventType == SelectedEventType.AllEvents && !ServiceRepository.GetService<ColumnsVisible>().ShowSection)
                {
                    editableType = this.GetEditableType();
                }

                return editableType;
            }
        }

        public void Paste()
        {
        }

        /// <summary>
        /// The explicit interface member reads and writes the base grid's DataSource directly.
        /// </summary>
        object IEventGrid.DataSource
        {
            get
            {
                return base.DataSource;
            }

            set
            {
                base.DataSource = value;
            }
        }
     }
}
