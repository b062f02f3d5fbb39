/*
 * Displays OTDR event tables in an owner-drawn C1FlexGrid. SetDataSource binds an EventTable built
 * from the measurements, and RefreshData fills the five fixed header rows, sizes columns and sets
 * row and column visibility from the Show flags and plugin settings. Each event or section cell
 * holds '|'-separated values, and its DataColumn caption holds '@'-separated parts listing
 * sub-column titles and widths. OnOwnerDrawCell splits both to paint the values, colored by
 * threshold verdicts. Click and arrow-key handlers walk the same widths back to select the row a
 * value came from, and mouse moves raise tooltips and the event-type selector.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Resources = Ralsanex.FastReporter.OtdrPlug.Properties.Resources;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    /// <summary>
    /// Base class for the event grids.
    /// </summary>
    class EventGridBase : ExtendedGrid
    {
        /// <summary>
        /// Copied from the bound EventTable in SetDataSource. Relative-to-reference display in
        /// DisplayValue and the span scan in FillEventColumnHeader both depend on it, so it must
        /// match the table currently bound.
        /// </summary>
        private bool hasReference;
        /// <summary>
        /// lastRow and lastCol remember the cell last handled by ShowComment, so the tooltip is
        /// rebuilt only when the mouse enters a different cell. Both are reset to -1 when the mouse
        /// leaves the data area.
        /// </summary>
        private int lastRow;
        private int lastCol;
        /// <summary>
        /// Number of header rows: 0 is the event title, 1 the type icons, 2 the position, 3 the
        /// sub-column titles and 4 the units. Grid row r at or past this index shows table row r -
        /// 5, so every DataTable lookup subtracts this constant.
        /// </summary>
        protected const int FIXED_ROWS = 5;
        /// <summary>
        /// Grid row used as the reference row instead of FIXED_ROWS when the reference measurement
        /// has the type "BDR". Relative values and wavelength matching then read row 7 rather than
        /// row 5.
        /// </summary>
        private const int BDR_FIXED_ROWS = 7;
        /// <summary>
        /// Maximum characters per line when GetComments wraps a comment for a tooltip. Tooltips
        /// that include macrobend text are also placed this many pixels left of the cell's right
        /// edge.
        /// </summary>
        private const int MAX_COMMENT_WIDTH = 50;
        /// <summary>
        /// Count of leading columns frozen by FillFixedColumnHeaders. RefreshData does nothing when
        /// the grid has fewer columns, FillStatisticsHeader starts its scan here, and ShowComment
        /// reads event or section data only from columns at or past this index.
        /// </summary>
        private const int FIXED_COLS = 17;
        /// <summary>
        /// Supplies the distance, loss, reflectance and attenuation precisions and the event
        /// matching method, which are read while building headers and while rounding values before
        /// threshold checks.
        /// </summary>
        private readonly OtdrProperties otdrProperties;
        /// <summary>
        /// Created on first use in ShowComment and reused for every later tooltip of this grid.
        /// </summary>
        private ToolTip eventToolTip;
        /// <summary>
        /// Pixel width of the event type sub-column when types are drawn as images rather than
        /// text. Drawing, width calculation and both hit tests use the same value, which keeps them
        /// aligned.
        /// </summary>
        protected const int TYPE_IMAGE_WIDTH = 50;

        /// <summary>
        /// These three event type names send GetPassFailStatusForEvent to the connector loss and
        /// reflectance thresholds. Any other type except splitter and coupler is judged against the
        /// splice loss thresholds.
        /// </summary>
        private readonly string launchLevel = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.LaunchLevelReflective);
        private readonly string echo = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.Echo);
        private readonly string reflective = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.ReflectiveFault);
        /// <summary>
        /// Number of rows at the end of the table that hold statistics when
        /// ShowEventSectionStatistics is set. Those rows are drawn as plain text and are left out
        /// of comment markers, selection and verdict coloring.
        /// </summary>
        private const int STATISTIC_ROWS = 3;
        private readonly Cursor editCursor = new Cursor(Resources.EditCursor.GetHicon());
        /// <summary>
        /// Raised from OnMouseMove when ShowQuickEventChange is set and the cursor is over an event
        /// type. The arguments are x, y, grid column, width, the cell's back color and whether the
        /// cursor is on header row 1.
        /// </summary>
        public Action<int, int, int, int, Color, bool> ShowEventTypeSelector;

        /// <summary>
        /// Constructor which initializes all generic data members for Event Grid
        /// </summary>
        internal EventGridBase()
        {
            // Only the property source is set here. The grid stays empty until SetDataSource binds
            // a table.
            otdrProperties = OtdrProperties.CreateInstance();
        }
        #region Display Properties

        /// <summary>
        /// These switches are read by RefreshData and by every owner-draw pass. Setting one has no
        /// immediate effect, because these are plain auto-properties; it takes effect on the next
        /// refresh or repaint.
        /// </summary>
        internal bool ShowSection { get; set; }
        internal bool ShowEvent { get; set; }
        internal bool ShowQuickEventChange { get; set; }
        internal bool ShowEventLoss { get; set; }
        internal bool ShowReflectance { get; set; }
        internal bool ShowMergeDetails { get; set; }
        internal bool ShowMacrobend { get; set; }
        internal bool ShowSpanImages { get; set; }
        internal bool ShowEventPosition { get; set; }
        internal bool ShowBToAPosition { get; set; }
        internal bool ShowSectionLoss { get; set; }
        internal bool ShowAttenuation { get; set; }
        internal bool ShowSectionLength { get; set; }
        internal bool ShowEventSectionStatistics { get; set; }
        internal bool ShowFiberStatistics { get; set; }
        internal bool ShowBiDirectionalDetails { get; set; }
        /// <summary>
        /// This switch only has an effect when the bound table reports a reference (hasReference).
        /// Values in rows after the reference row are then shown as differences from it.
        /// </summary>
        internal bool ShowValueRelativeToReference { get; set; }
        #endregion

        /// <summary>
        /// Replaced in SetDataSource by a copy of the list passed in, so later changes to the
        /// caller's list do not reach the grid.
        /// </summary>
        public List<IMeasurement> ListOfMeasurements { get; private set; } = new List<IMeasurement>();

        /// <summary>
        /// Cleared at the start of SetDataSource and set again at its end, so it is false only
        /// while the grid is being rebound.
        /// </summary>
        public bool IsOnSelChange { get; set; }

        #region Prepare & Format Grid

        /// <summary>
        /// Rebinds the grid to a new EventTable. Drawing stays in Normal mode while the columns are
        /// generated and switches to OwnerDraw only once the table is bound. After that,
        /// OnOwnerDrawCell paints event, section, direction and statistics cells. Call RefreshData
        /// afterwards to fill the headers and apply visibility.
        /// </summary>
        protected void SetDataSource(List<IMeasurement> measurements)
        {
            ListOfMeasurements = new List<IMeasurement>(measurements);

            // With FixedOnly merging, the repeated captions that FillHeader writes into the header
            // rows join into single cells, while data cells with equal text stay separate.
            AllowMerging = AllowMergingEnum.FixedOnly;
            DrawMode = DrawModeEnum.Normal;
            Styles.Normal.ImageAlign = ImageAlignEnum.RightTop;

            Font = new Font("Tahoma", 8.25F);
            Rows.Frozen = 0;

            Styles.Add("TitleRow").Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            Styles.Add("HighLightRow").BackColor = Color.Yellow;

            KeyActionEnter = KeyActionEnum.None;

            IsOnSelChange = false;

            // The five header rows are fixed before the table is bound, so table row 0 appears at
            // grid row 5.
            Rows.Fixed = FIXED_ROWS;
            // Gives the grid its own BindingContext instead of the one it would inherit from its
            // parent.
            BindingContext = new BindingContext();

            // The rest of this class reads the EventN, SectionN and Statistics columns, their
            // captions and the hidden helper columns from this table.
            EventTable table = new EventTable(measurements, false);

            Cols.Count = table.Columns.Count;

            AutoGenerateColumns = true;

            hasReference = table.HasReference;

            // Clearing DataSource before assigning the new table makes the grid rebind and
            // regenerate its columns.
            DataSource = null;
            DataSource = table;

            // Owner drawing is switched on only after the table is bound. From here on,
            // OnOwnerDrawCell runs for every painted cell.
            DrawMode = DrawModeEnum.OwnerDraw;
            Redraw = true;

            // The grid is read-only, and rows and columns keep table order. This matters because
            // the drawing and selection code index the DataTable with grid column indexes and with
            // grid row minus FIXED_ROWS.
            AllowEditing = false;
            AllowSorting = AllowSortingEnum.None;
            AllowDragging = AllowDraggingEnum.None;
            AllowResizing = AllowResizingEnum.None;
            FocusRect = FocusRectEnum.None;

            if (Rows.Count > 0)
            {
                // Grid row 0 holds the column titles and takes the bold TitleRow style.
                Rows[0].Style = Styles["TitleRow"];
            }

            IsOnSelChange = true;
        }

        /// <summary>
        /// Sets the height of all rows of the Grid below the title row.
        /// </summary>
        private void SetRowHeight()
        {
            foreach (Row row in Rows)
            {
                // Row 0 keeps its default height. All other rows, header and data alike, become 20
                // pixels.
                if (row.Index > 0)
                {
                    row.Height = 20;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows or hides the event and section columns outside the fiber spans according to the settings.
        /// </summary>
        public void SetOutsideSpans()
        {
            // -1 means no span bound is known. With no EventTable bound, both bounds stay
            // non-positive and nothing is toggled.
            int start = -1;
            int end = -1;
            EventTable eventTable = DataSource as EventTable;

            if (eventTable != null)
            {
                start = eventTable.MinSpanStart;
                end = eventTable.MaxSpanEnd;

                // Fiber statistics are recalculated every time span visibility is applied.
                eventTable.UpdateFiberStatistics();
            }

            // Walks Event1, Event2 and so on, and stops at the first missing name, so the
            // numbering must be contiguous. Columns before MinSpanStart or after MaxSpanEnd follow
            // the OutsideSpan setting, and columns inside are left alone. Example: with start 2
            // and end 6, Event1 and Event7 onward are toggled.
            for (int i = 1; Cols["Event" + i.ToString()] != null; i++)
            {
                if ((start > 0 && i < start) || (end > 0 && i > end))
                {
                    this.Cols["Event" + i.ToString()].Visible = OtdrPlugSettings.OutsideSpan;
                }
            }

            // Section columns stop one index earlier than events. With start 2 and end 6, Section1
            // and Section6 onward are toggled, leaving Section2 to Section5 as they are.
            for (int i = 1; Cols["Section" + i.ToString()] != null; i++)
            {
                if ((start > 0 && i < start) || (end > 0 && i >= end))
                {
                    this.Cols["Section" + i.ToString()].Visible = OtdrPlugSettings.OutsideSpan;
                }
            }
        }

        /// <summary>
        /// Determines whether editing is allowed, based on the batch processing settings of the selected file types
        /// and the number of selected measurements.
        /// </summary>
        /// <returns></returns>
        protected virtual EditableFeatureType GetEditableType()
        {
            EditableFeatureType retValue = EditableFeatureType.None;
            FeatureController featureController = ServiceRepository.GetService<FeatureController>();

            // SelectedType holds one file type name or several joined by commas. Example: "OTDR"
            // with batch processing off is editable only with at most one measurement selected. A
            // single type missing from BatchProcessing gives None.
            if (!ServiceRepository.GetService<IFileWindowServices>().SelectedType.Contains(","))
            {
                if (featureController.BatchProcessing.ContainsKey(ServiceRepository.GetService<IFileWindowServices>().SelectedType))
                {
                    if (!featureController.BatchProcessing[ServiceRepository.GetService<IFileWindowServices>().SelectedType])
                    {
                        if (ServiceRepository.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count <= 1)
                        {
                            retValue = EditableFeatureType.Edit;
                        }
                    }
                    else
                    {
                        retValue = EditableFeatureType.Edit;
                    }
                }
            }
            else
            {
                // For mixed selections only the OTDR and BDR entries are consulted, and if either
                // key is missing the result stays None. When both types allow batch processing,
                // any selection is editable; otherwise only one or no selected measurement is.
                if (featureController.BatchProcessing.ContainsKey("OTDR") && featureController.BatchProcessing.ContainsKey("BDR"))
                {
                    if (featureController.BatchProcessing["BDR"] && featureController.BatchProcessing["OTDR"])
                    {
                        retValue = EditableFeatureType.Edit;
                    }
                    else
                    {
                        if (ServiceRepository.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count <= 1)
                        {
                            retValue = EditableFeatureType.Edit;
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Displays the bi-directional rows on the Screen.
        /// </summary>
        /// <param name="isVisible">Whether to display the data or not.</param>
        private void SetBidirectionalRowsVisible(bool isVisible)
        {
            // The ribbon marker button is enabled or disabled together with the bidirectional
            // rows.
            PlugServices.OtdrRibbon.ribBarMarker.Enabled = isVisible;
            // Only rows whose IsBidirectionalRow value parses as true are changed. Other rows keep
            // the visibility that earlier steps of RefreshData gave them. Row 0 is the title row
            // and is skipped.
            if (this.Cols.Contains("IsBidirectionalRow"))
            {
                foreach (Row row in this.Rows)
                {
                    if (row.Index != 0)
                    {
                        if (row["IsBidirectionalRow"] != null)
                        {
                            bool val;
                            // The flag is read from the bound DataRow. Text that does not parse as
                            // a boolean counts as false, so such a row is not touched.
                            bool.TryParse(((DataRowView)row.DataSource).Row["IsBidirectionalRow"].ToString(), out val);

                            if (val)
                            {
                                row.Visible = isVisible;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Statistics Rows Visible or invisible.
        /// </summary>
        /// <param name="isVisible">Whether to display statistic Rows.</param>
        private void SetStatisticRowsVisible(bool isVisible)
        {
            // Follows the same pattern as the bidirectional rows: only rows whose IsStatasticRow
            // flag parses as true are shown or hidden, and all other rows are left as they are.
            if (this.Cols.Contains("IsStatasticRow"))
            {
                foreach (Row row in this.Rows)
                {
                    if (row.Index != 0)
                    {
                        if (row["IsStatasticRow"] != null)
                        {
                            bool val;
                            bool.TryParse(((DataRowView)row.DataSource).Row["IsStatasticRow"].ToString(), out val);

                            if (val)
                            {
                                row.Visible = isVisible;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts each Statistics column by its exact name into event loss, event reflectance,
        /// section loss or section attenuation. When isVisible is true, a column is shown only if
        /// its group (ShowEvent or ShowSection) and its own measure flag are both on. Statistics
        /// columns matching none of the names keep their visibility. When isVisible is false, every
        /// Statistics column is hidden.
        /// </summary>
        private void SetStatisticColumnsVisible(bool isVisible)
        {
            foreach (Column column in this.Cols)
            {
                if (column.Name.Contains("Statistics"))
                {
                    bool isEventParameters = false;
                    bool isEventLossParameters = false;
                    bool isEventReflParameters = false;

                    bool isSectionParameters = false;
                    bool isSectionLossParameters = false;
                    bool isSectionAttenParameters = false;

                    if (column.Name == "Statistics_ConnectorLoss_Avg" || column.Name == "Statistics_ConnectorLoss_Max" || column.Name == "Statistics_ConnectorLoss_Min" ||
                        column.Name == "Statistics_SpliceLoss_avg" || column.Name == "Statistics_SpliceLoss_Max" || column.Name == "Statistics_SpliceLoss_Min")
                    {
                        isEventParameters = true;
                        isEventLossParameters = true;
                    }
                    else if (column.Name == "Statistics_ConnectorReflectance_Avg" || column.Name == "Statistics_ConnectorReflectance_Max" || column.Name == "Statistics_ConnectorReflectance_Min")
                    {
                        isEventParameters = true;
                        isEventReflParameters = true;

                    }
                    else if (column.Name == "Statistics_SecLoss_Avg" || column.Name == "Statistics_SecLoss_Max" || column.Name == "Statistics_SecLoss_Min")
                    {
                        isSectionParameters = true;
                        isSectionLossParameters = true;

                    }
                    else if (column.Name == "Statistics_SecAttenuation_Avg" || column.Name == "Statistics_SecAttenuation_Max" || column.Name == "Statistics_SecAttenuation_Min")
                    {
                        isSectionParameters = true;
                        isSectionAttenParameters = true;
                    }

                    if (isVisible)
                    {

                        if (isEventParameters)
                        {
                            if (this.ShowEvent)
                            {
                                if (((isEventLossParameters && this.ShowEventLoss) || (isEventReflParameters && this.ShowReflectance)))
                                {
                                    column.Visible = true;
                                }
                                else
                                {
                                    column.Visible = false;
                                }
                            }
                            else
                            {
                                column.Visible = false;
                            }
                        }
                        else if (isSectionParameters)
                        {
                            if (this.ShowSection)
                            {
                                if (((isSectionLossParameters && this.ShowSectionLoss) || (isSectionAttenParameters && this.ShowAttenuation)))
                                {
                                    column.Visible = true;
                                }
                                else
                                {
                                    column.Visible = false;
                                }
                            }
                            else
                            {
                                column.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the event grid display based on user options from Ribbon
        /// </summary>
        protected void RefreshData()
        {
            // Every header, width and visibility change below happens between BeginInit and
            // EndInit.
            this.BeginInit();

            DataTable dataTable = this.DataSource as DataTable;

            // Nothing is formatted for an empty table or for a grid with fewer than FIXED_COLS
            // columns, because the fixed-column setup looks those columns up by name.
            if (dataTable != null && dataTable.Rows.Count > 0 && Cols.Count >= FIXED_COLS)
            {
                // Order matters. Headers and widths come first, then row visibility in layers
                // where later steps override earlier ones (isDisplay, then statistics, then
                // bidirectional), then span columns. ShowFailEvents runs last, so it can hide rows
                // and columns that earlier steps showed.
                FillFixedColumnHeaders();
                CreateDataMap();
                FillEventColumnHeader();
                FillSectionHeader();
                FillStatisticsHeader();
                SetRowHeight();
                HideSingleDirectionalRowsForVirtualBidirectionalFiles();
                SetStatisticRowsVisible(this.ShowEventSectionStatistics);
                SetStatisticColumnsVisible(this.ShowFiberStatistics);
                SetBidirectionalRowsVisible(ShowBiDirectionalDetails);
                SetOutsideSpans();
                ShowFailEvents();
            }
            this.EndInit();
        }

        /// <summary>
        /// Gives every data row that has an isDisplay value the visibility of that flag, so false
        /// hides the row and true shows it. This is the baseline that the statistic and
        /// bidirectional steps in RefreshData then adjust.
        /// </summary>
        private void HideSingleDirectionalRowsForVirtualBidirectionalFiles()
        {
            if (Cols.Contains("isDisplay"))
            {
                foreach (Row row in this.Rows)
                {
                    if (row.Index != 0)
                    {
                        if (row["isDisplay"] != null)
                        {
                            bool isDisp;
                            bool.TryParse(((DataRowView)row.DataSource).Row["isDisplay"].ToString(), out isDisp);

                            row.Visible = isDisp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints one section cell. The caption gives the sub-column titles in '@' part 1 and the
        /// widths in part 3, and the cell text gives the matching '|'-separated values. Length,
        /// Loss and Attenuation are drawn left to right when their Show flags are on, each moving
        /// point right by its width. Rows 0 to 2 and empty cells are left to the base drawing.
        /// </summary>
        private void WriteToSectionColumn(OwnerDrawCellEventArgs e, DataTable table, ref Point point, ref Rectangle rect, int rowCount, string columnName, bool isSelected, bool isDisplayStyle, bool refBdr)
        {
            if (e.Text != string.Empty && e.Row > 2)
            {
                e.DrawCell(DrawCellFlags.Background);  //background
                e.DrawCell(DrawCellFlags.Border); //border

                string[] columnDetails = table.Columns[columnName].Caption.Split("@".ToCharArray());

                //sub column widths
                string[] othWidths = columnDetails[3].Split("|".ToCharArray());

                string[] subCols;
                bool isStatisticRow = false;
                // The last STATISTIC_ROWS rows hold statistics. Their text carries extra data
                // after '@', so only the part before it is split into values.
                if (this.ShowEventSectionStatistics && e.Row >= this.Rows.Count - STATISTIC_ROWS)
                {
                    isStatisticRow = true;
                }
                if (isStatisticRow)
                {
                    subCols = e.Text.Split("@".ToCharArray())[0].Trim().Split("|".ToCharArray());
                }
                else
                {
                    subCols = e.Text.Trim().Split("|".ToCharArray());
                }

                //sub column headers
                string[] othCols = columnDetails[1].Split("|".ToCharArray());

                IMeasurement measurement = Rows[e.Row]["Measurement_Object"] as IMeasurement;
                // A row with no direction value is treated as Bidir.
                MeasurementDirection rowDir = MeasurementDirection.Bidir;
                if (Rows[e.Row].DataSource != null && ((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn] != DBNull.Value)
                {
                    rowDir = (MeasurementDirection)((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn];
                }

                // Thresholds follow the direction of this row. An A-B or B-A row of a measurement
                // with another direction uses the per-direction collection, and any other row uses
                // the measurement's own thresholds. Without a measurement they stay null, which
                // makes every section verdict Unknown.
                ThresholdItemCollection thresholdItemCollection = null;
                if (measurement != null && rowDir != measurement.Direction && rowDir != MeasurementDirection.Bidir)
                {
                    thresholdItemCollection = rowDir == MeasurementDirection.AB ? OtdrThresholdOperations.GetMeasurementThresholdAb(measurement) : OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
                }
                else if (measurement != null)
                {
                    thresholdItemCollection = measurement.MeasurementThresholds;
                }

                //macrobend position
                int commentPosition = 0;
                // Sub-column indexes are found by title. A title that is absent leaves its index
                // at 0, so the first value is then read in its place.
                int macrobendPosition = 0;
                int inTracePosition = 0;

                for (int i = 0; i < othCols.GetLength(0); i++)
                {
                    if (othCols[i] == "Comments")
                    {
                        commentPosition = i;
                    }
                    if (othCols[i] == "Modify By User")
                    {
                        macrobendPosition = i;
                    }
                    if (othCols[i] == "In Trace")
                    {
                        inTracePosition = i;
                    }
                }

                // The values of the reference row (grid row 5, or BDR_FIXED_ROWS for a BDR
                // reference) are the reference for relative display.
                string[] refCols = ((DataRowView)Rows[refBdr ? BDR_FIXED_ROWS : FIXED_ROWS].DataSource).Row[e.Col].ToString().Split("|".ToCharArray());
                string tempStr = string.Empty;

                // Only cells with more than three values are laid out. Both loops stop four
                // entries before the end of the split values, so the trailing entries are never
                // drawn as sub-columns.
                if (subCols.Length > 3)
                {
                    //Length is needed for displaying From and To size in Section.
                    double length = 0;
                    // The section length is found first because the loss and attenuation verdicts
                    // need it. GetPassFailStatusForSection returns Unknown for sections shorter
                    // than the minimum section length threshold. Unparsable text leaves the length
                    // at 0.
                    for (int i = 0; i < subCols.Length - 4; i++)
                    {
                        if (othCols[i] == Otdr.Properties.Resource.Length && i < othCols.Length)
                        {
                            double.TryParse(subCols[i], out length);
                            break;
                        }
                    }


                    // point.X moves right by each drawn sub-column's width plus the 10 pixels that
                    // DrawString adds itself, so hidden sub-columns take no space.
                    for (int i = 0; i < subCols.Length - 4; i++)
                    {
                        int subWidth = 0;

                        // The In Trace and Modify By User values apply to the whole cell: they
                        // decide gray text and the visual clue marker for every sub-column drawn.
                        bool value;
                        bool.TryParse(subCols[inTracePosition], out value);

                        bool isModified;
                        bool.TryParse(subCols[macrobendPosition], out isModified);

                        if (othCols[i] == Otdr.Properties.Resource.Length)
                        {
                            if (ShowSectionLength)
                            {
                                subWidth = Convert.ToInt32(othWidths[i]);
                                // Length always passes true for isMatched, so with relative
                                // display on it is compared with the reference even when the
                                // wavelengths differ.
                                tempStr = DisplayValue(e, refCols, subCols, tempStr, i, true, OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue, refBdr);
                                DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, value, isStatisticRow, isSelected);

                                // When the user changed the value and the visual clue setting is
                                // on, the clue text is drawn in red right after the measured width
                                // of the value.
                                if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                                {
                                    if (!string.IsNullOrEmpty(tempStr))
                                    {
                                        SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                                        e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                                    }
                                }
                            }
                        }
                        else if (othCols[i] == Otdr.Properties.Resource.Loss)
                        {
                            if (this.ShowSectionLoss)
                            {
                                subWidth = Convert.ToInt32(othWidths[i]);
                                bool isMatched = true;
                                // The reference row itself keeps isMatched true. Later data rows
                                // get a relative value only when their wavelength equals the
                                // reference's; otherwise DisplayValue yields '---' when relative
                                // display is on.
                                if (e.Row > 5 && e.Row >= FIXED_ROWS && !isStatisticRow)
                                {
                                    isMatched = WavelengthMatchedWithReferenceMeasure(e.Row, refBdr);
                                }

                                // In fail-only view the loss is drawn only when the section
                                // verdict is Fail. That verdict is taken from the value after Loss
                                // (index i + 1) judged against the section attenuation threshold,
                                // and the text is always drawn in the Pass style.
                                if (OtdrPlugSettings.ViewFailEvents && e.Row >= FIXED_ROWS && !isStatisticRow)
                                {
                                    double current;
                                    // A leading '>' is removed so that values such as '>0.35'
                                    // still parse. Unparsable text gives 0.
                                    double.TryParse(subCols[i + 1].Replace(">", string.Empty), out current);

                                    Verdict lossStatus = GetPassFailStatusForSection(thresholdItemCollection, current, length);

                                    if (lossStatus == Verdict.Fail)
                                    {
                                        tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().LossPrecisionValue, refBdr);
                                        DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, value, isStatisticRow, isSelected);

                                        if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                                        {
                                            if (!string.IsNullOrEmpty(tempStr))
                                            {
                                                SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                                                e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().LossPrecisionValue, refBdr);
                                    DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, value, isStatisticRow, isSelected);

                                    if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                                    {
                                        if (!string.IsNullOrEmpty(tempStr))
                                        {
                                            SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                                            e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                                        }
                                    }
                                }
                            }
                        }
                        else if (othCols[i] == Otdr.Properties.Resource.Attenuation)
                        {
                            if (this.ShowAttenuation)
                            {
                                subWidth = Convert.ToInt32(othWidths[i]);
                                bool isMatched = true;
                                if (e.Row > 5 && e.Row >= FIXED_ROWS && !isStatisticRow)
                                {
                                    isMatched = WavelengthMatchedWithReferenceMeasure(e.Row, refBdr);
                                }

                                // Unknown means plain black text. A verdict is computed only when
                                // isDisplayStyle is set, which OnOwnerDrawCell passes for rows
                                // whose column 2 contains the Occurences text.
                                Verdict attenVerdict = Verdict.Unknown;      //black color;// for invalid mode

                                tempStr = subCols[i];

                                if (isDisplayStyle)
                                {
                                    double calcAttValue;
                                    double.TryParse(tempStr.Replace(">", string.Empty), out calcAttValue);

                                    attenVerdict = GetPassFailStatusForSection(thresholdItemCollection, calcAttValue, length);
                                }

                                // In fail-only view an attenuation that does not fail is not
                                // drawn. Its slot stays blank, but the cursor still moves past it
                                // because subWidth is already set.
                                if (OtdrPlugSettings.ViewFailEvents && e.Row >= FIXED_ROWS && !isStatisticRow)
                                {
                                    if (attenVerdict == Verdict.Fail)
                                    {
                                        tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().AttenuationPrecisionValue, refBdr);
                                        DrawString(e, ref point, ref rect, attenVerdict, tempStr, subWidth, value, isStatisticRow, isSelected);

                                        if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                                        {
                                            if (!string.IsNullOrEmpty(tempStr))
                                            {
                                                SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                                                e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().AttenuationPrecisionValue, refBdr);
                                    DrawString(e, ref point, ref rect, attenVerdict, tempStr, subWidth, value, isStatisticRow, isSelected);

                                    if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                                    {
                                        if (!string.IsNullOrEmpty(tempStr))
                                        {
                                            SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                                            e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                                        }
                                    }
                                }
                            }
                        }
                        // subWidth is 0 for hidden or unknown titles, so they add no width.
                        point.X = point.X + subWidth;
                    }
                }

                // Comments: red corner marker
                if (e.Row >= FIXED_ROWS && e.Row < rowCount + FIXED_ROWS && subCols[commentPosition].Trim() != string.Empty)
                {
                    Point[] points = new Point[3];
                    points[0] = new Point(rect.Right - 4, rect.Top);
                    points[1] = new Point(rect.Right, rect.Top);
                    points[2] = new Point(rect.Right, rect.Top + 4);
                    e.Graphics.FillPolygon(Brushes.Red, points);
                }
            }
        }

        /// <summary>
        /// Paints one event cell the same way as sections, with the titles in caption part 3 and
        /// the widths in part 5. Each sub-column is sent by title to a Draw method that returns the
        /// width it used, and point moves right by that width after the method's own 10-pixel
        /// padding. Header rows 3 and 4 also pass through here, so the titles and units line up
        /// over the values.
        /// </summary>
        private void WriteToEventColumn(double waveLength, OwnerDrawCellEventArgs e, DataTable table, ref Point point, ref Rectangle rect, int rowCount, string columnName, bool isSelected, bool isDisplayStyle, bool refBdr)
        {
            e.DrawCell(DrawCellFlags.Background);  //background
            e.DrawCell(DrawCellFlags.Border); //border


            string colName = table.Columns[columnName].Caption;

            // The macrobend flag comes from the caption text, not from the cell value.
            bool hasMacrobend = colName.Contains("Macrobend");

            string[] columnDetails = colName.Split("@".ToCharArray());
            IMeasurement measurement = Rows[e.Row]["Measurement_Object"] as IMeasurement;
            MeasurementDirection rowDir = MeasurementDirection.Bidir;

            if (Rows[e.Row].DataSource != null && ((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn] != DBNull.Value)
            {
                rowDir = (MeasurementDirection)((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn];
            }

            ThresholdItemCollection thresholdItemCollection = null;

            if (measurement != null && rowDir != measurement.Direction && rowDir != MeasurementDirection.Bidir)
            {
                thresholdItemCollection = rowDir == MeasurementDirection.AB ? OtdrThresholdOperations.GetMeasurementThresholdAb(measurement) : OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
            }
            else if (measurement != null)
            {
                thresholdItemCollection = measurement.MeasurementThresholds;
            }

            // A caption without '@' parts cannot be laid out, so the column is hidden and nothing
            // is drawn.
            if (columnDetails.Length < 2)
            {
                Cols[e.Col].Visible = false;
                return;
            }

            //sub column headers
            string[] othCols = columnDetails[3].Split("|".ToCharArray());

            // The Type, Loss and Reflectance indexes feed CheckLossReflForFailParameters. That
            // method reads those values for every sub-column, whichever one is being drawn.
            int typePosition = 0;
            int macrobendPosition = 0;
            int commentPosition = 0;
            int modifyPosition = 0;
            int inTracePosition = 0;
            int lossPosition = 0;
            int reflectPosition = 0;

            for (int i = 0; i < othCols.GetLength(0); i++)
            {
                if (othCols[i] == Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type"))
                {
                    typePosition = i;
                }

                if (othCols[i] == Otdr.Properties.Resource.Loss)
                {
                    lossPosition = i;
                }

                if (othCols[i] == Otdr.Properties.Resource.Reflectance)
                {
                    reflectPosition = i;
                }

                if (othCols[i] == "Macrobend")
                {
                    macrobendPosition = i;
                }
                else if (othCols[i] == "Comments")
                {
                    commentPosition = i;
                }
                else if (othCols[i] == "Modify By User")
                {
                    modifyPosition = i;
                }
                else if (othCols[i] == "In Trace")
                {
                    inTracePosition = i;
                }
            }

            //sub column widths
            string[] othWdt = columnDetails[5].TrimEnd([]).Split("|".ToCharArray());
            //sub column values
            string[] subCols;

            bool isStatisticRow = false;
            if (this.ShowEventSectionStatistics && e.Row >= this.Rows.Count - STATISTIC_ROWS)
            {
                isStatisticRow = true;
            }

            // The reference values are split per sub-column so that DisplayValue can subtract the
            // matching entry.
            DataRow refRowData;

            if (refBdr)
            {
                refRowData = ((DataRowView)Rows[BDR_FIXED_ROWS].DataSource).Row;
            }
            else
            {
                refRowData = ((DataRowView)Rows[FIXED_ROWS].DataSource).Row;
            }

            // The merged event is read from the DataRow at index e.Col + 1, which uses the grid
            // column index as the DataRow index. It is null unless that entry holds a
            // PhysicalEvent.
            var mergedRow = (DataRowView)Rows[e.Row].DataSource;

            var mergedDataRow = mergedRow?.Row;

            var mergedEvent = mergedDataRow == null || mergedDataRow[e.Col + 1] == DBNull.Value || !(mergedDataRow[e.Col + 1] is PhysicalEvent) ? null : (PhysicalEvent)mergedDataRow[e.Col + 1];

            string[] refCols = refRowData[e.Col].ToString().Split("|".ToCharArray());

            if (isStatisticRow)
            {
                subCols = e.Text.Split("@".ToCharArray())[0].Trim().Split("|".ToCharArray());
            }
            else
            {
                subCols = e.Text.Trim().Split("|".ToCharArray());
            }

            string tempStr = string.Empty;

            for (int i = 0; i < subCols.GetLength(0) - 4; i++)
            {
                int subWidth = 0;

                bool value;
                // When the In Trace index lies beyond the values, the text counts as in trace
                // (black). Modify By User likewise falls back to not modified.
                if (inTracePosition < subCols.Length)
                {
                    bool.TryParse(subCols[inTracePosition], out value);
                }
                else
                {
                    value = true;
                }
                bool isModified = false;
                if (modifyPosition < subCols.Length)
                {
                    bool.TryParse(subCols[modifyPosition], out isModified);
                }

                // In fail-only view this is false for data rows whose event passes both loss and
                // reflectance, which hides position, spans, type and macrobend. Loss and
                // Reflectance are not gated here because their Draw methods apply the same filter
                // themselves.
                bool isDisplayForStatistics = CheckLossReflForFailParameters(waveLength, e, rowDir, thresholdItemCollection, typePosition, mergedEvent, subCols, lossPosition, reflectPosition, isStatisticRow);

                // '&' binds tighter than '||' and '&&', so only the parenthesized Position test
                // and the plain Spans, Type and Macrobend tests are gated. A gated title whose
                // gate fails normally matches no later branch and gets width 0.
                if ((othCols[i] == Otdr.Properties.Resource.Position || othCols[i].Contains(Otdr.Properties.Resource.PositionTitle) && ShowMergeDetails) & isDisplayForStatistics)
                {
                    // Position, Loss and Reflectance may also appear under merged-detail titles
                    // that only contain the resource text; those are drawn only when
                    // ShowMergeDetails is on.
                    subWidth = DrawEventPosition(e, ref point, ref rect, isSelected, refBdr, subWidth, othWdt, i, refCols, subCols, value, isStatisticRow, isModified, ref tempStr);
                }
                else if (othCols[i] == "Spans" & isDisplayForStatistics)
                {
                    subWidth = DrawSpans(e, table, point, subCols, subWidth, othWdt, i, rowDir);
                }
                else if (othCols[i] == Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type") & isDisplayForStatistics)
                {
                    subWidth = DrawEventType(e, ref point, ref rect, isSelected, othWdt, i, subCols, value, isStatisticRow, isModified, out tempStr);
                }
                else if (othCols[i] == Otdr.Properties.Resource.Loss || othCols[i].Contains(Otdr.Properties.Resource.Loss) && ShowMergeDetails)
                {
                    subWidth = DrawEventLoss(waveLength, e, ref point, ref rect, isSelected, isDisplayStyle, refBdr, subWidth, othWdt, i, isStatisticRow, subCols, typePosition, rowDir, mergedEvent, thresholdItemCollection, refCols, value, isModified, ref tempStr);
                }
                else if (othCols[i] == "Macrobend" & isDisplayForStatistics)
                {
                    // The macrobend slot width comes back through the out parameter, and the
                    // return value only passes the flag through.
                    hasMacrobend = DrawMacrobend(e, point, hasMacrobend, i, macrobendPosition, subCols, othWdt, out subWidth);
                }
                else if (othCols[i] == Otdr.Properties.Resource.Reflectance || othCols[i].Contains(Otdr.Properties.Resource.Reflectance) && ShowMergeDetails)
                {
                    subWidth = DrawReflectance(waveLength, e, ref point, ref rect, isSelected, isDisplayStyle, refBdr, subWidth, othWdt, i, isStatisticRow, subCols, typePosition, mergedEvent, thresholdItemCollection, rowDir, refCols, value, isModified, ref tempStr);
                }
                point.X = point.X + subWidth;
            }
            DrawComments(e, rect, rowCount, subCols, commentPosition);

        }

        /// <summary>
        /// Draws a 4-pixel red triangle in the cell's top-right corner for data rows, but not
        /// statistic rows, whose comment value is not blank. A comment index beyond the values
        /// draws nothing.
        /// </summary>
        private void DrawComments(OwnerDrawCellEventArgs e, Rectangle rect, int rowCount, string[] subCols, int commentPosition)
        {
            // Comments: red corner marker
            if (e.Row >= FIXED_ROWS && e.Row < rowCount + FIXED_ROWS && subCols.Length > commentPosition && !string.IsNullOrEmpty(subCols[commentPosition].Trim()))
            {
                Point[] points = new Point[3];
                points[0] = new Point(rect.Right - 4, rect.Top);
                points[1] = new Point(rect.Right, rect.Top);
                points[2] = new Point(rect.Right, rect.Top + 4);
                e.Graphics.FillPolygon(Brushes.Red, points);
            }
        }

        /// <summary>
        /// Draws the reflectance value and returns its width, or the subWidth it was given (0 from
        /// the caller) when reflectance is hidden. Merged events are judged from the PhysicalEvent
        /// and others by type and value. In fail-only view on data rows, the value is drawn only if
        /// the reflectance or the neighbouring loss fails.
        /// </summary>
        private int DrawReflectance(double waveLength, OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect, bool isSelected, bool isDisplayStyle, bool refBdr, int subWidth, string[] widths, int i, bool isStatisticRow, string[] subCols, int typePosition, PhysicalEvent mergedEvent, ThresholdItemCollection thresholdItemCollection, MeasurementDirection rowDir, string[] refCols, bool inTrace, bool isModified, ref string tempStr)
        {
            if (!ShowReflectance)
            {
                return subWidth;
            }
            subWidth = Convert.ToInt32(widths[i]);
            bool isMatched = true;
            if (e.Row >= FIXED_ROWS && !isStatisticRow)
            {
                isMatched = WavelengthMatchedWithReferenceMeasure(e.Row, refBdr);
            }
            Verdict reflStatus = Verdict.Unknown;  //black color;// for invalid mode
            tempStr = subCols[i];
            string resultType = subCols[typePosition];
            // Couplers, and rows without isDisplayStyle, keep an Unknown verdict and plain text.
            if (isDisplayStyle && resultType != Otdr.Properties.Resource.Coupler)
            {
                double calcReflValue;
                double.TryParse(tempStr.Replace(">", string.Empty), out calcReflValue);

                if (resultType.Contains(Otdr.Properties.Resource.Merged))
                {
                    if (mergedEvent != null)
                    {
                        reflStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, false, false);
                    }
                }
                else
                {
                    reflStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, false, calcReflValue, false);
                }
            }

            bool isDispReflectance = false;
            if (OtdrPlugSettings.ViewFailEvents && e.Row >= FIXED_ROWS && !isStatisticRow)
            {
                if (reflStatus == Verdict.Fail)
                {
                    isDispReflectance = true;
                }
                else
                {
                    Verdict lossStatus = Verdict.Unknown;
                    double current;
                    // The loss is read from the preceding value, so this relies on Loss coming
                    // directly before Reflectance in the sub-column order.
                    double.TryParse(subCols[i - 1], out current);

                    // Bidir rows use the bidirectional loss thresholds. The try block leaves
                    // isBidir false if reading the row fails.
                    bool isBidir = false;
                    try
                    {
                        if (Rows[e.Row].DataSource != null)
                        {
                            if (rowDir == MeasurementDirection.Bidir || rowDir == MeasurementDirection.Bidir)
                            {
                                isBidir = true;
                            }
                        }
                    }
                    catch (Exception)
                    { }

                    if (resultType.Contains(Otdr.Properties.Resource.Merged))
                    {
                        if (mergedEvent != null)
                        {
                            lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, true, isBidir);
                        }
                    }
                    else
                    {
                        lossStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, true, current, isBidir);
                    }

                    if (lossStatus == Verdict.Fail)
                    {
                        isDispReflectance = true;
                    }
                }
            }
            else
            {
                isDispReflectance = true;
            }

            // Outside fail-only view, and on header or statistic rows, the value is always drawn.
            if (isDispReflectance)
            {
                tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().ReflectancePrecisionValue, refBdr);
                DrawString(e, ref point, ref rect, reflStatus, tempStr, subWidth, inTrace, isStatisticRow, isSelected);

                if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                        e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                    }
                }
            }
            return subWidth;
        }

        /// <summary>
        /// Draws the macrobend image 10 pixels into its slot, and on data rows a red corner marker,
        /// when the macrobend value is not blank. point is a copy, so these offsets do not move the
        /// caller's cursor, which moves only by the returned width. hasMacrobend is returned
        /// unchanged.
        /// </summary>
        private bool DrawMacrobend(OwnerDrawCellEventArgs e, Point point, bool hasMacrobend, int i, int macrobendPosition, string[] subCols, string[] widths, out int subWidth)
        {
            if (!ShowMacrobend)
            {
                subWidth = 0;
                return hasMacrobend;
            }
            point.X = point.X + 10;

            if (hasMacrobend && i == macrobendPosition && !string.IsNullOrEmpty(subCols[macrobendPosition].Trim()))
            {
                subWidth = Convert.ToInt32(widths[i]);
                e.Graphics.DrawImage(Resources.Macrobend_Image, point);
                Point[] points = new Point[3];
                if (e.Row >= FIXED_ROWS)
                {
                    points[0] = new Point(point.X + 20, point.Y);
                    points[1] = new Point(point.X + 24, point.Y);
                    points[2] = new Point(point.X + 24, point.Y + 4);
                    e.Graphics.FillPolygon(Brushes.Red, points);
                }
            }
            else
            {
                subWidth = Convert.ToInt32(widths[i]);
            }
            return hasMacrobend;
        }

        /// <summary>
        /// Loss counterpart of DrawReflectance. The verdict colors the text. In fail-only view the
        /// value is drawn when the loss fails or when the reflectance in the next value (index i +
        /// 1) fails, so Reflectance is expected directly after Loss.
        /// </summary>
        private int DrawEventLoss(double waveLength, OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect, bool isSelected, bool isDisplayStyle, bool refBdr, int subWidth, string[] widths, int i, bool isStatisticRow, string[] subCols, int typePosition, MeasurementDirection rowDir, PhysicalEvent mergedEvent, ThresholdItemCollection thresholdItemCollection, string[] refCols, bool inTrace, bool isModified, ref string tempStr)
        {
            if (!ShowEventLoss)
            {
                return subWidth;
            }
            subWidth = Convert.ToInt32(widths[i]);
            bool isMatched = true;
            if (e.Row >= FIXED_ROWS && e.Row >= FIXED_ROWS && !isStatisticRow)
            {
                isMatched = WavelengthMatchedWithReferenceMeasure(e.Row, refBdr);
            }

            Verdict lossStatus = Verdict.Unknown;  //black color;// for invalid mode
            tempStr = subCols[i];

            bool isBidir = false;
            string resultType = subCols[typePosition];
            // Verdicts are computed only when isDisplayStyle is set and the event is not a
            // coupler. Otherwise lossStatus stays Unknown and the value is drawn as plain text.
            if (isDisplayStyle && resultType != Otdr.Properties.Resource.Coupler)
            {
                try
                {
                    if (Rows[e.Row].DataSource != null)
                    {
                        if (rowDir == MeasurementDirection.Bidir || rowDir == MeasurementDirection.Bidir)
                        {
                            isBidir = true;
                        }
                    }
                }
                catch (Exception)
                { }

                double calcLossValue;
                // Unparsable loss text gives 0, which is then judged like a real 0 value.
                double.TryParse(tempStr, out calcLossValue);
                resultType = subCols[typePosition];
                if (resultType.Contains(Otdr.Properties.Resource.Merged))
                {
                    if (mergedEvent != null)
                    {
                        lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, true, isBidir);
                    }
                }
                else
                {
                    lossStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, true, calcLossValue, isBidir);
                }
            }

            // True here means the value is drawn. That is always the case outside fail-only view,
            // and inside it only when the loss or the reflectance fails.
            bool isPass = false;
            if (OtdrPlugSettings.ViewFailEvents && e.Row >= FIXED_ROWS && !isStatisticRow)
            {
                if (lossStatus == Verdict.Fail)
                {
                    isPass = true;
                }
                else
                {
                    Verdict reflStatus = Verdict.Unknown;
                    double current;
                    double.TryParse(subCols[i + 1], out current);

                    if (resultType.Contains(Otdr.Properties.Resource.Merged))
                    {
                        if (mergedEvent != null)
                        {
                            reflStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, false, false);
                        }
                    }
                    else
                    {
                        reflStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, false, current, false);
                    }

                    if (reflStatus == Verdict.Fail)
                    {
                        isPass = true;
                    }
                }
            }
            else
            {
                isPass = true;
            }

            if (isPass)
            {
                tempStr = DisplayValue(e, refCols, subCols, tempStr, i, isMatched, OtdrProperties.CreateInstance().LossPrecisionValue, refBdr);
                DrawString(e, ref point, ref rect, lossStatus, tempStr, subWidth, inTrace, isStatisticRow, isSelected);

                if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                        e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                    }
                }
            }
            return subWidth;
        }

        /// <summary>
        /// Draws the type as text at its caption width or, when types are shown as images, as the
        /// event image 10 pixels into a TYPE_IMAGE_WIDTH slot. Header rows always use text, so the
        /// Type title stays readable over an image column. A width of 0 skips drawing altogether.
        /// </summary>
        private int DrawEventType(OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect, bool isSelected, string[] widths, int i, string[] subCols, bool inTrace, bool isStatisticsRow, bool isModified, out string tempStr)
        {
            int subWidth = OtdrPlugSettings.DisplayEventTypeAsText ? Convert.ToInt32(widths[i]) : TYPE_IMAGE_WIDTH;
            tempStr = subCols[i];

            if (subWidth > 0)
            {
                if (OtdrPlugSettings.DisplayEventTypeAsText || e.Row < FIXED_ROWS)
                {
                    DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, inTrace, isStatisticsRow, isSelected);

                    if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                    {
                        if (!string.IsNullOrEmpty(tempStr))
                        {
                            SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                            e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                        }
                    }
                }
                else
                {
                    point.X = point.X + 10;
                    // The image variant moves the caller's point by 10 pixels, just as DrawString
                    // does for text, so the slot widths stay the same in both modes.
                    Image image = OtdrFileProcessing.GetEventImage(tempStr);
                    if (image != null)
                    {
                        e.Graphics.DrawImage(image, point);
                        if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
                        {
                            if (!string.IsNullOrEmpty(tempStr))
                            {
                                // In image mode the clue is placed after the image width instead
                                // of after a measured text width.
                                SizeF visualClueSize = new SizeF(image.Width, point.Y);
                                e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                            }
                        }
                    }
                }
            }
            return subWidth;
        }

        /// <summary>
        /// Draws the span marker named by the cell's first value, 5 pixels into its slot. point is
        /// a copy, so only the returned width moves the caller.
        /// </summary>
        private int DrawSpans(OwnerDrawCellEventArgs e, DataTable table, Point point, string[] subCols, int subWidth, string[] widths, int i, MeasurementDirection rowDir)
        {
            if (ShowSpanImages)
            {
                string spanInfo = subCols[0];
                point.X = point.X + 5;
                subWidth = Convert.ToInt32(widths[i]);
                // For B-A rows, unless only B-A traces are selected, the start and end images are
                // swapped: a SpanEnd value shows the start image and a SpanStart value shows the
                // end image.
                if (!((EventTable)table).IsOnlyBaTraceSelected && rowDir == MeasurementDirection.BA)
                {
                    if (spanInfo == "SpanEnd")
                    {
                        e.Graphics.DrawImage(Resources.SpanStart_16, point);
                    }
                    else if (spanInfo == "SpanStartEnd")
                    {
                        e.Graphics.DrawImage(Resources.SpanStartEnd_16, point);
                    }
                    else if (spanInfo == "SpanStart")
                    {
                        e.Graphics.DrawImage(Resources.SpanEnd_16, point);
                    }
                }
                else
                {
                    if (spanInfo == "SpanStart")
                    {
                        e.Graphics.DrawImage(Resources.SpanStart_16, point);
                    }
                    else if (spanInfo == "SpanStartEnd")
                    {
                        e.Graphics.DrawImage(Resources.SpanStartEnd_16, point);
                    }
                    else if (spanInfo == "SpanEnd")
                    {
                        e.Graphics.DrawImage(Resources.SpanEnd_16, point);
                    }
                }
            }
            return subWidth;
        }

        /// <summary>
        /// Draws the event position, relative to the reference when that view is on. With
        /// ShowBToAPosition set, the position is turned into a distance from the far end by
        /// subtracting it from the row's Span length. Example: 25.000 minus 3.250 gives 21.750 at a
        /// precision of 3.
        /// </summary>
        private int DrawEventPosition(OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect, bool isSelected, bool refBdr, int subWidth, string[] widths, int i, string[] refCols, string[] subCols, bool inTrace, bool isStatisticRow, bool isModified, ref string tempStr)
        {
            if (!ShowEventPosition)
            {
                return subWidth;
            }
            subWidth = Convert.ToInt32(widths[i]);
            tempStr = DisplayValue(e, refCols, subCols, tempStr, i, true, OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue, refBdr);

            if (!ShowBToAPosition)
            {
                DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, inTrace, isStatisticRow, isSelected);
            }
            else
            {
                if (Rows[e.Row].DataSource != null)
                {
                    DataRow dataRow = ((DataRowView)Rows[e.Row].DataSource).Row;

                    if (dataRow["Span length"] != DBNull.Value)
                    {
                        double b_a_position = Convert.ToDouble(dataRow["Span length"].ToString()) - Convert.ToDouble(tempStr);
                        tempStr = b_a_position.ToString("F" + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue.ToString());
                    }
                }

                DrawString(e, ref point, ref rect, Verdict.Pass, tempStr, subWidth, inTrace, isStatisticRow, isSelected);
            }

            if (isModified && ServiceRepository.ApplicationSetting.ShowVisualClue)
            {
                if (!string.IsNullOrEmpty(tempStr))
                {
                    SizeF visualClueSize = e.Graphics.MeasureString(tempStr, this.Font);
                    e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, this.Font, Brushes.Red, new Point(point.X + (int)visualClueSize.Width, point.Y));
                }
            }

            return subWidth;
        }
        /// <summary>
        /// Compares, as strings, the wavelength of the row's measurement with that of the reference
        /// row (7 for a BDR reference, otherwise 5). Two rows without an extended measurement both
        /// give null and count as matched.
        /// </summary>
        private bool WavelengthMatchedWithReferenceMeasure(int rowNumber, bool refBdr)
        {
            string refWavelength = refBdr ? (((DataRowView)Rows[7].DataSource).Row["Measurement_Object"] as IExtendedMeasurement)?.MeasurementWavelength.ToString() : (((DataRowView)Rows[5].DataSource).Row["Measurement_Object"] as IExtendedMeasurement)?.MeasurementWavelength.ToString();

            string refRowWavelength = (((DataRowView)Rows[rowNumber].DataSource).Row["Measurement_Object"] as IExtendedMeasurement)?.MeasurementWavelength.ToString();

            return refRowWavelength == refWavelength;
        }

        /// <summary>
        /// Returns the raw value unless relative display is on and a reference exists; rows after
        /// the reference row then get the difference from it. Example: reference 12.345, value
        /// 12.500 and precision 3 give 0.155. With a BDR reference, rows 5 and 7 show raw values
        /// while row 6 and later rows are relative.
        /// </summary>
        private string DisplayValue(OwnerDrawCellEventArgs e, string[] refCols, string[] subCols, string tempStr, int i, bool isMatched, int significantDigit, bool refBdr)
        {
            if (this.ShowValueRelativeToReference && this.hasReference)
            {
                if (refBdr)
                {
                    if (e.Row > FIXED_ROWS && e.Row != FIXED_ROWS + 2)
                    {
                        tempStr = GetValueToReferenceDisplayValue(refCols, subCols, i, isMatched, significantDigit, tempStr);
                    }
                    else
                    {
                        tempStr = subCols[i];
                    }
                }
                else
                {
                    tempStr = e.Row > FIXED_ROWS ? GetValueToReferenceDisplayValue(refCols, subCols, i, isMatched, significantDigit, tempStr) : subCols[i];
                }
            }
            else
            {
                tempStr = subCols[i];
            }
            return tempStr;
        }

        /// <summary>
        /// Returns '---' unless both rows split into the same number of values, the wavelengths
        /// match and both values parse. tempStr is returned unchanged only when refCols is null.
        /// </summary>
        private string GetValueToReferenceDisplayValue(string[] refCols, string[] subCols, int i, bool isMatched, int significantDigit, string tempStr)
        {
            if (refCols != null)
            {
                tempStr = "---";
                if (refCols.Length == subCols.Length & isMatched)
                {
                    double refValue, newValue;
                    bool be = double.TryParse(refCols[i], out refValue);
                    if (double.TryParse(subCols[i], out newValue) & be)
                    {
                        tempStr = (newValue - refValue).ToString("F" + significantDigit.ToString());
                    }
                }
            }
            return tempStr;
        }

        //Function to display the value in the column processed, highlighted according to its status
        private void DrawString(OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect, Verdict status, string tempStr, int subWidth, bool inTrace, bool isStatisticRow, bool isSelected)
        {
            point.X += 10;
            subWidth += 10;

            // Statistic rows get plain text only, white when selected so it stays readable on the
            // selection highlight.
            if (isStatisticRow)
            {
                e.Graphics.DrawString(tempStr, Font, isSelected ? Brushes.White : Brushes.Black, point);
                return;
            }
            Color color = Color.Black;

            if (!inTrace)
            {
                color = Color.Gray;
            }


            // Header rows (below FIXED_ROWS) are always drawn in black, whatever the verdict.
            if (e.Row >= FIXED_ROWS)
            {
                if (status == Verdict.Warning)
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        if (isSelected)
                        {
                            using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Yellow)))
                            {
                                e.Graphics.FillRectangle(fillBrush, point.X, point.Y + 0.1F, subWidth + 0, Rows[e.Row].Height - 3);
                            }
                            e.Graphics.DrawString(tempStr, Font, Brushes.Black, point);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(Brushes.Yellow, point.X, point.Y, subWidth + 0, rect.Height);
                            using (SolidBrush textBrush = new SolidBrush(color))
                            {
                                e.Graphics.DrawString(tempStr, Font, textBrush, point);
                            }
                        }
                    }
                }
                else if (status == Verdict.Fail)
                {
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        if (isSelected)
                        {
                            using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Red)))
                            {
                                e.Graphics.FillRectangle(fillBrush, point.X, point.Y + 0.1F, subWidth + 0, Rows[e.Row].Height - 3);
                            }
                            e.Graphics.DrawString(tempStr, Font, Brushes.White, point);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(Brushes.Red, point.X, point.Y, subWidth + 0, rect.Height);
                            e.Graphics.DrawString(tempStr, Font, Brushes.White, point);
                        }
                    }
                }
                else
                {
                    if (isSelected)
                    {
                        if (status == Verdict.Fail && !string.IsNullOrEmpty(tempStr))
                        {
                            using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Red)))
                            {
                                e.Graphics.FillRectangle(fillBrush, point.X, point.Y + 0.5F, subWidth + 0, Rows[e.Row].Height - 3);
                            }
                            e.Graphics.DrawString(tempStr, Font, Brushes.White, point);
                        }
                        else if (status == Verdict.Warning && !string.IsNullOrEmpty(tempStr))
                        {
                            using (SolidBrush fillBrush = new SolidBrush(ControlPaint.LightLight(Color.Yellow)))
                            {
                                e.Graphics.FillRectangle(fillBrush, point.X, point.Y + 0.5F, subWidth + 0, Rows[e.Row].Height - 3);
                            }
                            e.Graphics.DrawString(tempStr, Font, Brushes.Black, point);
                        }
                        else
                        {
                            e.Graphics.DrawString(tempStr, Font, Brushes.White, point);
                        }
                    }
                    else
                    {
                        using (SolidBrush textBrush = new SolidBrush(color))
                        {
                            e.Graphics.DrawString(tempStr, Font, textBrush, point);
                        }
                    }
                }
            }
            else
            {
                e.Graphics.DrawString(tempStr, Font, Brushes.Black, point);
            }
        }

        /// <summary>
        /// Counts data rows, leaving out the trailing statistics rows when they are shown, and
        /// returns 0 for a null table. Example: 12 table rows with statistics on give 9.
        /// </summary>
        protected int GetRowCount(DataTable table)
        {
            int rowCount = 0;
            if (table != null)
            {
                if (this.ShowEventSectionStatistics)
                {
                    rowCount = table.Rows.Count - STATISTIC_ROWS;
                }
                else
                {
                    rowCount = table.Rows.Count;
                }
            }
            return rowCount;
        }

        //Function to Fill The Column Header of the Data Grid
        private void FillFixedColumnHeaders()
        {
            // FillHeader puts each fixed column's name in row 0 and a second caption in rows 1 to
            // 4. Because the four lower cells are equal, FixedOnly merging joins them under the
            // name.
            string columnName = ServiceRepository.ResourceManager.GetString("Identifiers");
            FillHeader(0, columnName, columnName);

            FillHeader(1, FIXED_ROWS - 1, columnName, " ");
            Cols[columnName].Visible = OtdrPlugSettings.ShowFiberIDColumn;

            FillHeader(0, Otdr.Properties.Resource.EventTable_Pass_FailColumn, Otdr.Properties.Resource.EventTable_Pass_FailColumn);
            FillHeader(1, FIXED_ROWS - 1, Otdr.Properties.Resource.EventTable_Pass_FailColumn, " ");
            Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].Visible = OtdrPlugSettings.ShowPassFailStatusColumn;

            FillHeader(0, Otdr.Properties.Resource.WaveLength, "λ");
            FillHeader(1, FIXED_ROWS - 1, Otdr.Properties.Resource.WaveLength, Otdr.Properties.Resource.ColumnTitle_nm);

            if (Cols.Contains(Otdr.Properties.Resource.WaveLength))
            {
                Cols[Otdr.Properties.Resource.WaveLength].TextAlign = TextAlignEnum.CenterBottom;
            }

            Cols[Otdr.Properties.Resource.WaveLength].Visible = OtdrPlugSettings.ShowWavelengthColumn;

            FillHeader(0, Otdr.Properties.Resource.EventTable_DirectionColumn, Otdr.Properties.Resource.EventTable_DirectionColumn);

            FillHeader(1, FIXED_ROWS - 1, Otdr.Properties.Resource.EventTable_DirectionColumn, " ");

            if (Cols.Contains(Otdr.Properties.Resource.EventTable_DirectionColumn))
            {
                Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].TextAlign = TextAlignEnum.CenterBottom;
                // The Direction column is at least 60 pixels wide, or as wide as the bidirectional
                // average label plus 5 if that is wider. That label is what CreateDataMap shows
                // for Bidir rows.
                int defaultDirWidth = 60;
                using (Graphics mesureGraphics = this.CreateGraphics())
                {
                    int bdirWidth = Convert.ToInt32(mesureGraphics.MeasureString(Otdr.Properties.Resource.Otdr_Average, this.Font).Width) + 5;

                    if (bdirWidth > defaultDirWidth)
                    {
                        defaultDirWidth = bdirWidth;
                    }
                }
                Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].Width = defaultDirWidth;
            }

            Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].Visible = OtdrPlugSettings.ShowDirectionColumn;

            // The first FIXED_COLS columns stay in place while the event and section columns
            // scroll.
            Cols.Frozen = FIXED_COLS;

            // These helper columns hold the data that drawing, spans, tooltips and filters read,
            // such as the measurement object, SpanStartEnd and the display flags. They are never
            // shown. The whole list is applied only when MeasurementID exists.
            if (Cols.Contains("MeasurementID"))
            {
                Cols["MeasurementID"].Visible = false;
                Cols["Measurement_Object"].Visible = false;
                Cols["Fiber Code"].Visible = false;
                Cols["Pulse"].Visible = false;
                Cols["SpanStartEnd"].Visible = false;
                Cols["is Refrence"].Visible = false;
                Cols["Order"].Visible = false;
                Cols["OnlyB_A"].Visible = false;
                Cols["IsBidirectionalRow"].Visible = false;
                Cols["IsStatasticRow"].Visible = false;
                Cols["Span length"].Visible = false;
                Cols["FiberId"].Visible = false;
                Cols["isDisplay"].Visible = false;
            }

            if (Cols.Contains(columnName))
            {
                this.Cols[columnName].StyleFixedDisplay.BackColor = Color.OldLace;
                this.Cols[columnName].StyleDisplay.BackColor = Color.White;

                this.Cols[columnName].Width = GetColumnWidth(columnName);
            }

            if (Cols.Contains(Otdr.Properties.Resource.EventTable_Pass_FailColumn))
            {
                this.Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].StyleFixedDisplay.BackColor = Color.OldLace;
                this.Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].StyleDisplay.BackColor = Color.White;

                this.Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].Width = GetColumnWidth(Otdr.Properties.Resource.EventTable_Pass_FailColumn);
            }

            if (Cols.Contains(Otdr.Properties.Resource.WaveLength))
            {
                this.Cols[Otdr.Properties.Resource.WaveLength].StyleFixedDisplay.BackColor = Color.OldLace;
                this.Cols[Otdr.Properties.Resource.WaveLength].StyleDisplay.BackColor = Color.White;

                // The wavelength column is always 60 pixels wide, while the identifier and
                // pass/fail columns are sized to their bold titles.
                this.Cols[Otdr.Properties.Resource.WaveLength].Width = 60;
            }

            if (Cols.Contains(Otdr.Properties.Resource.EventTable_DirectionColumn))
            {
                this.Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].StyleFixedDisplay.BackColor = Color.OldLace;
                this.Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].StyleDisplay.BackColor = Color.White;
                this.Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].StyleDisplay.TextAlign = TextAlignEnum.GeneralCenter;
            }
        }

        /// <summary>
        /// Returns the bold text width of the column's name plus 10 pixels, or 0 when the column is
        /// absent.
        /// </summary>
        private int GetColumnWidth(string columnName)
        {
            int width = 0;
            if (Cols.Contains(columnName))
            {
                width = Convert.ToInt32(TextRenderer.MeasureText(columnName, new Font(this.Font, FontStyle.Bold)).Width) + 10;
            }
            return width;
        }
        //Function to Fill the header for Event type columns
        private void FillEventColumnHeader()
        {
            // Fills the five header rows of every EventN column from its caption: the numbered
            // title, the caption's row-1 text, the position in row 2 (only for A-to-B auto
            // matching), the sub-column titles and the units. Events inside the span range get
            // consecutive numbers, and those outside get an unnumbered title.
            DataTable table = this.DataSource as EventTable;
            if (table == null)
            {
                return;
            }

            //Event Description special.
            int firstSpan = -1;
            // firstSpan and lastSpan become the smallest start and the largest end over the data
            // rows' 'start|end' SpanStartEnd values. With a reference, only the first row (the
            // reference) is read. Example: '2|6' and '3|8' give 2 and 8.
            int lastSpan = 0;
            {
                int count = GetRowCount(table);
                for (int i = 0; i < count; i++)
                {
                    string text = table.Rows[i]["SpanStartEnd"].ToString();
                    string[] start = text.Split("|".ToCharArray());
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (firstSpan == -1)
                        {
                            int.TryParse(start[0], out firstSpan);
                        }
                        else
                        {
                            if (Convert.ToInt32(start[0]) < firstSpan)
                            {
                                firstSpan = Convert.ToInt32(start[0]);
                            }
                        }
                        if (start.GetLength(0) >= 2 && Convert.ToInt32(start[1]) > lastSpan)
                        {
                            int.TryParse(start[1], out lastSpan);
                        }
                    }
                    if (hasReference)
                    {
                        break;
                    }
                }
            }
            // Without any span, every column with a positive start position counts as inside,
            // because lastSpan stays 0.
            if (firstSpan == -1)
            {
                firstSpan = 0;
            }
            int start_pos = 0;
            int end_pos = 0;

            int showColumnIndex = 0;
            for (int i = 1; i < Cols.Count; i++)
            {
                if (this.Cols["Event" + i.ToString()] != null)
                {
                    string colName = "Event" + i.ToString();
                    if (table.Columns.Contains(colName))
                    {
                        this.Cols[colName].Visible = this.ShowEvent;

                        string caption = table.Columns[colName].Caption;
                        string[] header = caption.Split("@".ToCharArray());

                        // Captions with more than five '@' parts are laid out. Part 0 is the start
                        // position, 1 the row-1 text, 2 the distance, 3 the sub-column titles, 4
                        // the unit pattern and 6 the name shown in brackets.
                        if (header.Length > 5)
                        {
                            start_pos = Convert.ToInt16(header[0]);
                            double dist = Convert.ToDouble(header[2]);
                            // Example: with a span from 2 to 8, columns with start positions 2, 3
                            // and 5 are titled Event 1, Event 2 and Event 3, while start position
                            // 1 shows only 'Event (name)'.
                            if (start_pos > 0 && start_pos >= firstSpan && (start_pos <= lastSpan || lastSpan == 0))
                            {
                                showColumnIndex = showColumnIndex + 1;
                                FillHeader(0, colName, Otdr.Properties.Resource.Event + " " + showColumnIndex.ToString() + " (" + header[6] + ")");
                            }
                            else
                            {
                                FillHeader(0, colName, Otdr.Properties.Resource.Event + " (" + header[6] + ")");
                            }

                            string distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();

                            string posValue = FormatValue(dist, this.otdrProperties.DistanceAndLengthPrecisionValue);
                            // The literal 'unit' in the caption's unit part is replaced by the
                            // name of the current distance unit.
                            string posUnit = header[4].Replace("unit", distanceUnit);
                            FillHeader(1, colName, header[1]);
                            // Row 2 shows the position only for A-to-B automatic matching.
                            // Otherwise it is blanked and the whole row is hidden, and every event
                            // column makes the same choice.
                            if (this.otdrProperties.EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.AutoMatchAtoB)
                            {
                                FillHeader(2, colName, posValue + " " + distanceUnit);
                                Rows[2].Visible = true;
                            }
                            else
                            {
                                FillHeader(2, colName, " ");
                                Rows[2].Visible = false;
                            }
                            FillHeader(3, colName, header[3]);
                            FillHeader(4, colName, posUnit);

                            SetColumnWidth(caption, true, colName);
                        }
                        Cols[colName].TextAlign = TextAlignEnum.LeftBottom;
                        // Event columns whose start position is 0 or more get the blue header and
                        // cell colors, and others stay white.
                        if (start_pos >= 0)
                        {
                            this.Cols[colName].StyleFixedDisplay.BackColor = Color.FromArgb(153, 204, 255);
                            this.Cols[colName].StyleDisplay.BackColor = Color.FromArgb(204, 236, 255);
                        }
                        else
                        {
                            this.Cols[colName].StyleFixedDisplay.BackColor = Color.White;
                            this.Cols[colName].StyleDisplay.BackColor = Color.White;
                        }
                        // The companion EventNEvent_Object column holds the PhysicalEvent that the
                        // merged-event verdicts read. It is always hidden.
                        this.Cols[colName + "Event_Object"].Visible = false;
                    }
                }
            }
        }

        private void FillStatisticsHeader()
        {
            // Statistics captions are split on '|'. Parts 0 to 2 fill header rows 0 to 2, and part
            // 3 fills rows 3 and 4. The width setter depends on whether the caption contains the
            // event text.
            DataTable table = this.DataSource as DataTable;
            // Allowing merging on rows 0 to 2 lets neighbouring statistics columns with the same
            // group caption share one header cell across columns.
            this.Rows[0].AllowMerging = true;
            this.Rows[1].AllowMerging = true;
            this.Rows[2].AllowMerging = true;
            for (int i = FIXED_COLS; i < this.Cols.Count; i++)
            {
                if (this.Cols[i].Name.Contains("Statistics"))
                {
                    string colName = this.Cols[i].Name;
                    if (table != null)
                    {
                        int index = table.Columns.IndexOf(colName);
                        string fullName = string.Empty;
                        if (index >= 0)
                        {
                            fullName = table.Columns[index].Caption;
                        }
                        string[] columns = fullName.Split("|".ToCharArray());

                        if (columns.Length != 0)
                        {
                            FillHeader(0, colName, columns[0]);
                            FillHeader(1, colName, columns[1]);
                            FillHeader(2, colName, columns[2]);

                            FillHeader(3, FIXED_ROWS - 1, colName, columns[3]);
                            if (fullName.Contains(Otdr.Properties.Resource.Event))
                            {
                                SetColumnWidthForEventStatistics(this.Cols[i]);
                            }
                            else
                            {
                                SetColumnWidthForSectionStatistics(this.Cols[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the display width from the first Statistics column found in the table, which is not
        /// necessarily this one. Its caption's second '@' part lists the widths, and the first
        /// width is used when this column's name contains Loss or Refl and the first part has at
        /// least two titles. Without such a caption, the default event column width applies.
        /// </summary>
        private void SetColumnWidthForEventStatistics(Column statisticsColumn)
        {
            //Statistics header must display the complete text, so the width is taken from the Caption of the data Column.

            string columnCaption = String.Empty;

            DataTable data = (DataTable)this.DataSource;

            for (int j = 0; j < data.Columns.Count; j++)
            {

                if (data.Columns[j].ColumnName.Contains("Statistics"))
                {
                    columnCaption = data.Columns[j].Caption;
                    break;
                }
            }

            if (!String.IsNullOrEmpty(columnCaption))
            {

                string[] columnDetails = columnCaption.Split("@".ToCharArray());

                //sub column widths
                string[] othWidths = columnDetails[1].TrimEnd([]).Split("|".ToCharArray());

                //sub column headers
                string[] othCols = columnDetails[0].Split("|".ToCharArray());

                for (int i = 0; i < othCols.GetLength(0) - 1; i++)
                {
                    if (statisticsColumn.Name.Contains("Loss"))
                    {
                        statisticsColumn.WidthDisplay = Convert.ToInt32(othWidths[i]);
                        break;
                    }
                    else if (statisticsColumn.Name.Contains("Refl"))
                    {
                        statisticsColumn.WidthDisplay = Convert.ToInt32(othWidths[i]);
                        break;
                    }
                }
            }
            else statisticsColumn.WidthDisplay = Convert.ToInt32(Otdr.Properties.Resource.DefaultEventColumnWidth);

        }

        /// <summary>
        /// Works like the event version, with Attenuation in place of Refl and the default section
        /// column width as the fallback.
        /// </summary>
        private void SetColumnWidthForSectionStatistics(Column statisticsColumn)
        {
            //Statistics header must display the complete text, so the width is taken from the Caption of the data Column.

            string columnCaption = String.Empty;

            DataTable data = (DataTable)this.DataSource;

            for (int j = 0; j < data.Columns.Count; j++)
            {

                if (data.Columns[j].ColumnName.Contains("Statistics"))
                {
                    columnCaption = data.Columns[j].Caption;
                    break;
                }
            }

            if (!String.IsNullOrEmpty(columnCaption))
            {
                string[] columnDetails = columnCaption.Split("@".ToCharArray());

                //sub column widths
                string[] othWidths = columnDetails[1].Split("|".ToCharArray());

                //sub column headers
                string[] othCols = columnDetails[0].Split("|".ToCharArray());

                for (int i = 0; i < othCols.GetLength(0) - 1; i++)
                {
                    if (statisticsColumn.Name.Contains("Loss"))
                    {
                        statisticsColumn.WidthDisplay = Convert.ToInt32(othWidths[i]);
                        break;
                    }
                    else if (statisticsColumn.Name.Contains("Attenuation"))
                    {
                        statisticsColumn.WidthDisplay = Convert.ToInt32(othWidths[i]);
                        break;
                    }
                }
            }
            else statisticsColumn.WidthDisplay = Convert.ToInt32(Otdr.Properties.Resource.DefaultSectionColumnWidth);

        }


        /// <summary>
        /// Pass/Fail cells store a verdict name and are shown only as the matching image. Direction
        /// cells store a MeasurementDirection, which the data map displays as the A-B, B-A or
        /// average text.
        /// </summary>
        private void CreateDataMap()
        {
            if (Cols.Contains(Otdr.Properties.Resource.EventTable_Pass_FailColumn))
            {
                ListDictionary dataMap = new ListDictionary { { Verdict.Fail.ToString(), Resources.Fail_Image }, { Verdict.Pass.ToString(), Resources.pass_Image }, { Verdict.Warning.ToString(), Resources.Warning_Image } };
                Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].DataType = typeof(System.Drawing.Image);
                Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].Style.ImageMap = dataMap;
                Cols[Otdr.Properties.Resource.EventTable_Pass_FailColumn].Style.Display = DisplayEnum.ImageOnly;
            }

            if (Cols.Contains(Otdr.Properties.Resource.EventTable_DirectionColumn))
            {
                ListDictionary dataMap = new ListDictionary { { MeasurementDirection.AB, Otdr.Properties.Resource.AToBDirection }, { MeasurementDirection.BA, Otdr.Properties.Resource.BToADirection }, { MeasurementDirection.Bidir, Otdr.Properties.Resource.Otdr_Average } };
                Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].DataMap = dataMap;
                Cols[Otdr.Properties.Resource.EventTable_DirectionColumn].Style.TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// Unparsable values format as zero. Example: 12.3456 with 3 digits gives '12.346'.
        /// </summary>
        private string FormatValue(object value, int significantDigit)
        {
            double dblValue;
            double.TryParse(value.ToString(), out dblValue);
            return dblValue.ToString("F" + significantDigit.ToString());
        }


        /// <summary>
        /// Computes a column width from the visible sub-columns in its caption, matching the space
        /// the drawing uses. Each shown value takes its width plus 10 pixels (spans plus 5; type is
        /// always counted). Example for an event: Position 60, Type image 50 and Loss 40 give 70 +
        /// 60 + 50 = 180. The result is then raised to a default and to the column title's width
        /// plus 10.
        /// </summary>
        private void SetColumnWidth(string caption, bool isEventCol, string columnName)
        {
            string[] headers = caption.Split("@".ToCharArray());
            string[] subCols;
            int calcualtedwidth = 0;
            if (isEventCol)
            {
                //calculate the event column width
                subCols = headers[3].Split("|".ToCharArray());

                // The event default is the row-1 header text width plus 20 when a Type sub-column
                // exists, and the resource default otherwise.
                bool isNoType = true;
                foreach (string subCol in subCols)
                {
                    if (subCol == Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type"))
                    {
                        isNoType = false;
                        break;
                    }
                }
                int defaultEventWidth;
                if (!isNoType)
                {
                    using (Graphics mesureGraphics = CreateGraphics())
                    {
                        Font Font = this.Font;
                        defaultEventWidth = (int)mesureGraphics.MeasureString(headers[1], Font).Width + 20;
                    }
                }
                else
                {
                    defaultEventWidth = Convert.ToInt32(Otdr.Properties.Resource.DefaultEventColumnWidth);
                }

                //calculated width
                string[] othWidths = headers[5].Split("|".ToCharArray());
                // The loop stops before the last title, so the last sub-column adds no width.
                for (int i = 0; i < subCols.GetLength(0) - 1; i++)
                {
                    if (subCols[i] == Otdr.Properties.Resource.Position || subCols[i].Contains(Otdr.Properties.Resource.PositionTitle) && ShowMergeDetails)
                    {
                        if (ShowEventPosition)
                        {
                            calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                        }
                    }
                    else if (subCols[i] == "Spans")
                    {
                        if (ShowSpanImages)
                        {
                            calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 5;
                        }
                    }
                    else if (subCols[i] == Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type"))
                    {
                        calcualtedwidth = calcualtedwidth + (OtdrPlugSettings.DisplayEventTypeAsText ? Convert.ToInt32(othWidths[i]) : TYPE_IMAGE_WIDTH);
                        calcualtedwidth = calcualtedwidth + 10;
                    }
                    else if (subCols[i] == Otdr.Properties.Resource.Loss || subCols[i].Contains(Otdr.Properties.Resource.Loss) && ShowMergeDetails)
                    {
                        if (ShowEventLoss)
                        {
                            calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                        }
                    }
                    else if (subCols[i] == "Macrobend")
                    {
                        if (ShowMacrobend)
                        {
                            calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                        }
                    }
                    else if (subCols[i] == Otdr.Properties.Resource.Reflectance || subCols[i].Contains(Otdr.Properties.Resource.Reflectance) && ShowMergeDetails)
                    {
                        if (ShowReflectance)
                        {
                            calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                        }
                    }
                }

                if (calcualtedwidth == 0 || calcualtedwidth < defaultEventWidth)
                {
                    calcualtedwidth = defaultEventWidth;
                }

                //Check is header wider than the set of columns
                string strEvent = Otdr.Properties.Resource.Event + " " + headers[0] + " (" + headers[6] + ")";
                int evWidth;
                using (Graphics mesureGraphics = CreateGraphics())
                {
                    evWidth = Convert.ToInt32(mesureGraphics.MeasureString(strEvent, Font).Width) + 10;
                }
                // The title measured here uses the raw start position from the caption, not the
                // running number that FillEventColumnHeader shows.
                if (calcualtedwidth < evWidth)
                {
                    calcualtedwidth = evWidth;
                }
            }
            else
            {
                // Sections fall back to the default width only when no sub-column is shown.
                // Otherwise the sum stands, raised to the title width if needed.
                int defaultSectionWidth = Convert.ToInt32(Otdr.Properties.Resource.DefaultSectionColumnWidth);

                if (headers.Length > 1)
                {
                    //calculate the section column width
                    subCols = headers[1].Split("|".ToCharArray());

                    //calculated width
                    string[] othWidths = headers[3].Split("|".ToCharArray());

                    for (int i = 0; i < subCols.GetLength(0) - 1; i++)
                    {
                        if (subCols[i] == Otdr.Properties.Resource.Length)
                        {
                            if (ShowSectionLength)
                            {
                                calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                            }
                        }
                        else if (subCols[i] == Otdr.Properties.Resource.Loss)
                        {
                            if (ShowSectionLoss)
                            {
                                calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                            }
                        }
                        else if (subCols[i] == Otdr.Properties.Resource.Attenuation)
                        {
                            if (ShowAttenuation)
                            {
                                calcualtedwidth = calcualtedwidth + Convert.ToInt32(othWidths[i]) + 10;
                            }
                        }
                    }

                    if (calcualtedwidth == 0)
                    {
                        calcualtedwidth = defaultSectionWidth;
                    }

                    //Check is header wider than the set of columns
                    string strSection = Otdr.Properties.Resource.Section + " (" + headers[4] + ")";
                    int sectionWidth;
                    using (Graphics mesureGraphics = CreateGraphics())
                    {
                        sectionWidth = Convert.ToInt32(mesureGraphics.MeasureString(strSection, Font).Width) + 10;
                    }
                    if (calcualtedwidth < sectionWidth)
                    {
                        calcualtedwidth = sectionWidth;
                    }
                }
            }

            Cols[columnName].Width = calcualtedwidth;
        }

        private void FillSectionHeader()
        {
            // Fills every SectionN header: 'Section (name)' in row 0, the length with its unit in
            // rows 1 and 2 for A-to-B auto matching (blank otherwise), the titles in row 3 and the
            // units in row 4. Section captions use part 0 for the length, 1 for the titles, 2 for
            // the unit pattern and 4 for the name.
            DataTable table = this.DataSource as EventTable;
            if (table != null)
            {
                for (int i = 1; i < this.Cols.Count; i++)
                {
                    if (this.Cols["Section" + i.ToString()] != null)
                    {
                        string colName = "Section" + i.ToString();
                        if (table.Columns.Contains(colName))
                        {
                            this.Cols[colName].Visible = this.ShowSection;

                            string caption = table.Columns[colName].Caption;
                            string[] sectionHeader = caption.Split("@".ToCharArray());
                            if (sectionHeader.Length > 3)
                            {
                                string distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
                                double dist = Convert.ToDouble(sectionHeader[0]);
                                string sectionWidth = dist.ToString("F" + this.otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                                string sectionUnit = sectionHeader[2].Replace("unit", distanceUnit);

                                FillHeader(0, colName, Otdr.Properties.Resource.Section + " (" + sectionHeader[4] + ")");

                                if (otdrProperties.EventMatchingMethod == LinkViewData.LinkViewData.MatchingType.AutoMatchAtoB)
                                {
                                    FillHeader(1, colName, sectionWidth + " " + distanceUnit);
                                    FillHeader(2, colName, sectionWidth + " " + distanceUnit);
                                }
                                else
                                {
                                    FillHeader(1, colName, " ");
                                    FillHeader(2, colName, " ");
                                }
                                FillHeader(3, colName, sectionHeader[1]);
                                FillHeader(4, colName, sectionUnit);

                                SetColumnWidth(caption, false, colName);
                            }
                            this.Cols[colName].TextAlign = TextAlignEnum.LeftBottom;
                            this.Cols[colName].StyleFixedDisplay.BackColor = Color.OldLace;
                            this.Cols[colName].StyleDisplay.BackColor = Color.White;
                            this.Cols[colName + "Event_Object"].Visible = false;
                        }
                    }
                }
            }
        }

        //Function to fill the header from rowNumber 
        private void FillHeader(int rowStart, int rowEnd, string colName, string caption)
        {
            // Writes the caption into rows rowStart to rowEnd of the named column, then turns on
            // merging and centered-bottom fixed alignment for it. Any exception is swallowed, so a
            // failed write leaves the remaining header cells unfilled.
            try
            {
                for (int row = rowStart; row <= rowEnd; row++)
                {
                    this[row, colName] = caption;
                }
                Cols[colName].AllowMerging = true;
                Cols[colName].TextAlignFixed = TextAlignEnum.CenterBottom;
            }
            catch
            {
            }
        }

        //Function to fill the header for the single row with the same column caption
        private void FillHeader(int row, string colName, string caption)
        {
            FillHeader(row, row, colName, caption);
        }

        /// <summary>
        /// Chooses thresholds by event type. Couplers and a null collection give Unknown. Launch
        /// level, echo and reflective fault use the connector loss or reflectance thresholds,
        /// splitters use splitter loss or reflectance, and every other type uses splice loss.
        /// isLossValue picks loss or reflectance, and isBidir picks the bidirectional or
        /// unidirectional loss threshold.
        /// </summary>
        private Verdict GetPassFailStatusForEvent(ThresholdItemCollection thresholds, string eventType, bool isLossValue, double currentValue, bool isBidir)
        {
            Verdict retValue = Verdict.Unknown;

            if (eventType == Otdr.Properties.Resource.Coupler)
            {
                return retValue;
            }

            if (thresholds == null)
            {
                return retValue;
            }

            if (eventType == launchLevel || eventType == echo || eventType == reflective)
            {
                retValue = GetVerdictReflectiveEvent(thresholds, isLossValue, currentValue, isBidir);
            }
            else if (eventType == Otdr.Properties.Resource.Splitter)
            {
                retValue = GetVerdictSplitterEvent(thresholds, isLossValue, currentValue);
            }
            else
            {
                retValue = GetVerdictNonReflectiveEvent(thresholds, currentValue, isBidir);
            }
            return retValue;
        }

        /// <summary>
        /// Rounds half away from zero to the loss precision before comparing, so with precision 2 a
        /// value of 0.125 is judged as 0.13. This path has no loss or reflectance switch, so any
        /// value passed is compared with the splice loss threshold.
        /// </summary>
        private Verdict GetVerdictNonReflectiveEvent(ThresholdItemCollection thresholds, double currentValue, bool isBidir)
        {
            double currentTmpValue = Math.Round(currentValue, this.otdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);

            if (!isBidir)
            {
                return thresholds[Otdr.Properties.Resource.UniDirSpliceLoss].GetVerdict(currentTmpValue);
            }
            return thresholds[Otdr.Properties.Resource.BidirSpliceLoss].GetVerdict(currentTmpValue);
        }

        /// <summary>
        /// Loss is rounded to the loss precision and checked against the bidirectional or
        /// unidirectional connector loss threshold. Reflectance is rounded to its own precision and
        /// checked against the reflectance threshold, with no direction split.
        /// </summary>
        private Verdict GetVerdictReflectiveEvent(ThresholdItemCollection thresholds, bool isLossValue, double currentValue, bool isBidir)
        {
            Verdict retValue;
            if (isLossValue)
            {
                double currentTmpValue = Math.Round(currentValue, this.otdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                retValue = isBidir ? thresholds[Otdr.Properties.Resource.BidirConnectorLoss].GetVerdict(currentTmpValue) : thresholds[Otdr.Properties.Resource.UniDirConnectorLoss].GetVerdict(currentTmpValue);
            }
            else
            {
                double currentReflValue = Math.Round(currentValue, this.otdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                retValue = thresholds[Otdr.Properties.Resource.ReflectanceThreshold].GetVerdict(currentReflValue);
            }
            return retValue;
        }

        /// <summary>
        /// Splitters split the same way, using the splitter loss threshold, which has no
        /// bidirectional variant.
        /// </summary>
        private Verdict GetVerdictSplitterEvent(ThresholdItemCollection thresholds, bool isLossValue, double currentValue)
        {
            Verdict retValue;
            if (isLossValue)
            {
                double currentTmpValue = Math.Round(currentValue, this.otdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero);
                retValue = thresholds[Otdr.Properties.Resource.SplitterLoss].GetVerdict(currentTmpValue);
            }
            else
            {
                double currentReflValue = Math.Round(currentValue, this.otdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero);
                retValue = thresholds[Otdr.Properties.Resource.ReflectanceThreshold].GetVerdict(currentReflValue);
            }
            return retValue;
        }

        /// <summary>
        /// Returns Unknown when thresholds are null or the section is shorter than the minimum
        /// section length fail value. Otherwise the value is rounded to the attenuation precision
        /// and compared with the section attenuation threshold. Example: a minimum of 1.0 and a
        /// length of 0.8 give Unknown whatever the value.
        /// </summary>
        private Verdict GetPassFailStatusForSection(ThresholdItemCollection thresholds, double currentValue, double length)
        {
            Verdict retValue = Verdict.Unknown;

            if (thresholds != null && length >= Convert.ToDouble(thresholds[Otdr.Properties.Resource.MinimumFiberSectionLength].FailValue.DisplayValue))
            {
                double currentAttenValue = Math.Round(currentValue, this.otdrProperties.AttenuationPrecisionValue, MidpointRounding.AwayFromZero);

                retValue = thresholds[Otdr.Properties.Resource.FiberSectionAttenuation].GetVerdict(currentAttenValue);
            }

            return retValue;
        }

        //Makes the comment shorter by breaking comment in multiple parts.
        private static StringBuilder GetComments(string comment, int commentPosition, string[] subCols)
        {
            StringBuilder builder = new StringBuilder();
            int counter = 0;
            if (subCols.GetLength(0) > 2)
            {
                comment = subCols[commentPosition];
            }

            if (comment.Trim() != string.Empty)
            {
                while (counter < comment.Length)
                {
                    int count = comment.Length - counter;
                    if (count <= MAX_COMMENT_WIDTH)
                    {
                        builder.Append(comment.Substring(counter, count));
                        counter = counter + count;
                    }
                    else
                    {
                        string tempString = comment.Substring(counter, MAX_COMMENT_WIDTH);
                        int tempCount;
                        if (tempString.LastIndexOf(" ") >= 0)
                        {
                            tempCount = tempString.LastIndexOf(" ") + 1;
                        }
                        else
                        {
                            tempCount = MAX_COMMENT_WIDTH;
                        }
                        builder.Append(tempString.Substring(0, tempCount) + Environment.NewLine);
                        counter = counter + tempCount;
                    }
                }
            }
            return builder;
        }

        //Shows the complete long comments as tool tips.
        private void ShowComment()
        {
            if (eventToolTip == null)
            {
                eventToolTip = new ToolTip();
            }

            // Moving onto row 0 or column 0, or outside the cells, hides the tooltip and forgets
            // the last cell, so re-entering the same cell shows it again.
            if (this.MouseCol <= 0 || this.MouseRow <= 0)
            {
                eventToolTip.Hide(this);
                this.lastRow = -1;
                this.lastCol = -1;
                return;
            }

            if (lastRow == MouseRow && lastCol == MouseCol)
            {
                return;
            }

            lastRow = MouseRow;
            lastCol = MouseCol;

            DataTable table = (DataTable)this.DataSource;
            Rectangle rect = this.GetCellRect(lastRow, lastCol);

            string columnName = ServiceRepository.ResourceManager.GetString("Identifiers");
            // The identifiers column visibility is re-read from the settings on every cell change.
            Cols[columnName].Visible = OtdrPlugSettings.ShowFiberIDColumn;
            if (this.Cols.Count > lastCol && this.Rows.Count > lastRow && lastCol != -1 && lastRow != -1)
            {
                bool isDirectionColumn = Cols[lastCol].Name.Contains(Otdr.Properties.Resource.EventTable_DirectionColumn);

                if (lastRow >= FIXED_ROWS && lastCol >= FIXED_COLS && this.GetData(lastRow, lastCol) != null)
                {
                    string comment = string.Empty;
                    string colValues = ((object)this.GetData(lastRow, lastCol)).ToString();

                    // The grid column index addresses the DataTable column directly. Captions with
                    // more than five '@' parts are read as event columns with titles in part 3,
                    // and shorter ones with at least two parts as section columns with titles in
                    // part 1.
                    string colName = table.Columns[lastCol].Caption;

                    bool hasMacrobend = colName.Contains("Macrobend");
                    bool hasComment = colName.Contains("Comments");

                    string[] columnDetails = colName.Split("@".ToCharArray());

                    int macrobendPosition = 0;
                    int commentPosition = 0;

                    if (columnDetails.GetLength(0) > 5)
                    {
                        string[] othCols = columnDetails[3].Split("|".ToCharArray());
                        for (int i = 0; i < othCols.GetLength(0); i++)
                        {
                            if (othCols[i] == "Macrobend")
                            {
                                macrobendPosition = i;
                            }
                            else if (othCols[i] == "Comments")
                            {
                                commentPosition = i;
                            }
                        }
                    }
                    else if (columnDetails.GetLength(0) > 1)
                    {
                        string[] othCols = columnDetails[1].Split("|".ToCharArray());
                        for (int i = 0; i < othCols.GetLength(0); i++)
                        {
                            if (othCols[i] == "Macrobend")
                            {
                                macrobendPosition = i;
                            }
                            else if (othCols[i] == "Comments")
                            {
                                commentPosition = i;
                            }
                        }
                    }
                    string[] subCols = colValues.Trim().Split("|".ToCharArray());

                    // When both the macrobend text and the comment are present, they are combined
                    // on two lines. These tooltips stay 5000 ms and start MAX_COMMENT_WIDTH pixels
                    // left of the cell's right edge.
                    if (hasMacrobend && this.ShowMacrobend && hasComment)
                    {
                        string macrobendValue = string.Empty;
                        if (subCols.Length > macrobendPosition)
                        {
                            macrobendValue = subCols[macrobendPosition];
                        }
                        StringBuilder commentValue = GetComments(comment, commentPosition, subCols);
                        string toolTip;
                        if (!string.IsNullOrEmpty(macrobendValue.Trim()) && !string.IsNullOrEmpty(commentValue.ToString().Trim()))
                        {
                            toolTip = macrobendValue + Environment.NewLine + commentValue;
                        }
                        else if (!string.IsNullOrEmpty(macrobendValue.Trim()))
                        {
                            toolTip = macrobendValue;
                        }
                        else
                        {
                            toolTip = commentValue.ToString();
                        }

                        if (!string.IsNullOrEmpty(toolTip) && !string.IsNullOrEmpty(toolTip.Trim()))
                        {
                            eventToolTip.Show(toolTip, this, rect.Right - MAX_COMMENT_WIDTH, rect.Top, 5000);
                        }
                        else
                        {
                            eventToolTip.Hide(this);
                        }
                    }
                    else if (hasMacrobend && this.ShowMacrobend)
                    {
                        if (subCols.Length > macrobendPosition)
                        {
                            comment = subCols[macrobendPosition];
                            if (!string.IsNullOrEmpty(comment) && !string.IsNullOrEmpty(comment.Trim()))
                            {
                                eventToolTip.Show(comment, this, rect.Right - MAX_COMMENT_WIDTH, rect.Top, 5000);
                            }
                            else
                            {
                                eventToolTip.Hide(this);
                            }
                        }
                        else
                        {
                            eventToolTip.Hide(this);
                        }
                    }
                    else if (hasComment)
                    {
                        // Comment-only tooltips start at the cell's right edge instead.
                        StringBuilder commentValue = GetComments(comment, commentPosition, subCols);

                        if (!string.IsNullOrEmpty(commentValue.ToString()) && !string.IsNullOrEmpty(commentValue.ToString().Trim()))
                        {
                            eventToolTip.Show(commentValue.ToString(), this, rect.Right, rect.Top, 5000);
                        }
                        else
                        {
                            eventToolTip.Hide(this);
                        }
                    }
                    else
                    {
                        eventToolTip.Hide(this);
                    }
                }
                else if (isDirectionColumn)
                {
                    if (!((EventTable)table).IsOnlyBaTraceSelected)
                    {
                        if (Rows[lastRow]["OnlyB_A"] != null)
                        {
                            bool isBOnly;
                            bool.TryParse((Rows[lastRow]["OnlyB_A"]).ToString(), out isBOnly);
                            // The note appears under the same conditions as the red marker that
                            // OnOwnerDrawCell draws in the Direction column: a B-A-only data row,
                            // and any selection count other than exactly one measurement.
                            if (isBOnly && lastRow >= FIXED_ROWS && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count != 1)
                            {
                                string comment = Otdr.Properties.Resource.CommentForBADisplay;
                                eventToolTip.Show(comment, this, rect.Right, rect.Top, 5000);
                            }
                            else
                            {
                                eventToolTip.Hide(this);
                            }
                        }
                        else
                        {
                            eventToolTip.Hide(this);
                        }
                    }
                    else
                    {
                        eventToolTip.Hide(this);
                    }
                }
                else if (Cols[lastCol].Name == columnName && Cols[columnName].Visible && lastRow >= FIXED_ROWS)
                {
                    string fiberId = ((object)this.GetData(lastRow, lastCol)).ToString();
                    if (TextRenderer.MeasureText(fiberId, this.Font).Width > Cols[lastCol].Width)
                    {
                        if (!string.IsNullOrEmpty(fiberId))
                        {
                            // The tooltip's x is moved left of the cell's right edge by the id's
                            // character count, used as pixels.
                            int left = rect.Right - fiberId.Length;
                            eventToolTip.Show(fiberId, this, left, rect.Top, 5000);
                        }
                        else
                        {
                            eventToolTip.Hide(this);
                        }
                    }
                    else
                    {
                        eventToolTip.Hide(this);
                    }
                }
                else
                {
                    eventToolTip.Hide(this);
                }
            }
        }

        /// <summary>
        /// When the click lands on a value in an event, section or statistics cell,
        /// SelectEventSection moves the selection to the row that value came from. The base handler
        /// is then skipped so it cannot override that selection. Exceptions from the hit test are
        /// swallowed, leaving the click unhandled.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                HitTestInfo hti = this.HitTest(e.X, e.Y);
                if (hti.Row != -1 && hti.Column != -1 && !SelectEventSection(hti.Row, hti.Column, e.X, true))
                {
                    base.OnMouseUp(e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After arrow-key navigation lands on a single cell, the value selection runs again as if
        /// the cell were clicked 10 pixels from its left edge, without width checks. An event cell
        /// therefore jumps to the row of its first shown position, loss or reflectance value that
        /// has a row number.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
            {
                if (this.Selection.IsSingleCell)
                {
                    Rectangle rect = GetCellRectDisplay(this.Selection.r1, this.Selection.c1);
                    SelectEventSection(this.Selection.r1, this.Selection.c1, rect.X + 10, false);
                }
            }
        }

        /// <summary>
        /// Maps a click in an event, section or statistics cell to a selection. The cell's table
        /// value is split at '@' into values and row numbers, both '|'-separated, and xPos becomes
        /// an offset from the cell's left edge. Returns true when the cell was handled, and any
        /// exception gives false.
        /// </summary>
        private bool SelectEventSection(int row, int column, int xPos, bool checkWidths)
        {
            bool retValue = false;
            try
            {
                bool isStatisticRow = false;
                bool isEventColumn = Cols[column].Name.Contains("Event");
                bool isSectionColumn = Cols[column].Name.Contains("Section");
                bool isStatisticColumn = Cols[column].Name.Contains("Statistics");

                // Only the third-to-last and second-to-last rows count as statistic rows here; a
                // click on the final row is handled like data.
                if (this.ShowEventSectionStatistics && row >= this.Rows.Count - STATISTIC_ROWS && (row != (this.Rows.Count - 1)))
                {
                    isStatisticRow = true;
                }

                if (!isStatisticRow && (isEventColumn | isSectionColumn))
                {
                    Rectangle rect = GetCellRectDisplay(row, column);
                    int left = rect.X;
                    int width = xPos - left;
                    DataTable table = (DataTable)this.DataSource;

                    string[] columnDetails = table.Columns[column].Caption.Split("@".ToCharArray());
                    // The table row is the grid row minus FIXED_ROWS. A header row gives a
                    // negative index, which throws and is caught below, so header clicks return
                    // false.
                    string[] data = table.Rows[row - FIXED_ROWS][column].ToString().Split("@".ToCharArray());
                    string[] subCols = data[0].Trim().Split("|".ToCharArray());
                    string[] rowNumbers = data[1].Trim().Split("|".ToCharArray());

                    if (isEventColumn)
                    {
                        SelectEventCell(column, width, columnDetails, subCols, rowNumbers, checkWidths);
                        retValue = true;
                    }
                    else
                    {
                        SelectSectionCell(column, width, columnDetails, subCols, rowNumbers);

                        retValue = true;
                    }
                }
                else if (isStatisticColumn && !isStatisticRow)
                {
                    // Statistics cells store 'value|column'. The part after the first '|' is the
                    // column index selected in the same row, and a blank part gives 0.
                    int autoWidth_row = Convert.ToString(((DataTable)this.DataSource).Rows[row - FIXED_ROWS][column]).Split('|')[1].Trim() == string.Empty ? 0 : Convert.ToInt32(Convert.ToString(((DataTable)this.DataSource).Rows[row - FIXED_ROWS][column]).Split('|')[1].Trim());
                    if (!string.IsNullOrEmpty(Convert.ToString(autoWidth_row)))
                    {
                        this.Select(row, autoWidth_row);
                        retValue = true;
                    }
                }
                // Only event and section clicks take focus, so later arrow keys reach OnKeyUp.
                if ((isEventColumn | isSectionColumn) && !isStatisticRow)
                {
                    this.Focus();
                }
            }
            catch (Exception)
            {
            }
            return retValue;
        }

        /// <summary>
        /// Walks the shown sub-columns with the same widths the drawing uses, each taking its width
        /// plus 10 pixels. Only position, loss and reflectance carry row numbers. The first of them
        /// whose slot contains xPosition (or simply the first, without width checks) and has a
        /// parseable row number selects grid row number + FIXED_ROWS. Example: with position 60,
        /// type image 50 and loss 40, a click at 140 misses 0 to 70 and 70 to 130 and hits loss at
        /// 130 to 180.
        /// </summary>
        private void SelectEventCell(int column, int xPosition, string[] sects, string[] subCols, string[] rowNumbers, bool checkWidths)
        {
            string[] othWdt = sects[5].TrimEnd([]).Split("|".ToCharArray());
            string[] othCols = sects[3].Split("|".ToCharArray());
            int currentWidth = 0;
            // The bound subCols.Length - FIXED_ROWS + 1 equals subCols.Length - 4, the same count
            // the drawing loop uses.
            for (int i = 0; i < subCols.GetLength(0) - FIXED_ROWS + 1; i++)
            {
                bool foundNumber = false;
                int subWidth = 0;
                string title = othCols[i];
                if (title == Otdr.Properties.Resource.Position || title.Contains(Otdr.Properties.Resource.PositionTitle) && ShowMergeDetails)
                {
                    if (ShowEventPosition)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                else if (title == "Spans")
                {
                    if (ShowSpanImages)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                    }
                }
                else if (title == Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type"))
                {
                    subWidth = OtdrPlugSettings.DisplayEventTypeAsText ? Convert.ToInt32(othWdt[i]) : TYPE_IMAGE_WIDTH;
                }
                else if (title == Otdr.Properties.Resource.Loss || title.Contains(Otdr.Properties.Resource.Loss) && ShowMergeDetails)
                {
                    if (ShowEventLoss)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                else if (title == "Macrobend")
                {
                    if (ShowMacrobend)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                    }
                }
                else if (title == Otdr.Properties.Resource.Reflectance || title.Contains(Otdr.Properties.Resource.Reflectance) && ShowMergeDetails)
                {
                    if (ShowReflectance)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                if (foundNumber)
                {
                    // The slot test excludes both edges, so a click exactly on a boundary selects
                    // nothing from either neighbour.
                    if (!checkWidths || (xPosition > currentWidth && xPosition < currentWidth + subWidth + 10))
                    {
                        int itemNumber;
                        if (int.TryParse(rowNumbers[i], out itemNumber))
                        {
                            this.Select(itemNumber + FIXED_ROWS, column);
                            return;
                        }
                    }
                }
                currentWidth = currentWidth + subWidth;
                if (subWidth > 0)
                {
                    currentWidth = currentWidth + 10;
                }
            }
        }

        /// <summary>
        /// The section version: Length, Loss and Attenuation carry row numbers and are hit-tested
        /// the same way, and width checks always apply. Convert.ToInt16 throws on a blank row
        /// number, and SelectEventSection catches it.
        /// </summary>
        private void SelectSectionCell(int column, int xPosition, string[] sects, string[] subCols, string[] rowNumbers)
        {
            string[] othCols = sects[1].Split("|".ToCharArray());
            string[] othWdt = sects[3].Split("|".ToCharArray());
            int currentWidth = 0;
            for (int i = 0; i < subCols.Length - FIXED_ROWS + 1; i++)
            {
                bool foundNumber = false;
                int subWidth = 0;
                if (othCols[i] == Otdr.Properties.Resource.Length)
                {
                    if (ShowSectionLength)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                else if (othCols[i] == Otdr.Properties.Resource.Loss)
                {
                    if (ShowSectionLoss)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                else if (othCols[i] == Otdr.Properties.Resource.Attenuation)
                {
                    if (ShowAttenuation)
                    {
                        subWidth = Convert.ToInt32(othWdt[i]);
                        foundNumber = true;
                    }
                }
                if (foundNumber && xPosition > currentWidth && xPosition < currentWidth + subWidth + 10)
                {
                    this.Select(Convert.ToInt16(rowNumbers[i]) + FIXED_ROWS, column);
                    return;
                }
                currentWidth = currentWidth + subWidth;
                if (subWidth > 0)
                {
                    currentWidth = currentWidth + 10;
                }
            }
        }

        /// <summary>
        /// Reports whether the mouse is over the event type of an event cell. On header row 1 any
        /// point counts. On data rows the slots before the Type value are added up: Spans add 10
        /// pixels plus their width when non-empty, and other non-empty values add their width plus
        /// 20. The check then tests that mouseX lies within the type slot. addX returns that offset
        /// and eventTypeWidth the slot width plus 20.
        /// </summary>
        internal bool IsCursorOnEventType(int mouseX, out int addX, out int eventTypeWidth)
        {
            addX = eventTypeWidth = 0;
            int row = this.MouseRow;
            int col = this.MouseCol;

            if ((row < FIXED_ROWS) && (row != 1))
            {
                return false;
            }
            if (!Cols[col].Name.Contains("Event"))
            {
                return false;
            }
            if (row == 1)
            {
                return true;
            }
            string[] columnDetails = ((DataTable)((EventTable)this.DataSource)).Columns[col].Caption.Split("@".ToCharArray());
            //sub column widths
            string[] othWdt = columnDetails[5].TrimEnd([]).Split("|".ToCharArray());
            //sub column headers
            string[] othCols = columnDetails[3].Split("|".ToCharArray());
            //sub column values
            string[] subCols = ((object)Rows[row][col]).ToString().Split("|".ToCharArray());
            for (int i = 0; i < othCols.Length; i++)
            {
                if (othCols[i] == "Spans")
                {
                    addX = addX + 10;
                    if (!string.IsNullOrEmpty(subCols[i].Trim()))
                    {
                        addX = addX + Convert.ToInt32(othWdt[i]);
                    }
                }
                else if (othCols[i] != Ralsanex.FastReporter.Common.Properties.Resources.Type && !string.IsNullOrEmpty(subCols[i].Trim()))
                {
                    addX = addX + (Convert.ToInt32(othWdt[i]) + 20);
                }
                else
                {
                    // A blank value before the Type title also lands here and ends the walk with
                    // false, as does a blank type.
                    if (subCols.Length <= i || string.IsNullOrEmpty(subCols[i].Trim()))
                    {
                        return false;
                    }
                    int imageWdt = OtdrPlugSettings.DisplayEventTypeAsText ? Convert.ToInt32(othWdt[i]) : TYPE_IMAGE_WIDTH;
                    if (imageWdt <= 0)
                    {
                        return false;
                    }
                    eventTypeWidth = imageWdt + 20;
                    Rectangle rect = GetCellRect(row, col);
                    if (mouseX < rect.X + addX || mouseX > rect.X + addX + imageWdt)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ShowComment();
            // The selector gets the cell-relative offset from IsCursorOnEventType. On header row 1
            // it spans the whole cell width and is flagged as a header choice.
            if (ShowQuickEventChange && IsCursorOnEventType(e.X, out int x, out int eventTypeWidth))
            {
                Rectangle cellRect = GetCellRect(this.MouseRow, this.MouseCol);
                ShowEventTypeSelector?.Invoke(cellRect.X + x, cellRect.Y, MouseCol, (MouseRow == 1) ? cellRect.Width : eventTypeWidth, GetCellStyleDisplay(this.MouseRow, this.MouseCol).BackColor, MouseRow == 1);
            }
        }

        /// <summary>
        /// Paints every cell. After the base drawing, event and section columns go to the write
        /// methods, direction cells get a B-A-only marker, and statistics cells show their first
        /// value. This method also decides whether a cell is drawn as selected: it must lie inside
        /// the selection and the row's span, and span endpoints excluded by the span flags are left
        /// out. Any exception ends drawing of that cell silently.
        /// </summary>
        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            try
            {
                base.OnOwnerDrawCell(e);
                bool isEventColumn = Cols[e.Col].Name.Contains("Event");
                bool isSectionColumn = Cols[e.Col].Name.Contains("Section");
                bool isDirectionColumn = Cols[e.Col].Name.Contains(Otdr.Properties.Resource.EventTable_DirectionColumn);
                bool isStatisticsColumn = Cols[e.Col].Name.Contains("Statistics");
                bool isSelectedRow = false;
                bool isEventObject = Cols[e.Col].Name.Contains("Event_Object");
                // When column 2 of the row contains the Occurences text, the write methods compute
                // verdicts (isDisplayStyle). Afterwards the cell background is repainted and its
                // raw text drawn plainly.
                bool isFirstRowWritten = ((object)Rows[e.Row][2]).ToString().Contains(Otdr.Properties.Resource.Occurences);


                IMeasurement measurement = Rows[e.Row]["Measurement_Object"] as IMeasurement;
                MeasurementDirection rowDir = MeasurementDirection.Bidir;
                if (Rows[e.Row].DataSource != null && ((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn] != DBNull.Value)
                {
                    rowDir = (MeasurementDirection)((DataRowView)Rows[e.Row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn];
                }

                // For an A-B or B-A row of a measurement with another direction, the measurement
                // with that direction is looked up in the same test file.
                if (measurement != null && rowDir != measurement.Direction && rowDir != MeasurementDirection.Bidir)
                {
                    measurement = measurement.TestFile.Measurements.Find(measure => measure.Direction == rowDir);

                    // If the measurement is not found for the current direction (virtual bi-directional trace)
                    // then take the measurement from Row["Measurement_Object"].

                    if (measurement == null)
                    {
                        measurement = Rows[e.Row]["Measurement_Object"] as IMeasurement;
                    }
                }

                bool spanStart, spanEnd;
                // The span start and end flags come from the measurement chosen above.
                OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out spanStart, out spanEnd, true, false);

                CellRange cellRange = this.Selection;

                if (e.Row >= cellRange.r1 && e.Row <= cellRange.r2 && e.Col >= cellRange.c1 && !(e.Col > cellRange.c2))
                {
                    isSelectedRow = true;
                }

                DataTable table = (DataTable)this.DataSource;
                string colName = Cols[e.Col].Name;
                Rectangle rect = e.Bounds;
                int rowCount = GetRowCount(table);

                // A value is drawn as selected (white, over the highlight) only inside the
                // selection; the span checks below take the cells outside the span out of it.
                bool isMeasurementSelected = isSelectedRow;

                int startSpan = -1;
                int endSpan = 0;

                bool hasRefBDR = false;

                // A BDR reference measurement moves the reference row to BDR_FIXED_ROWS for every
                // write method.
                if (MeasurementManagementModel.CreateInstance().ReferenceMeasurement != null && MeasurementManagementModel.CreateInstance().ReferenceMeasurement.MeasurementType == "BDR")
                {
                    hasRefBDR = true;
                }

                // SpanStartEnd holds 'start|end' event numbers. Without it startSpan stays -1 and
                // endSpan 0, which normally match no EventN column, so the span checks below do
                // nothing.
                if (Rows[e.Row]["SpanStartEnd"] != null)
                {
                    string strSpan = ((object)Rows[e.Row]["SpanStartEnd"]).ToString();
                    string[] spans = strSpan.Split("|".ToCharArray());
                    if (!string.IsNullOrEmpty(strSpan))
                    {
                        int.TryParse(spans[0], out startSpan);
                        if (spans.GetLength(0) >= 2)
                        {
                            int.TryParse(spans[1], out endSpan);
                        }
                    }
                }

                Point point = new Point(rect.Left, rect.Top);
                // Columns left of the start event or right of the end event are never drawn as
                // selected.
                if (Cols["Event" + startSpan.ToString()] != null && e.Col < Cols["Event" + startSpan.ToString()].Index ||
                    (Cols["Event" + endSpan.ToString()] != null && e.Col > Cols["Event" + endSpan.ToString()].Index))
                {
                    isMeasurementSelected = false;
                }

                // For B-A rows, unless only B-A traces are selected, the flags apply crosswise:
                // the start column stays selectable only with spanEnd, and the end column only
                // with spanStart. Other rows use them directly.
                if (measurement != null && !((EventTable)table).IsOnlyBaTraceSelected &&
                    (measurement.Direction == MeasurementDirection.BA || rowDir == MeasurementDirection.BA))
                {
                    //Only checks last and/or first event in selection
                    if (spanEnd || Cols["Event" + startSpan.ToString()] == null || e.Col != Cols["Event" + startSpan.ToString()].Index)
                    {
                        if (spanStart || Cols["Event" + endSpan.ToString()] == null || e.Col != Cols["Event" + endSpan.ToString()].Index)
                        {
                            //Do not mark anything
                        }
                        else
                        {
                            isMeasurementSelected = false;
                        }
                    }
                    else
                    {
                        isMeasurementSelected = false;
                    }
                }
                else
                {
                    if (!spanStart && Cols["Event" + startSpan.ToString()] != null && e.Col == Cols["Event" + startSpan.ToString()].Index ||
                        (!spanEnd && Cols["Event" + endSpan.ToString()] != null && e.Col == Cols["Event" + endSpan.ToString()].Index))
                    {
                        //start or end can not be selected
                        isMeasurementSelected = false;
                    }
                }

                if (isEventColumn && !isEventObject)
                {
                    if (e.Row == 0) //Event_1 (blah, blah) -> has two names in  different colors 
                    {
                        Draw1StFixedRow(e, ref point, ref rect);
                    }
                    else if (e.Row == 1)//Icons
                    {
                        if (!OtdrPlugSettings.DisplayEventTypeAsText) // false means show event types as images 
                        {
                            WriteEventType(e, point);
                        }
                    }
                    else if (e.Text != string.Empty && e.Row > 2)
                    {
                        if (this.ShowEvent)
                        {
                            double waveLength;
                            // If the text parses, the boxed cell value is then unboxed as a
                            // double. If it does not parse, waveLength stays 0.
                            if (double.TryParse(((object)Rows[e.Row][Otdr.Properties.Resource.WaveLength]).ToString(), out waveLength))
                            {
                                waveLength = (double)((object)Rows[e.Row][Otdr.Properties.Resource.WaveLength]);
                            }
                            if (table.Columns.Contains(colName))
                            {
                                WriteToEventColumn(waveLength, e, table, ref point, ref rect, rowCount, colName, isMeasurementSelected, isFirstRowWritten, hasRefBDR);

                                if (table.Columns.Count > e.Col)
                                {
                                    // Widths are recalculated on every paint of a cell, so Show
                                    // flag changes resize columns at the next repaint.
                                    SetColumnWidth(table.Columns[colName].Caption, isEventColumn, colName);
                                }
                            }

                            if (isFirstRowWritten)
                            {
                                e.DrawCell(DrawCellFlags.Background);  //background
                                e.DrawCell(DrawCellFlags.Border); //border
                                DrawString(e, ref point, ref rect, Verdict.Pass, e.Text, 10, true, true, isMeasurementSelected);
                            }
                        }
                        else
                        {
                            // With ShowEvent off, an event column hides itself the first time one
                            // of its data cells is painted.
                            Cols[e.Col].Visible = false;
                        }
                    }
                }
                else if (isSectionColumn && !isEventObject)
                {
                    if (this.ShowSection)
                    {
                        if (e.Row == 0)
                        {
                            Draw1StFixedRow(e, ref point, ref rect);
                        }
                        else
                        {
                            if (table.Columns.Contains(colName))
                            {
                                WriteToSectionColumn(e, table, ref point, ref rect, rowCount, colName, isMeasurementSelected, isFirstRowWritten, hasRefBDR);

                                if (table.Columns.Count > e.Col)
                                {
                                    SetColumnWidth(table.Columns[colName].Caption, isEventColumn, colName);
                                }
                            }

                            if (isFirstRowWritten)
                            {
                                e.DrawCell(DrawCellFlags.Background);  //background
                                e.DrawCell(DrawCellFlags.Border); //border
                                DrawString(e, ref point, ref rect, Verdict.Pass, e.Text, 10, true, true, isMeasurementSelected);
                            }
                        }
                    }
                    else
                    {
                        Cols[e.Col].Visible = false;
                    }
                }
                else if (isDirectionColumn)
                {
                    // The B-A-only marker is drawn only when not only B-A traces are selected, on
                    // data rows, with any selection count other than exactly one measurement.
                    if (!((EventTable)table).IsOnlyBaTraceSelected && (Rows[e.Row]["OnlyB_A"] != null))
                    {
                        bool isOnlyB;
                        bool.TryParse((Rows[e.Row]["OnlyB_A"]).ToString(), out isOnlyB);
                        e.DrawCell();
                        if (isOnlyB && e.Row >= FIXED_ROWS && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count != 1)
                        {
                            Point[] points = new Point[3];
                            points[0] = new Point(rect.Right - 4, rect.Top);
                            points[1] = new Point(rect.Right, rect.Top);
                            points[2] = new Point(rect.Right, rect.Top + 4);
                            e.Graphics.FillPolygon(Brushes.Red, points);
                        }
                    }
                }
                else if (isStatisticsColumn && e.Row >= FIXED_ROWS && table.Rows[e.Row - FIXED_ROWS][e.Col] != null)
                {
                    // Only the value before '|' is drawn; the column index after it is used by
                    // SelectEventSection.
                    string[] columnDataParser = System.Convert.ToString(table.Rows[e.Row - FIXED_ROWS][e.Col]).Split('|');
                    e.DrawCell(DrawCellFlags.Background);  //background
                    e.DrawCell(DrawCellFlags.Border); //border
                    DrawString(e, ref point, ref rect, Verdict.Pass, columnDataParser[0], 10, true, false, isMeasurementSelected);
                }

            }
            catch (Exception)
            { }

        }
        /// <summary>
        /// Draws a title such as 'Event 3 (Connector)' centered, with the part before '(' in bold
        /// and the rest in regular weight. The centering uses the whole text measured in the
        /// regular font. A title without '(' throws on the second part, and OnOwnerDrawCell catches
        /// that.
        /// </summary>
        private void Draw1StFixedRow(OwnerDrawCellEventArgs e, ref Point point, ref Rectangle rect)
        {
            e.DrawCell(DrawCellFlags.Background);  //background
            e.DrawCell(DrawCellFlags.Border); //border

            string str = e.Text;
            string[] eventDescription = str.Split("(".ToCharArray());
            Font boldFont = new Font(Font, FontStyle.Bold);
            SizeF measurement = e.Graphics.MeasureString(str, Font);
            point.X = point.X + (rect.Width / 2) - Convert.ToInt32(measurement.Width / 2);
            e.Graphics.DrawString(eventDescription[0], boldFont, new SolidBrush(Color.Black), point);
            SizeF width_1 = e.Graphics.MeasureString(eventDescription[0], Font);
            point.X = point.X + Convert.ToInt32(width_1.Width);
            e.Graphics.DrawString(" (" + eventDescription[1], Font, new SolidBrush(Color.Black), point);
        }

        /// <summary>
        /// Header row 1 of an event column holds ';'-separated type names. Their images are drawn
        /// left to right, starting 8 pixels before the cell's horizontal center, with a 10-pixel
        /// gap after each. Names without an image are skipped.
        /// </summary>
        private static void WriteEventType(OwnerDrawCellEventArgs e, Point point)
        {
            e.DrawCell(DrawCellFlags.Background);  //background
            e.DrawCell(DrawCellFlags.Border); //border

            string[] evtypes = e.Text.Split(";".ToCharArray());
            int imageWidth;
            Rectangle rect = e.Bounds;
            imageWidth = (rect.Width / 2);
            imageWidth = imageWidth - 8;
            point.X = point.X + imageWidth;
            foreach (string evType in evtypes)
            {
                Image image = OtdrFileProcessing.GetEventImage(evType.Trim());
                if (image != null)
                {
                    e.Graphics.DrawImage(image, point);
                    point.X = point.X + image.Width + 10;
                }

            }
        }

        /// <summary>
        /// In fail-only view, hides rows and columns that show no failure. For each data row, every
        /// event inside the row's span is judged by loss and reflectance and every section by
        /// attenuation, collecting the columns with at least one Fail. Rows whose overall status is
        /// not Fail are hidden, and then every event or section column without a failure is hidden.
        /// Nothing happens when the view is off or both groups are hidden.
        /// </summary>
        private void ShowFailEvents()
        {
            if (OtdrPlugSettings.ViewFailEvents)
            {
                if (ServiceRepository.GetService<ColumnsVisible>().ShowEvent || ServiceRepository.GetService<ColumnsVisible>().ShowSection)
                {
                    List<string> eventColumns = new List<string>();
                    List<string> passEventColumns = new List<string>();
                    List<string> sectionColumns = new List<string>();
                    List<string> passSectionColumns = new List<string>();

                    // These are the starting sub-column indexes. The event indexes are re-read
                    // from each column's caption and carry over between columns, while the section
                    // attenuation index stays 2.
                    int typePosition = 1;
                    int reflectPosition = 4;
                    int lossPosition = 3;
                    int attenuationPosition = 2;

                    // Event columns are names containing 'Event' except the companion
                    // 'Event_Object' columns; section columns are found the same way with
                    // 'Section'.
                    foreach (Column col in this.Cols)
                    {
                        if (col.Name.Contains("Event") && !col.Name.Contains("Event_Object") && !eventColumns.Contains(col.Name))
                        {
                            eventColumns.Add(col.Name);
                        }

                        if (col.Name.Contains("Section") && !col.Name.Contains("Event_Object") && !sectionColumns.Contains(col.Name))
                        {
                            sectionColumns.Add(col.Name);
                        }
                    }

                    for (int row = this.Rows.Fixed; row < this.Rows.Count; row++)
                    {
                        IMeasurement measurement = Rows[row]["Measurement_Object"] as IMeasurement;

                        int startSpan = -1;
                        int endSpan = -1;

                        if (Rows[row]["SpanStartEnd"] != null)
                        {
                            string strSpan = ((object)Rows[row]["SpanStartEnd"]).ToString();
                            string[] spans = strSpan.Split("|".ToCharArray());
                            if (!string.IsNullOrEmpty(strSpan))
                            {
                                int.TryParse(spans[0], out startSpan);
                                if (spans.GetLength(0) >= 2)
                                {
                                    int.TryParse(spans[1], out endSpan);
                                }
                            }
                        }

                        MeasurementDirection rowDir = MeasurementDirection.Bidir;
                        if (Rows[row].DataSource != null && ((DataRowView)Rows[row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn] != DBNull.Value)
                        {
                            rowDir = (MeasurementDirection)((DataRowView)Rows[row].DataSource).Row[Otdr.Properties.Resource.EventTable_DirectionColumn];
                        }

                        ThresholdItemCollection thresholdItemCollection = null;

                        if (measurement != null && rowDir != measurement.Direction && rowDir != MeasurementDirection.Bidir)
                        {
                            thresholdItemCollection = rowDir == MeasurementDirection.AB ? OtdrThresholdOperations.GetMeasurementThresholdAb(measurement) : OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
                        }
                        else if (measurement != null)
                        {
                            thresholdItemCollection = measurement.MeasurementThresholds;
                        }

                        //Checking whether the Fail Events is of Bi-Directional or Mono - Directional
                        if (measurement == null || measurement.Direction != MeasurementDirection.Bidir || OtdrPlugSettings.BiDirectionalDetails || (rowDir != MeasurementDirection.AB && rowDir != MeasurementDirection.BA))
                        {
                            double length = 0;
                            // length holds the row's wavelength. The merged-event calls below
                            // receive it where the drawing code passes waveLength.
                            double.TryParse(((DataRowView)Rows[row].DataSource).Row[Otdr.Properties.Resource.WaveLength].ToString(), out length);

                            bool isBidir = false;
                            try
                            {
                                if (Rows[row].DataSource != null)
                                {
                                    if (rowDir == MeasurementDirection.Bidir || rowDir == MeasurementDirection.Bidir)
                                    {
                                        isBidir = true;
                                    }
                                }
                            }
                            catch (Exception)
                            { }

                            bool spanStart, spanEnd;
                            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out spanStart, out spanEnd, isBidir, false);

                            foreach (string displayedEventCol in eventColumns)
                            {
                                Verdict lossStatus = Verdict.Unknown;
                                Verdict reflStatus = Verdict.Unknown;
                                int itemNumber;
                                int.TryParse(displayedEventCol.Replace("Event", string.Empty).Trim(), out itemNumber);
                                // Only events from startSpan to endSpan inclusive are judged. Span
                                // endpoints are skipped by the same crosswise rule for B-A rows
                                // that OnOwnerDrawCell uses for selection.
                                if (itemNumber >= startSpan && endSpan >= itemNumber)
                                {
                                    if (measurement.Direction == MeasurementDirection.BA && !((EventTable)this.DataSource).IsOnlyBaTraceSelected)
                                    {
                                        //Only checks last and/or first event in selection
                                        if (itemNumber == endSpan && !spanStart)
                                        {
                                            continue;
                                        }
                                        if (itemNumber == startSpan && !spanEnd)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        //start or end can not be selected
                                        if ((itemNumber == startSpan && !spanStart) || (itemNumber == endSpan && !spanEnd))
                                        {
                                            continue;
                                        }
                                    }
                                    if (ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
                                    {
                                        string columnValues = ((object)this[row, displayedEventCol]).ToString();

                                        string[] headers = ((DataTable)this.DataSource).Columns[displayedEventCol].Caption.Split("@".ToCharArray());
                                        string[] headerList = headers[3].Split("|".ToCharArray());
                                        for (int i = 0; i < headerList.Length; i++)
                                        {
                                            if (headerList[i].Equals(Otdr.Properties.Resource.Loss))
                                            {
                                                lossPosition = i;
                                            }
                                            if (headerList[i].Equals(Otdr.Properties.Resource.Reflectance))
                                            {
                                                reflectPosition = i;
                                            }
                                            if (headerList[i].Equals(Ralsanex.FastReporter.OtdrPlug.ServiceRepository.ResourceManager.GetString("Type")))
                                            {
                                                typePosition = i;
                                            }
                                        }

                                        string[] columnDataParser = columnValues.Trim().Split("|".ToCharArray());
                                        string resultType = string.Empty;
                                        if (columnDataParser.Length > typePosition)
                                        {
                                            resultType = columnDataParser[typePosition];
                                        }

                                        string posValue = string.Empty;
                                        if (columnDataParser.Length > lossPosition)
                                        {
                                            posValue = columnDataParser[lossPosition];
                                        }
                                        string refValue = string.Empty;
                                        if (columnDataParser.Length > reflectPosition)
                                        {
                                            refValue = columnDataParser[reflectPosition].Replace(">", string.Empty);
                                        }

                                        // Merged events are judged from the PhysicalEvent in the
                                        // companion column. Other events are judged only when
                                        // their text parses, so blank values stay Unknown.
                                        if (resultType.Contains(Otdr.Properties.Resource.Merged))
                                        {
                                            PhysicalEvent mergedEvent = Rows[row][displayedEventCol + "Event_Object"] as PhysicalEvent;
                                            if (mergedEvent != null)
                                            {
                                                lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, length, mergedEvent, true, isBidir);
                                                reflStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, length, mergedEvent, false, isBidir);
                                            }
                                        }
                                        else
                                        {
                                            double lossValue;
                                            if (double.TryParse(posValue, out lossValue))
                                            {
                                                lossStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, true, lossValue, isBidir);
                                            }

                                            double reflectanceValue;
                                            if (double.TryParse(refValue, out reflectanceValue))
                                            {
                                                reflStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, false, reflectanceValue, isBidir);
                                            }
                                        }
                                        if (lossStatus == Verdict.Fail || reflStatus == Verdict.Fail)
                                        {
                                            if (!passEventColumns.Contains(displayedEventCol))
                                            {
                                                passEventColumns.Add(displayedEventCol);
                                            }
                                        }
                                    }
                                }
                            }

                            //Hides the section columns if the section is not failing in thresholds specified.
                            if (ServiceRepository.GetService<ColumnsVisible>().ShowSection)
                            {
                                foreach (string displayedSectionCol in sectionColumns)
                                {
                                    int itemNumber;
                                    int.TryParse(displayedSectionCol.Replace("Section", string.Empty).Trim(), out itemNumber);
                                    // Sections run from startSpan up to but not including endSpan.
                                    // Attenuation is judged with a length of 0, so a verdict comes
                                    // back only when the minimum section length threshold is 0 or
                                    // less.
                                    if (itemNumber >= startSpan && endSpan > itemNumber)
                                    {
                                        Verdict current = Verdict.Unknown;
                                        string[] columnDataParser = ((object)this[row, displayedSectionCol]).ToString().Trim().Split("|".ToCharArray());
                                        string posValue = string.Empty;
                                        if (columnDataParser.Length > attenuationPosition)
                                        {
                                            posValue = columnDataParser[attenuationPosition];
                                        }
                                        double attenuationValue;
                                        if (double.TryParse(posValue.Replace(">", string.Empty), out attenuationValue))
                                        {
                                            current = GetPassFailStatusForSection(thresholdItemCollection, attenuationValue, 0);
                                        }

                                        if (current == Verdict.Fail && !passSectionColumns.Contains(displayedSectionCol))
                                        {
                                            passSectionColumns.Add(displayedSectionCol);
                                        }
                                    }
                                }
                            }

                            // The row's overall status depends on the measurement type. OTDR uses
                            // the event table status, and BDR uses the bidirectional, A-B or B-A
                            // status according to the row's direction. Other types stay Unknown
                            // and so are hidden.
                            if (null != measurement)
                            {
                                Verdict status = Verdict.Unknown;

                                if (measurement.MeasurementType == "OTDR")
                                {
                                    status = MeasurementStatus.FindStatusFromEventTable(measurement);
                                }
                                else if (measurement.MeasurementType == "BDR")
                                {
                                    if (rowDir == MeasurementDirection.Bidir)
                                    {
                                        status = MeasurementStatus.GetBidirectionalEventStatus(measurement);
                                    }
                                    else if (rowDir == MeasurementDirection.AB)
                                    {
                                        status = MeasurementStatus.GetEventStatusForA_BTrace(measurement);
                                    }
                                    else if (rowDir == MeasurementDirection.BA)
                                    {
                                        status = MeasurementStatus.GetEventStatusForB_ATrace(measurement);
                                    }
                                }

                                // Only rows flagged for display are touched, so rows already
                                // hidden by HideSingleDirectionalRowsForVirtualBidirectionalFiles
                                // stay hidden.
                                if (Rows[row]["isDisplay"] != null)
                                {
                                    bool isDisp;
                                    bool.TryParse(((DataRowView)Rows[row].DataSource).Row["isDisplay"].ToString(), out isDisp);

                                    if (isDisp)
                                    {
                                        if (status != Verdict.Fail && OtdrPlugSettings.ViewFailEvents)
                                        {
                                            Rows[row].Visible = false;
                                        }
                                        else
                                        {
                                            Rows[row].Visible = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Column visibility is set only after all rows have been scanned, so a column
                    // stays visible if any row fails in it.
                    if (ServiceRepository.GetService<ColumnsVisible>().ShowEvent)
                    {
                        foreach (string displayedEventCol in eventColumns)
                        {
                            bool isDisplayColumn = passEventColumns.Contains(displayedEventCol);
                            Cols[displayedEventCol].Visible = isDisplayColumn;
                        }
                    }
                    if (ServiceRepository.GetService<ColumnsVisible>().ShowSection)
                    {
                        foreach (string displayedSectionCol in sectionColumns)
                        {
                            bool isDisplayColumn = passSectionColumns.Contains(displayedSectionCol);
                            Cols[displayedSectionCol].Visible = isDisplayColumn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the position, spans, type and macrobend parts of an event value should
        /// be drawn. This is always so on statistic rows, on header rows and outside fail-only
        /// view; inside it, only when the event's loss or reflectance verdict is Fail. Loss uses
        /// the bidirectional thresholds on Bidir rows, and reflectance never does.
        /// </summary>
        private bool CheckLossReflForFailParameters(double waveLength, OwnerDrawCellEventArgs e, MeasurementDirection rowDir, ThresholdItemCollection thresholdItemCollection, int typePosition, PhysicalEvent mergedEvent, string[] subCols, int lossPosition, int reflectPosition, bool isStatisticRow)
        {
            Verdict lossStatus = Verdict.Unknown;
            Verdict reflStatus = Verdict.Unknown;
            string posValue = subCols[lossPosition];
            string refValue = subCols[reflectPosition];
            string resultType = subCols[typePosition];
            bool isBidir = false;

            if (isStatisticRow)
            {
                return true;
            }
            try
            {
                if (Rows[e.Row].DataSource != null)
                {
                    if (rowDir == MeasurementDirection.Bidir || rowDir == MeasurementDirection.Bidir)
                    {
                        isBidir = true;
                    }
                }
            }
            catch (Exception)
            { }

            double lossValue;
            double.TryParse(posValue, out lossValue);

            if (resultType.Contains(Otdr.Properties.Resource.Merged))
            {
                if (mergedEvent != null)
                {
                    lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, true, isBidir);
                }
            }
            else
            {
                lossStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, true, lossValue, isBidir);
            }


            double reflectanceValue;
            double.TryParse(refValue, out reflectanceValue);

            if (resultType.Contains(Otdr.Properties.Resource.Merged))
            {
                if (mergedEvent != null)
                {
                    reflStatus = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(thresholdItemCollection, waveLength, mergedEvent, false, false);
                }
            }
            else
            {
                reflStatus = GetPassFailStatusForEvent(thresholdItemCollection, resultType, false, reflectanceValue, false);
            }

            bool isDispForStatistic = false;
            // Rows below 5 are header rows and always pass, so titles and units stay visible in
            // fail-only view.
            if (OtdrPlugSettings.ViewFailEvents && e.Row >= 5)
            {
                if (lossStatus == Verdict.Fail || reflStatus == Verdict.Fail)
                {
                    isDispForStatistic = true;
                }
            }
            else
            {
                isDispForStatistic = true;
            }

            return isDispForStatistic;
        }
    }
}
