/*
 * An abstract, owner-drawn C1FlexGrid that shows fiber link elements and sections as columns, with
 * fixed header rows, per-measurement data rows, optional statistics rows and statistics columns.
 * SetDataSource binds the DataTable built by the shared element table, then runs a fixed chain of
 * layout steps that all depend on GrdFixedRow, which SetHeaders resets to 2 or 3. OnOwnerDrawCell
 * paints each data cell as a vertical stack of 17- or 20-pixel lines whose count must agree with
 * SetRowHeight, DrawTitleData and DrawWavelengthData so that lines align across a row. Mouse and
 * key handlers turn the grid selection into SelectionDetails on the ElementSectionManagementModel
 * and pass it to the graph from GetGraph, while SelectCellFromGraph and SelectElementCellInGrid
 * select grid cells from the model or a given element. Derived classes supply the graph, the
 * context menu items and the fixed-column menu.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OLMPlug.OTDR_and_OLMPlug;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using OtdrOlmResources = Ralsanex.FastReporter.OtdrOlm.Properties.Resources;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;
using Ralsanex.Umm.Classes;
using Resources = Ralsanex.FastReporter.OtdrOlm.UI.Properties.Resources;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    /// <summary>
    /// Represents an element table.
    /// </summary>
    public abstract class OtdrOlmElementGridBase : ExtendedGrid
    {
        /// <summary>
        /// Shared table builder obtained once; besides building the merged DataTable it owns
        /// StatisticsRows (key to row offset after the fixed rows, so GrdFixedRow is added before
        /// use) and StatisticsColumns (key to a column position used as is), which the visibility
        /// and statistics navigation code below rely on.
        /// </summary>
        protected readonly OtdrOlmElementTable ElementAndSectionTableInstance = OtdrOlmElementTable.GetInstance();

        /// <summary>
        /// Model holding the current selection (SelectionDetails, SelectionZone, ElementPair) and
        /// the reference measurement; grid clicks and key moves write into it, and
        /// SelectCellFromGraph reads it back to select cells. Several methods call CreateInstance()
        /// again instead of using this field.
        /// </summary>
        protected readonly ElementSectionManagementModel ElementSectionManagementModel = ElementSectionManagementModel.CreateInstance();

        /// <summary>
        /// Number of fixed header rows; starts at 3 to match the constructor and is set to 2 or 3
        /// by SetHeaders. Every loop over data rows starts here, statistics row offsets are added
        /// to it, and the reference row is the row at this index, so it must equal Rows.Fixed.
        /// </summary>
        protected int GrdFixedRow = 3;

        /// <summary>
        /// Display options read on every layout step and on every cell paint; the flags for
        /// elements, sections, position, length, loss, reflectance and attenuation decide both
        /// which lines a cell stack holds and which rows and columns are visible.
        /// </summary>
        private readonly ISettings settings;
        private readonly IMeasurementWindowServices measurementWindowServices;
        private readonly IOtdrOlmProperties properties;
        private readonly IApplicationSetting applicationSetting;

        /// <summary>
        /// True when the model's reference measurement is among the bound measurements; then the
        /// first data row (index GrdFixedRow) is treated as the reference row, frozen by
        /// SetReferenceRow and given the reference styles, font and red text.
        /// </summary>
        protected bool HasReferenceMeasurement;
        /// <summary>
        /// Height of one text line in a stacked cell (icons, text type, position, and each loss or
        /// reflectance/attenuation line). SetRowHeight adds these up and every Draw helper advances
        /// yLocation by it, so both sides must change together.
        /// </summary>
        protected const int SUB_CELL_HEIGHT = 17;
        /// <summary>
        /// Height of the element type line when the type is drawn as an image instead of text; used
        /// for both row height and the framed type line in DrawElementType, DrawTitleData and
        /// DrawWavelengthData.
        /// </summary>
        protected const int SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE = 20;

        /// <summary>
        /// Size assumed for the status, position and diagnosis icons; icons are placed IMAGE_WIDTH
        /// plus 5 pixels apart from the right edge, and OnMouseMove uses the same numbers to build
        /// the tooltip hit areas.
        /// </summary>
        protected const int IMAGE_WIDTH = 16;
        protected const int IMAGE_HEIGHT = 16;

        /// <summary>
        /// Set in OnMouseDown when the press lands in a fixed header row and cleared at the end of
        /// OnMouseUp; between those points the selection helpers treat the click as a whole-column
        /// pick and the model's SelectionZone becomes Header.
        /// </summary>
        protected bool IsMouseDownInHeader = false;

        /// <summary>
        /// One tooltip serves diagnostics text, element comments and section comments; OnMouseMove
        /// decides which text it shows.
        /// </summary>
        protected readonly ToolTip Tooltip = new ToolTip();

        /// <summary>
        /// Set when a comment or diagnostics tooltip is shown and cleared by HideTooltip and
        /// OnMouseLeave; while set, OnMouseMove does not show the element or section tooltip again
        /// on each small mouse movement.
        /// </summary>
        private bool isToolTipDisplayed = false;

        /// <summary>
        /// Offset cursor position at which the diagnostics column tooltip was last shown;
        /// IsShowToolTip refuses to reshow within 5 pixels of it. HideTooltip and ShowTooltip reset
        /// only its X to 0.
        /// </summary>
        private Point mousePositionForElementTooltip;
        /// <summary>
        /// Tooltip anchor offset: 10 pixels right and 5 pixels down from the cursor.
        /// </summary>
        private readonly Point offsetForTooltip = new Point(10, 5);
        /// <summary>
        /// Fixed header background; SetHeaders assigns it to the grid's Fixed style.
        /// </summary>
        private readonly Color headerColor = Color.FromArgb(240, 240, 240);
        private readonly Color statisticsHeaderColor = Color.FromArgb(220, 220, 220);
        private readonly Color grayColor = Color.FromArgb(220, 220, 220);
        /// <summary>
        /// Reference row colors: the pink group color and the pale pink row color are used by the
        /// two reference cell styles built in the constructor.
        /// </summary>
        private readonly Color groupColorForRefTrace = Color.FromArgb(255, 168, 168);
        private readonly Color refRowColor = Color.FromArgb(255, 204, 204);
        private readonly Color statisticsCellColor = Color.FromArgb(240, 240, 240);
        private readonly Color elementBackColor = Color.FromArgb(204, 236, 255);
        private readonly Color sectionBackColor = Color.FromArgb(255, 255, 255);
        private readonly Color groupColor = Color.FromArgb(153, 204, 255); // SKYBLUE
        /// <summary>
        /// Brushes for value lines in a selected cell: a very light red fill behind failing values,
        /// a royal blue fill behind passing values, and very light green text over that blue fill.
        /// </summary>
        private readonly Brush failBackgroundForSelectedCellBrush = new SolidBrush(System.Windows.Forms.ControlPaint.LightLight(Color.Red));
        private readonly Brush passBackgroundForSelectedCellBrush = new SolidBrush(Color.RoyalBlue);
        private readonly Brush passForegroundForSelectedCellBrush = new SolidBrush(System.Windows.Forms.ControlPaint.LightLight(Color.ForestGreen));
        /// <summary>
        /// Font given to the fixed-column text of the reference row by
        /// GetBrushAndFontForFixedColumnCells.
        /// </summary>
        private readonly Font referenceRowFont = new Font("TAHOMA", 8.25F, FontStyle.Regular);
        private readonly Brush passForegroundBrush = new SolidBrush(Color.Green);
        /// <summary>
        /// White brush; used as text color in selected cells and also as the text color drawn over
        /// the red fail fill in unselected cells.
        /// </summary>
        protected readonly Brush SelectedCellDefaultBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Red brush used as the fill behind failing values in unselected cells and as the text
        /// color of the unselected reference row in the fixed columns.
        /// </summary>
        protected readonly Brush FailBackgroundBrush = new SolidBrush(Color.Red);
        protected readonly Brush BlackBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Light gray pen that frames each stacked line drawn by the DrawString helpers.
        /// </summary>
        protected readonly Pen BorderPen = new Pen(Color.LightGray);

        /// <summary>
        /// Named styles registered in the grid's Styles collection by the constructor and assigned
        /// cell by cell in ApplyCellStyle.
        /// </summary>
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleGroupElement;
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleElement;
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleSection;
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleColumnStatistics;
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleForReferenceRowGroupElement;
        readonly C1.Win.C1FlexGrid.CellStyle cellStyleForReferenceRow;

        /// <summary>
        /// Icons are loaded once from resources in the constructor and reused by every paint.
        /// </summary>
        private readonly Image positionAImage;
        private readonly Image positionBImage;
        private readonly Image groupElementImage;
        private readonly Image firstConnectorElementImage;
        private readonly Image endOfFiberElementImage;
        private readonly Image connectorElementImage;
        private readonly Image spliceElementImage;
        private readonly Image outOfRangeElementImage;
        private readonly Image macrobendElementImage;
        private readonly Image unknownElementImage;
        private readonly Image couplerElementImage;
        /// <summary>
        /// These splitter images are not readonly. SetSplitterImageBasedOnFttxMode swaps them
        /// between the normal set and the inverted set when a splitter image is looked up after the
        /// FTTx mode has changed.
        /// </summary>
        private Image splitterImage;
        private Image oneRatioTwoSplitterImage;
        private Image oneRatioFourSplitterImage;
        private Image oneRatioEightSplitterImage;
        private Image oneRatioSixteenSplitterImage;
        private Image oneRatioThirtyTwoSplitterImage;
        private Image oneRatioSixtyFourSplitterImage;
        private Image oneRatioOneTwentyEightSplitterImage;
        private Image twoRatioTwoSplitterImage;
        private Image twoRatioFourSplitterImage;
        private Image twoRatioEightSplitterImage;
        private Image twoRatioSixteenSplitterImage;
        private Image twoRatioThirtyTwoSplitterImage;
        private Image twoRatioSixtyFourSplitterImage;
        private Image twoRatioOneTwentyEightSplitterImage;
        private Image unknownSplitterImage;
        private Image unbalancedSplitterThruImage;
        private Image unbalancedSplitterTapImage;
        private Image unbalancedSplitterNoStandardSplitterImage;
        /// <summary>
        /// Records which splitter set is loaded; it starts false, matching the normal set loaded by
        /// SetSplitterImages in the constructor.
        /// </summary>
        private bool splitterImagesReverted;

        private readonly Image faultImage;
        private readonly Image switchImage;
        private readonly Image passImage;
        private readonly Image failImage;

        /// <summary>
        /// Diagnosis icon; drawn in element cells for diagnosed elements and centered in the
        /// MeasurementDiagnostics column, and exposed to derived classes.
        /// </summary>
        protected readonly Image DiagnosedImage;

        #region Constructor and AbstractMethods

        /// <summary>
        /// Gets the graph linked to this grid.
        /// </summary>
        /// <returns>The graph.</returns>
        protected abstract IOtdrOlmGraphBase GetGraph();

        /// <summary>
        /// Sets the context menu options for the current selection.
        /// </summary>
        protected abstract void SetOptionsForSelection();

        /// <summary>
        /// Initializes a new instance of the <see cref="OtdrOlmElementGridBase"/> class, generic for Grid with and without Graph
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="measurementWindowServices">The measurement window services.</param>
        /// <param name="properties">The properties.</param>
        /// <param name="applicationSetting">The application setting.</param>
        protected OtdrOlmElementGridBase(ISettings settings, IMeasurementWindowServices measurementWindowServices, IOtdrOlmProperties properties, IApplicationSetting applicationSetting)
        {
            // Dependencies are only stored here; the first use of settings, properties and
            // applicationSetting is in SetDataSource and the layout and paint methods it triggers.
            this.settings = settings;
            this.measurementWindowServices = measurementWindowServices;
            this.properties = properties;
            this.applicationSetting = applicationSetting;
            // Pale yellow tooltip background.
            Tooltip.BackColor = Color.FromArgb(255, 255, 192);

            #region Flex Grid Properties

            // Grid behavior at construction: no focus rectangle, no user resizing or sorting, no
            // editing, and range selection; SetHeaders later turns column dragging back on for the
            // measurement info columns.
            FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
            AllowEditing = false;
            // Centers the text of the first three rows, which are the header rows when GrdFixedRow
            // is 3.
            Rows[0].TextAlign = Rows[1].TextAlign = Rows[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            Styles[C1.Win.C1FlexGrid.CellStyleEnum.SelectedRowHeader].BackColor = Color.Blue;
            AutoGenerateColumns = true;
            // Owner drawing makes the grid call OnOwnerDrawCell for each cell, which paints the
            // stacked element, section, wavelength, title and status cells.
            DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            // All default edit flags except cycling values on double click.
            EditOptions = C1.Win.C1FlexGrid.EditFlags.AllDefault & ~C1.Win.C1FlexGrid.EditFlags.CycleOnDoubleClick;
            // Count and Fixed are both GrdFixedRow, so before binding the grid holds only header
            // rows.
            Rows.Count = GrdFixedRow;
            Rows.Fixed = GrdFixedRow;
            // Only fixed cells may merge at grid level; SetHeaders and SetStatisticsRowProperty
            // then enable merging per column and per row.
            AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            Location = new System.Drawing.Point(21, 40);
            Dock = DockStyle.Fill;
            // Removes ten columns starting at index 0 so that, after binding, the columns come
            // only from the DataTable; AutoGenerateColumns is switched off again right after.
            Cols.RemoveRange(0, 10);
            AutoGenerateColumns = false;
            ShowSort = false;

            // The context menu starts empty; its items are cleared and rebuilt on every mouse up
            // through SetOptionsForSelection, which derived classes implement.
            ContextMenuStrip = new ContextMenuStrip();
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            // Row 0 shows the column captions in bold.
            Rows[0].StyleDisplay.Font = new Font(Rows[0].StyleDisplay.Font, FontStyle.Bold);
            #endregion

            #region Cell Styles

            // Each named style only sets colors here; ApplyCellStyle chooses among them per cell
            // from the column name, caption flags and whether the row is the reference row.
            cellStyleGroupElement = Styles.Add("GroupElement");
            cellStyleGroupElement.BackColor = this.groupColor;

            cellStyleElement = Styles.Add("Element");
            cellStyleElement.BackColor = this.elementBackColor;

            cellStyleSection = Styles.Add("Section");
            cellStyleSection.BackColor = this.sectionBackColor;

            cellStyleColumnStatistics = Styles.Add("ColsStats");
            cellStyleColumnStatistics.BackColor = this.statisticsCellColor;

            cellStyleForReferenceRowGroupElement = Styles.Add("refRowForGroup");
            cellStyleForReferenceRowGroupElement.BackColor = this.groupColorForRefTrace;

            // Reference row style: red text on pale pink with a regular font, applied to every
            // column of that row by ApplyCellStyle.
            cellStyleForReferenceRow = Styles.Add("REFRENCE_ROW");
            cellStyleForReferenceRow.Font = new Font("TAHOMA", 8.25F, FontStyle.Regular);
            cellStyleForReferenceRow.BackColor = this.refRowColor;
            cellStyleForReferenceRow.ForeColor = Color.Red;

            #endregion

            #region Images
            // Pass and fail icons are shared by the Status column, element cell status and the
            // overall section status.
            this.passImage = Resources.Pass_16;
            this.failImage = Resources.Fail_16;
            this.DiagnosedImage = Resources.Diagnosed;
            this.positionAImage = Resources.PositionA;
            this.positionBImage = Resources.PositionB;
            this.groupElementImage = Resources.Element_Group;
            this.firstConnectorElementImage = Resources.Element_FirstConnector;
            this.endOfFiberElementImage = Resources.Element_EndOfFiber;
            this.connectorElementImage = Resources.Element_Combiner;
            this.spliceElementImage = Resources.Element_Splice;
            this.outOfRangeElementImage = Resources.Element_OutOfRange;
            this.macrobendElementImage = Resources.Element_Macrobend;
            this.unknownElementImage = Resources.Element_Unknown;
            this.couplerElementImage = Resources.ElementCoupler;

            // Loads the normal splitter set; SetSplitterImageBasedOnFttxMode can later replace it
            // with the inverted set and bring it back through this same method.
            SetSplitterImages();
            SetUnbalancedSplitterImages();

            this.faultImage = Resources.Mini_unexpected;
            this.switchImage = Resources.Mini_switch;

            #endregion
        }

        /// <summary>
        /// This method sets Splitter Images
        /// </summary>
        private void SetSplitterImages()
        {
            // Assigns the normal splitter icon for each supported ratio; GetSplitterTypeImage
            // picks one of these fields by the ratio text.
            this.splitterImage = Resources.Element_Splitter;
            this.oneRatioTwoSplitterImage = Resources.Element_Splitter_OneRatioTwo;
            this.oneRatioFourSplitterImage = Resources.Element_Splitter__OneRatioFour;
            this.oneRatioEightSplitterImage = Resources.Element_Splitter_OneRatioEight;
            this.oneRatioSixteenSplitterImage = Resources.Element_Splitter_OneRatioSixteen;
            this.oneRatioThirtyTwoSplitterImage = Resources.Element_Splitter_OneRatioThirtyTwo;
            this.oneRatioSixtyFourSplitterImage = Resources.Element_Splitter__OneRatioSixtfour;
            this.oneRatioOneTwentyEightSplitterImage = Resources.Element_Splitter_OneRatioOneTwentyEight;
            this.twoRatioTwoSplitterImage = Resources.Element_Splitter_TwoRatioTwo;
            this.twoRatioFourSplitterImage = Resources.Element_Splitter_TwoRatioFour;
            this.twoRatioEightSplitterImage = Resources.Element_Splitter_TwoRatioEight;
            this.twoRatioSixteenSplitterImage = Resources.Element_Splitter_TwoRatioSixteen;
            this.twoRatioThirtyTwoSplitterImage = Resources.Element_Splitter_TwoRatioThirtyTwo;
            this.twoRatioSixtyFourSplitterImage = Resources.Element_Splitter_TwoRatioSixtfour;
            this.twoRatioOneTwentyEightSplitterImage = Resources.Element_Splitter_TwoRatioOneTwentyEight;
            this.unknownSplitterImage = Resources.Element_Splitter_unknown;
        }

        /// <summary>
        /// This method sets Unbalanced Splitter Images
        /// </summary>
        private void SetUnbalancedSplitterImages()
        {
            // The three unbalanced splitter icons; unlike the balanced ratios they are not swapped
            // for an inverted set.
            this.unbalancedSplitterThruImage = Resources.Element_Unbalanced_Splitter_Thru;
            this.unbalancedSplitterTapImage = Resources.Element_Unbalanced_Splitter_Tap;
            this.unbalancedSplitterNoStandardSplitterImage = Resources.Element_Unbalanced_Splitter_None_Splitter;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="referenceFile">The reference file.</param>
        public void SetDataSource(List<IMeasurement> measurements, ITestFile referenceFile)
        {
            // Builds the merged DataTable from the measurements and reference file; every layout
            // step below reads this table back through DataSource and its column captions.
            DataTable dataTable = ElementAndSectionTableInstance.GetMergeTable(true, false, measurements, this.settings, measurementWindowServices, this.properties, referenceFile, this.applicationSetting);
            //Clear anything originally in the grid.
            AutoGenerateColumns = true;
            // Owner drawing is off while the DataSource is assigned and set back to OwnerDraw
            // immediately afterwards.
            DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.Normal;
            // A new BindingContext gives the grid a fresh currency manager for the new table
            // instead of one left from an earlier binding.
            this.BindingContext = new BindingContext();
            DataSource = dataTable;
            DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            EditOptions = C1.Win.C1FlexGrid.EditFlags.AllDefault & ~C1.Win.C1FlexGrid.EditFlags.CycleOnDoubleClick;
            // The first six columns stay in place while scrolling; the selection and context menu
            // code treats columns below Cols.Frozen as the measurement info columns and starts
            // element and section scans at this index.
            this.Cols.Frozen = 6;

            // SetHeaders runs first because it sets GrdFixedRow and Rows.Fixed, which every later
            // step uses for its row offsets.
            SetHeaders();
            // Needs the final GrdFixedRow, since statistics row offsets are added to it.
            SetStatisticsRowProperty();
            // Moves columns to the configured order after headers are set; steps below that look
            // up columns by name are unaffected by the move.
            RestoreColumnOrder();
            // Must run before AssignColorToFixedCells, SetReferenceRow and ApplyCellStyle, which
            // all read HasReferenceMeasurement.
            SetHasReferenceMeasurement(measurements);
            // Applies number formats, alignment and widths; element widths depend on whether any
            // measurement is bidirectional.
            SetColumnAlignmentAndFormatting(measurements);
            // Row heights are computed from the same settings the paint code uses to stack lines.
            SetRowHeight();
            // Runs after SetHeaders, so in fail-only mode it overrides the column visibility
            // SetHeaders chose.
            ShowFailElements();
            // Freezes the reference row when there is one.
            SetReferenceRow();
            // Banding of the fixed columns skips the reference row so it keeps its reference
            // style.
            AssignColorToFixedCells();
            // Runs near the end so its statistics row and column visibility is not overwritten by
            // the earlier visibility steps.
            ShowOrHideStatisticsData();
            // Cell styles are applied last, after the row layout and reference flag are final.
            ApplyCellStyle();
        }

        public void SelectCellFromGraph()
        {
            // A fresh model instance is read here rather than the field; an element selection
            // takes priority and a section selection is used only when no elements are selected.
            ElementSectionManagementModel otdrElementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            IElement element = null;
            bool isElement = false;

            // Only the first selected element or section is mirrored into the grid.
            List<IElement> selectedElementList = otdrElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (selectedElementList != null && selectedElementList.Count > 0)
            {
                element = otdrElementSectionManagementModel.SelectionDetails.SelectedElementList[0];
                isElement = true;
            }
            else
            {
                selectedElementList = otdrElementSectionManagementModel.SelectionDetails.SelectedSectionList;
                if (selectedElementList != null && selectedElementList.Count > 0)
                {
                    element = otdrElementSectionManagementModel.SelectionDetails.SelectedSectionList[0];
                }
            }

            // With nothing selected in the model the grid selection is left as it is.
            if (element == null)
            {
                return;
            }

            int selRowIndex = -1;
            // Data rows store this position in their MeasurementID column, so the scan below finds
            // the row that belongs to the element's measurement pair.
            int measIndex = TargetMeasurementUtility.TargetMeasurements.MeasurementPairs.IndexOf(element.MeasurementPair);
            for (int i = GrdFixedRow; i < Rows.Count; i++)
            {
                // Rows whose MeasurementID is DBNull are skipped; the first matching row wins.
                if (this.Rows[i]["MeasurementID"] != DBNull.Value && measIndex.Equals(Convert.ToInt32(this.Rows[i]["MeasurementID"])))
                {
                    selRowIndex = i;
                    break;
                }
            }
            if (selRowIndex == -1)
            {
                return;
            }
            // Element and section cells live only in columns from Cols.Frozen onward.
            for (int j = this.Cols.Frozen; j < this.Cols.Count; j++)
            {
                if (isElement)
                {
                    ElementDetails selElementDetails = this[selRowIndex, j] as ElementDetails;
                    // A cell whose ElementType is Group_Details is skipped even when it holds the
                    // same element, so the selection lands on the element's own column.
                    if (selElementDetails != null && selElementDetails.Element.Equals(element) && !selElementDetails.ElementType.Equals(OtdrOlmResources.Group_Details))
                    {
                        // A body selection selects the single cell; a header selection switches to
                        // column mode so the whole column is highlighted.
                        if (otdrElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Body)
                        {
                            this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
                            this.Select(selRowIndex, j);
                        }
                        else
                        {
                            this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ColumnRange;
                            // Selects from the first data row in ColumnRange mode; the section
                            // branch below passes an explicit range down to the last row.
                            this.Select(GrdFixedRow, j);
                        }
                        return;
                    }
                }
                else
                {
                    SectionDetails selSectionDetails = this[selRowIndex, j] as SectionDetails;
                    if (selSectionDetails != null && selSectionDetails.Element.Equals(element))
                    {
                        if (otdrElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Body)
                        {
                            this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
                            this.Select(selRowIndex, j);
                        }
                        else
                        {
                            this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ColumnRange;
                            // Explicit range from the first data row to the last row of the
                            // section column.
                            this.Select(GrdFixedRow, j, this.Rows.Count - 1, j);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// This method apply cell style
        /// </summary>
        protected void ApplyCellStyle()
        {
            // Walks every data row and column and assigns one of the named styles: Element columns
            // use caption flags 4 and 5 and whether the cell holds ElementDetails, Section and
            // Statistics columns use their own styles, and other columns are styled only on the
            // reference row, where the reference style replaces everything except group cells.
            DataTable dataTable = this.DataSource as DataTable;

            // Fixed rows are passed over; only rows from GrdFixedRow onward get styles.
            for (int rowIndex = 0; rowIndex < Rows.Count; rowIndex++)
            {
                if (rowIndex >= GrdFixedRow)
                {
                    // The reference row is the first data row; Rows.Fixed equals GrdFixedRow after
                    // SetHeaders.
                    bool isRefRow = (HasReferenceMeasurement && rowIndex == this.Rows.Fixed);
                    for (int colIndex = 0; colIndex < Cols.Count; colIndex++)
                    {
                        string colName = Cols[colIndex].Name;
                        // Column names are ordinal prefix matches, so a column named, for example,
                        // ElementX counts as an element column.
                        if (colName.StartsWith("Element", StringComparison.Ordinal))
                        {
                             C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(rowIndex, colIndex);
                            // The caption is '@'-separated and must have at least six parts; part
                            // 0 is the row 0 caption, part 1 the wander text, part 2 the last
                            // header row text, and parts 4 and 5 are "True"/"False" flags.
                            string[] columnCaption = dataTable.Columns[colName].Caption.Split("@".ToCharArray());
                            // Flag 4 "True" with flag 5 "True" marks a group column (see
                            // IsGroupColumn); flag 4 "True" alone still changes the style choice
                            // below.
                            if (columnCaption[4].Equals(bool.TrueString))
                            {
                                // ElementDetails cells in a flag-4 column get group colors; in a
                                // full group column the reference row uses the pink group style,
                                // otherwise the plain reference style.
                                if (this[rowIndex, colIndex] is ElementDetails)
                                {
                                    if (columnCaption[5].Equals(bool.TrueString))
                                    {
                                        if (isRefRow)
                                        {
                                            cellRange.Style = cellStyleForReferenceRowGroupElement;
                                        }
                                        else
                                        {
                                             cellRange.Style = cellStyleGroupElement;    
                                        }
                                    }
                                    else
                                    {
                                        
                                        if (isRefRow)
                                        {
                                            cellRange.Style = cellStyleForReferenceRow;
                                        }
                                        else
                                        {
                                            cellRange.Style = cellStyleGroupElement;
                                        }
                                    }
                                }
                                else
                                {
                                    // Cells without ElementDetails in a flag-4 column are white
                                    // like sections when flag 5 is "True" and light blue like
                                    // elements when it is "False".
                                    if (columnCaption[5].Equals(bool.TrueString))
                                    {
                                        if (isRefRow)
                                        {
                                            cellRange.Style = cellStyleForReferenceRow;
                                        }
                                        else
                                        {
                                            cellRange.Style = cellStyleSection;
                                        }
                                    }
                                    else
                                    {
                                        if (isRefRow)
                                        {
                                            cellRange.Style = cellStyleForReferenceRow;
                                        }
                                        else
                                        {
                                            cellRange.Style = cellStyleElement;
                                        }
                                        
                                    }
                                }
                            }
                            else
                            {
                                // Columns without flag 4 use the light blue element style, or the
                                // reference style on the reference row.
                                if (isRefRow)
                                {
                                    cellRange.Style = cellStyleForReferenceRow;
                                }
                                else
                                {
                                    cellRange.Style = cellStyleElement;
                                }
                            }
                        }
                        else if (colName.StartsWith("Section", StringComparison.Ordinal))
                        {
                             // Section columns are white, or reference-styled on the reference
                             // row.
                             C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(rowIndex, colIndex);
                            if (isRefRow)
                            {
                                cellRange.Style = cellStyleForReferenceRow;
                            }
                            else
                            {
                                cellRange.Style = cellStyleSection;
                            }
                        }
                        else if (colName.StartsWith("Statistics", StringComparison.Ordinal))
                        {
                             // Statistics columns use the light gray statistics style outside the
                             // reference row.
                             C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(rowIndex, colIndex);
                            if (isRefRow)
                            {
                                cellRange.Style = cellStyleForReferenceRow;
                            }
                            else
                            {
                                cellRange.Style = cellStyleColumnStatistics;
                            }
                        }
                        else
                        {
                            // Measurement info columns keep their default style except on the
                            // reference row.
                            if (isRefRow)
                            {
                                C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(rowIndex, colIndex);
                                cellRange.Style = cellStyleForReferenceRow;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method shows or hides  statistics data
        /// </summary>
        protected void ShowOrHideStatisticsData()
        {
            // Each flag ties a kind of statistic to the entity shown: position counts only with
            // elements, length only with sections, and so on. Example: position on, elements off,
            // length on, sections on gives enablePosPoints true through the length and sections
            // pair.
            bool enablePosPoints = (this.settings.IsDisplayPosition && this.settings.IsDisplayElements) || (this.settings.IsDisplayLength && this.settings.IsDisplaySections),
                 enableLossPoints = (this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements) || (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections),
                 enableReflOrAttPoints = (this.settings.IsDisplayReflectance && this.settings.IsDisplayElements) || (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections),
                 enableStatisticsColumnGroupLoss = (this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements),
                 enableStatisticsColumnConnector = ((this.settings.IsDisplayElementLoss || this.settings.IsDisplayReflectance) && this.settings.IsDisplayElements),
                 enableStatisticsColumnSection = ((this.settings.IsDisplayLength || this.settings.IsDisplaySectionLoss || this.settings.IsDisplayAttenuation) && this.settings.IsDisplaySections);
            /*Elements and Section statistics rows*/
            if (this.settings.IsDisplayElementOrSectionStatistics)
            {
                // Statistics rows are matched by key: exactly Position_Avg, Position_Max or
                // Position_Min, any key containing "Loss", or any key containing "ReflOrAtt"; rows
                // with other keys keep their visibility.
                foreach (KeyValuePair<string, int> item in ElementAndSectionTableInstance.StatisticsRows)
                {
                    if (item.Key == "Position_Avg" || item.Key == "Position_Max" || item.Key == "Position_Min")
                    {
                        this.Rows[item.Value + GrdFixedRow].Visible = enablePosPoints;
                    }
                    else if (item.Key.Contains("Loss"))
                    {
                        this.Rows[item.Value + GrdFixedRow].Visible = enableLossPoints;
                    }
                    else if (item.Key.Contains("ReflOrAtt"))
                    {
                        this.Rows[item.Value + GrdFixedRow].Visible = enableReflOrAttPoints;
                    }
                }
            }
            else
            {
                // With statistics off every statistics row is hidden; the count check skips
                // offsets beyond the current rows.
                foreach (int value in ElementAndSectionTableInstance.StatisticsRows.Values)
                {
                    if ((this.Rows.Count > (value + GrdFixedRow)))
                    {
                        this.Rows[value + GrdFixedRow].Visible = false;
                    }
                }
            }

            /*Fiber statistics colmns*/
            if (this.settings.IsDisplayFiberStatistics)
            {
                
                // Statistics column values are used directly as column positions, and the count
                // check skips positions beyond the current columns.
                foreach (KeyValuePair<string, int> item in ElementAndSectionTableInstance.StatisticsColumns)
                {
                    if ((this.Cols.Count > item.Value))
                    {
                        // Splice statistics follow element loss, connector statistics follow
                        // element loss or reflectance, and section statistics follow any of
                        // length, section loss or attenuation, each only when its entity type is
                        // shown.
                        if (item.Key.Contains("Statistics_Splice"))
                        {
                            this.Cols[item.Value].Visible = enableStatisticsColumnGroupLoss;
                        }
                        else if (item.Key.Contains("Statistics_Connector"))
                        {
                            this.Cols[item.Value].Visible = enableStatisticsColumnConnector;
                        }
                        else if (item.Key.Contains("Statistics_Section"))
                        {
                            this.Cols[item.Value].Visible = enableStatisticsColumnSection;
                        }
                    }
                }
                
            }
            else
            {
                // With fiber statistics off every listed statistics column is hidden.
                foreach (int value in ElementAndSectionTableInstance.StatisticsColumns.Values)
                {
                    if ((this.Cols.Count > value))
                    {
                        this.Cols[value].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the color to fixed cells.
        /// </summary>
        protected void AssignColorToFixedCells()
        {
            // Bands the fixed columns white and gray. The counter advances only after a
            // measurement row, so statistics rows take the color of the measurement row after
            // them. Example: rows M1, S1, M2, M3 get white, gray, gray, white.
            int index = 0; ;
            for (int i = GrdFixedRow; i < this.Rows.Count; i++)
            {
                // The reference row (first data row) is not banded and does not advance the
                // counter, so the banding of the remaining rows starts with white.
                if (!HasReferenceMeasurement || i != this.Rows.Fixed)
                {
                    // The range runs from column 0 to Cols.Frozen inclusive, so it covers one
                    // column past the frozen ones.
                    this.GetCellRange(i, 0, i, this.Cols.Frozen).StyleNew.BackColor = ((index % 2) == 0) ? Color.White : this.grayColor;
                    // Only a boxed boolean false counts as a measurement row; true or DBNull
                    // leaves the counter unchanged.
                    if ((this.Rows[i]["IsContainsStatistics"]).Equals(false))
                    {
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the reference row.
        /// </summary>
        protected void SetReferenceRow()
        {
            // One frozen row keeps the reference row in view while the data rows scroll.
            this.Rows.Frozen = HasReferenceMeasurement != false ? 1 : 0;
        }

        #region Private Methods

        /// <summary>
        ///  This method shows fail elements
        /// </summary>
        protected void ShowFailElements()
        {
            // Fail-only mode applies only when the option is on and at least one of elements or
            // sections is shown; otherwise column visibility is left as SetHeaders set it.
            if (!settings.IsDisplayFailElements || (!settings.IsDisplayElements && !settings.IsDisplaySections))
            {
                return;
            }
            // Columns are collected by substring match, so any name containing "Element" or
            // "Section" is included; the Contains checks keep each name once.
            List<string> elementColumns = new List<string>();
            List<string> failElementColumns = new List<string>();
            List<string> sectionColumns = new List<string>();

            foreach (C1.Win.C1FlexGrid.Column column in this.Cols)
            {
                if (column.Name.Contains("Element") && !elementColumns.Contains(column.Name))
                {
                    elementColumns.Add(column.Name);
                }
                if (column.Name.Contains("Section") && !sectionColumns.Contains(column.Name))
                {
                    sectionColumns.Add(column.Name);
                }
            }

            // Scans every data row including statistics rows; the as-cast leaves out cells that
            // are not ElementDetails.
            for (int i = this.Rows.Fixed; i < this.Rows.Count; i++)
            {
                foreach (string columnName in elementColumns)
                {
                    if (!failElementColumns.Contains(columnName))
                    {
                        // A column is marked once any row holds an element with a failing loss or
                        // reflectance on any wavelength.
                        ElementDetails element = this[i, columnName] as ElementDetails;
                        if (element != null)
                        {
                            foreach (LossReflectanceDetails details in element.LossReflectance.Values)
                            {
                                if (details.LossPassFailStatus == Verdict.Fail || details.ReflectancePassFailStatus == Verdict.Fail)
                                {
                                    failElementColumns.Add(columnName);
                                }
                            }
                        }
                    }
                }
            }

            // Element columns without a failure are hidden and failing ones made visible, which
            // can show a group column that SetHeaders hid.
            foreach (string columnName in elementColumns)
            {
                bool isVisible = failElementColumns.Contains(columnName);
                this.Cols[columnName].Visible = isVisible;
            }

            // Every section column is hidden in fail-only mode.
            foreach (string columnName in sectionColumns)
            {
                this.Cols[columnName].Visible = false;
            }
        }

        /// <summary>
        /// Sets the row height.
        /// </summary>
        public void SetRowHeight()
        {
            // Height is built from a fixed part (icons line, type line, position line) and a
            // per-wavelength part (loss line and reflectance/attenuation line), multiplied by the
            // number of '@'-separated wavelengths. Example: icons on, image types, position shown,
            // loss and reflectance on, two wavelengths: 17+20+17 + (17+17)×2 = 122 pixels.
            int heightFirst = 0, heightSecond = 0;
            if (this.settings.IsDisplayIcons)
            {
                heightFirst = heightFirst + SUB_CELL_HEIGHT;
            }
            // The type line is always counted: 17 pixels for text types, 20 for image types.
            if (this.settings.IsDisplayElementType == "Text")
            {
                heightFirst = heightFirst + SUB_CELL_HEIGHT;
            }
            else
            {
                heightFirst = heightFirst + SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE;
            }
            if ((this.settings.IsDisplayPosition && this.settings.IsDisplayElements) || (this.settings.IsDisplayLength && this.settings.IsDisplaySections))
            {
                heightFirst = heightFirst + SUB_CELL_HEIGHT;
            }
            // heightSecond is the height of one wavelength block; it is 0 when neither value line
            // is shown.
            if ((this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements) || (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections))
            {
                heightSecond = SUB_CELL_HEIGHT;
            }
            if ((this.settings.IsDisplayReflectance && this.settings.IsDisplayElements) || (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections))
            {
                heightSecond = heightSecond + SUB_CELL_HEIGHT;
            }
            // The caption row is given the image line height.
            this.Rows[0].Height = SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE;
            for (int index = GrdFixedRow; index < this.Rows.Count; index++)
            {
                // Statistics rows keep their default height; only measurement rows are sized.
                if ((this[index, "IsContainsStatistics"]).Equals(false))
                {
                    if (heightFirst != 0)
                    {
                        // The Wavelength cell holds '@'-separated wavelengths, and each one gets
                        // its own block of value lines; for example "a@b" gives two blocks.
                        string[] wavelength = (this.Rows[index]["Wavelength"]).ToString().Split('@');
                        if (wavelength.Length != 0)
                        {
                            this.Rows[index].Height = heightFirst + (heightSecond * wavelength.Length);
                        }
                        else
                        {
                            this.Rows[index].Height = heightFirst + heightSecond;
                        }
                    }
                    else
                    {
                        this.Rows[index].Height = heightFirst + heightSecond;
                    }
                }
                // Word wrap is set on every data row, statistics rows included.
                this.Rows[index].StyleDisplay.WordWrap = true;
            }
        }

        /// <summary>
        /// This method sets statistics row Property
        /// </summary>
        private void SetStatisticsRowProperty()
        {
            // Merging is allowed on the fixed header rows and on statistics rows (row index minus
            // GrdFixedRow found among StatisticsRows values) and disallowed on measurement rows,
            // so equal values in adjacent measurement cells stay separate.
            foreach (C1.Win.C1FlexGrid.Row row in this.Rows)
            {
                row.AllowMerging = (row.Index < GrdFixedRow) || (ElementAndSectionTableInstance.StatisticsRows.Values.Contains(row.Index - GrdFixedRow)) ? true : false;
            }
        }

        /// <summary>
        /// This method restores the column order based on setting
        /// </summary>
        protected void RestoreColumnOrder()
        {
            // Moves each configured column to position i in ascending order; columns not yet
            // placed are always at i or later, so moving one to i never disturbs the ones already
            // placed. Every configured name must exist as a grid column.
            for (int i = 0; i < OlmElementSectionConfiguration.ColumnsInOrder.Count; i++)
            {
                this.Cols[OlmElementSectionConfiguration.ColumnsInOrder[i].Name].Move(i);
            }
        }

        /// <summary>
        /// Sets the column alignment and formatting.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        protected void SetColumnAlignmentAndFormatting(List<IMeasurement> measurements)
        {
            // Nothing to format when there are no columns.
            C1.Win.C1FlexGrid.ColumnCollection cols = this.Cols;
            if (cols == null || cols.Count <= 0)
            {
                return;
            }
            // Any bidirectional measurement in the set makes SetColumnWidth triple the non-group
            // element columns when bidirectional details are shown.
            bool hasBdrMeasurement = measurements.Any(measurement => measurement is Ralsanex.FastReporter.OLMPlug.Classes.OlmBdrMeasurement);
            // The four per-column steps run in this order, so alignment set here replaces the
            // alignment SetHeaders gave; the Direction column, for example, ends up RightCenter.
            foreach (C1.Win.C1FlexGrid.Column col in this.Cols)
            {
                GetFormattedColumn(col);
                GetColumnAlignment(col);
                SetColumnWidth(hasBdrMeasurement, col);
                HideColumns(col);
            }
        }

        /// <summary>
        /// Hides the columns.
        /// </summary>
        /// <param name="column">The col name.</param>
        private static void HideColumns(C1.Win.C1FlexGrid.Column column)
        {
            // The three helper columns carry per-row data that the code reads by name (the
            // measurement object, its pair index and the statistics-row flag) and are never shown.
            string colName = column.Name;
            bool isHideColumn = (colName == "Measurement_Object" || colName == "MeasurementID" || colName == "IsContainsStatistics") ? true : false;
            if (isHideColumn)
            {
                column.Visible = false;
            }
        }

        /// <summary>
        /// This method gets result the Unbalanced Splitter Pass Port.
        /// </summary>
        /// <param name="table">The instance of data table.</param>
        /// <param name="columnName">The column name.</param>
        /// <returns>true if element is an unblanced splitter otherwise false.</returns>
        private static bool IsUnbalancedSplitterPassPort(DataTable table, string columnName)
        {
            // Returns true as soon as any row holds an unbalanced splitter element whose
            // UnbalancedSplitterPassThru is false; the two enum types are compared by numeric
            // value.
            foreach (DataRow dataRow in table.Rows)
            {
                ElementDetails elementDetails = dataRow[columnName] as ElementDetails;
                if (elementDetails != null && (int)elementDetails.Element.Type == (int)ElementType.UnbalancedSplitter && !elementDetails.Element.UnbalancedSplitterPassThru)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method sets column width by based on eventType
        /// </summary>
        /// <param name="hasBdrMeasurement">if set to <c>true</c> [has BDR measurement].</param>
        /// <param name="column">The column.</param>
        private void SetColumnWidth(bool hasBdrMeasurement, C1.Win.C1FlexGrid.Column column)
        {
            // Element column width starts from the resource default width.
            if (column.Name.StartsWith("Element", StringComparison.Ordinal))
            {
                // The resource value is a string converted to an int; a non-numeric value makes
                // Convert.ToInt32 throw.
                int columnWidth = Convert.ToInt32(Resources.DefaultElementColumnWidth);
                DataTable table = this.DataSource as DataTable;
                // Non-group element columns get three times the default width when bidirectional
                // details are shown for bidirectional data; DrawEventData and OnMouseMove split
                // such a column into three panels of the default width.
                if ((!IsGroupColumn(table.Columns[column.Name].Caption)) & hasBdrMeasurement && settings.IsDisplayBidirDetails == true)
                {
                    columnWidth = columnWidth * 3;
                }
                // A column holding a tap-side unbalanced splitter gets extra width for the ratio
                // text drawn beside its icon.
                if (IsUnbalancedSplitterPassPort(table, column.Name))
                {
                    //for unbalanced splitter increase width by default X unit
                    columnWidth += Resources.UnbalancedColumnWidth;
                }
                // Example: default width W with bidirectional details and a tap splitter gives 3W
                // plus UnbalancedColumnWidth.
                column.Width = columnWidth;
            }
            else if (column.Name.StartsWith("Section", StringComparison.Ordinal))
            {
                // Section and statistics columns use a fixed 90 pixels, and the diagnostics column
                // 30 pixels.
                column.Width = 90; //OTDR Form 
            }
            else if (column.Name.StartsWith("Status", StringComparison.Ordinal))
            {
                // Status, Wavelength, Direction, Title and Identifier widths come from string
                // resources converted to int, matched by ordinal prefix.
                int columnWidth = Convert.ToInt32(Resources.DefaultStatusColumnWidth);
                column.Width = columnWidth;
            }
            else if (column.Name.StartsWith("Wavelength", StringComparison.Ordinal))
            {
                int columnWidth = Convert.ToInt32(Resources.DefaultWavelengthColumnWidth);
                column.Width = columnWidth;
            }
            else if (column.Name.StartsWith("Direction", StringComparison.Ordinal))
            {
                int columnWidth = Convert.ToInt32(Resources.DefaultDirectionColumnWidth);
                column.Width = columnWidth;
            }
            else if (column.Name.StartsWith("Title", StringComparison.Ordinal))
            {
                int columnWidth = Convert.ToInt32(Resources.DefaultTitleColumnWidth);
                column.Width = columnWidth;
            }

            else if (column.Name.StartsWith("MeasurementDiagnostics", StringComparison.Ordinal))
            {

                column.Width = 30;
            }
            else if (column.Name.StartsWith("Identifier", StringComparison.Ordinal))
            {
                int columnWidth = Convert.ToInt32(Resources.DefaultIdentifierColumnWidth);
                column.Width = columnWidth;
            }
            else if (column.Name.StartsWith("Statistics", StringComparison.Ordinal))
            {
                column.Width = 90;   // OTDR Statistics width
            }
        }

        /// <summary>
        /// Gets the column alignment.
        /// </summary>
        /// <param name="column">The col name.</param>
        private static void GetColumnAlignment(C1.Win.C1FlexGrid.Column column)
        {
            // Only Identifiers and Type are left-aligned; every other column, including the
            // element and section columns, is right-aligned.
            column.TextAlign = (column.Name == "Identifiers" || column.Name == "Type")
                                    ? C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter
                                    : C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
        }

        /// <summary>
        /// Gets the formatted column.
        /// </summary>
        /// <param name="column">The col name.</param>
        private static void GetFormattedColumn(C1.Win.C1FlexGrid.Column column)
        {
            //Fiber
            string format = "0.";

            // Only the first '-'-separated token of the column name matters: Loss gets three
            // decimals, Reflectance one and Attenuation four.
            string[] splitArray = column.Name.Split('-');

            if (splitArray.Length == 0)
            {
                return;
            }

            if (splitArray[0] == "Loss")
            {
                // "0." has length 2, so padding to length 5 with '0' gives "0.000".
                column.Format = format.PadRight((format.Length + 3), '0');
            }

            if (splitArray[0] == "Reflectance")
            {
                column.Format = format.PadRight((format.Length + 1), '0');
            }

            if (splitArray[0] == "Attenuation")
            {
                column.Format = format.PadRight((format.Length + 4), '0');
            }
        }

        /// <summary>
        /// Sets if the measurements contains references
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        protected void SetHasReferenceMeasurement(List<IMeasurement> measurements)
        {
            // Uses a fresh model instance; the list's Contains decides whether the reference
            // measurement is among the bound measurements.
            if ((ElementSectionManagementModel.CreateInstance().ReferenceMeasurement != null && measurements.Contains(ElementSectionManagementModel.CreateInstance().ReferenceMeasurement)))
            {
                HasReferenceMeasurement = true;
            }
            else
            {
                HasReferenceMeasurement = false;
            }
        }

        /// <summary>
        /// Sets the headers.
        /// </summary>
        protected void SetHeaders()
        {
            // Two header rows are used only for automatic A-to-B matching with fiber statistics
            // off; every other case uses three.
            if (OlmProperties.CreateInstance().ElementMatchingMethod == MatchingType.AutoMatchAtoB && (!settings.IsDisplayFiberStatistics))
            {
                GrdFixedRow = 2;
                this.Rows.Fixed = GrdFixedRow;
            }
            else
            {
                // With three rows the third header row is centered as well.
                GrdFixedRow = 3;
                this.Rows.Fixed = GrdFixedRow;
                this.Rows[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }
            // Header background and grid-level column dragging; element, section and statistics
            // columns turn dragging off again below, so only the measurement info columns can be
            // reordered.
            this.Styles.Fixed.BackColor = this.headerColor;
            this.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
            DataTable dataTable = this.DataSource as DataTable;
            // Fills the header cells of each column by its name prefix and sets its visibility
            // from the display settings.
            for (int colIndex = 0; colIndex < this.Cols.Count; colIndex++)
            {
                string colName = this.Cols[colIndex].Name;

                if (colName.StartsWith("Element", StringComparison.Ordinal))
                {
                    // Element columns cannot be dragged, which keeps the element sequence in link
                    // order.
                    this.Cols[colIndex].AllowDragging = false;
                    // Same '@'-separated caption layout as in ApplyCellStyle; part 0 goes to row 0
                    // and part 2 to the last header row.
                    string[] columnCaption = dataTable.Columns[colName].Caption.Split("@".ToCharArray());
                    if (IsGroupColumn(dataTable.Columns[colName].Caption))
                    {
                        // A group column writes the Group_Details text into every header row and
                        // allows merging down the column, so the header cells can merge into one.
                        C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(0, colIndex, GrdFixedRow - 1, colIndex);
                        cellRange.Data = OtdrOlmResources.Group_Details;
                        this.Cols[colIndex].AllowMerging = true;
                        C1.Win.C1FlexGrid.CellStyle cellStyleGroup = this.Styles.Add("GroupStyle");
                        cellRange.Style = cellStyleGroup;
                        cellStyleGroup.BackColor = this.groupColor;
                        // A group column is visible only when both groups and elements are shown;
                        // the nested assignment evaluates to IsDisplayElements when groups are
                        // shown and to false otherwise.
                        this.Cols[colIndex].Visible = (this.settings.IsDisplayGroup) ? this.Cols[colIndex].Visible = this.settings.IsDisplayElements : false;
                    }
                    else
                    {
                        // Non-group element columns put caption part 0 in row 0 only.
                        C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(0, colIndex, 0, colIndex);
                        cellRange.Data = columnCaption[0];
                        // With three header rows, row 1 holds the wander text and row 2 caption
                        // part 2; with two rows, caption part 2 goes to row 1.
                        if (GrdFixedRow == 3)
                        {
                            C1.Win.C1FlexGrid.CellRange refRowCellRange = this.GetCellRange(1, colIndex, 1, colIndex);
                            if (OlmProperties.CreateInstance().ElementMatchingMethod == MatchingType.ManualMatchSAtoSBwithWander)
                            {
                                // Wander text is shown only for manual matching with wander; when
                                // the first space-separated token of caption part 1 contains three
                                // dashes the cell is left empty, otherwise the whole part 1 is
                                // shown.
                                string wander = columnCaption[1].Split(' ')[0];
                                refRowCellRange.Data = wander.Contains("---") ? string.Empty : columnCaption[1];
                            }
                            else
                            {
                                refRowCellRange.Data = null;
                            }
                            C1.Win.C1FlexGrid.CellRange statisticsRowCellRange = this.GetCellRange(2, colIndex, 2, colIndex);
                            statisticsRowCellRange.Data = columnCaption[2];
                        }
                        else
                        {
                            C1.Win.C1FlexGrid.CellRange refRowCellRange = this.GetCellRange(1, colIndex, 1, colIndex);
                            refRowCellRange.Data = columnCaption[2];
                        }
                        // Merging down the column is turned off when the row 0 caption equals the
                        // Element resource text.
                        if (columnCaption[0].Trim() == OtdrOlmResources.Element)
                        {
                            this.Cols[colIndex].AllowMerging = false;
                        }
                        // Flag 4 "True" on a non-group column colors only the row 0 header cell
                        // with the group color.
                        if (columnCaption[4].Equals(bool.TrueString))
                        {
                            C1.Win.C1FlexGrid.CellStyle cellStyleGroup = this.Styles.Add("GroupStyle");
                            cellRange.Style = cellStyleGroup;
                            cellStyleGroup.BackColor = this.groupColor;
                        }
                        // Element visibility follows IsDisplayElements; ShowFailElements may
                        // change it later.
                        this.Cols[colIndex].Visible = this.settings.IsDisplayElements;
                    }
                }
                else if (colName.StartsWith("Section", StringComparison.Ordinal))
                {
                    // Section headers mirror the element layout, with row 1 left empty when there
                    // are three header rows.
                    string[] columnCaption = dataTable.Columns[colName].Caption.Split("@".ToCharArray());
                     C1.Win.C1FlexGrid.CellRange cellRange1 = this.GetCellRange(0, colIndex, 0, colIndex);
                    cellRange1.Data = columnCaption[0];

                    if (GrdFixedRow == 3)
                    {
                         C1.Win.C1FlexGrid.CellRange cellRange2 = this.GetCellRange(1, colIndex, 1, colIndex);
                        cellRange2.Data = null;

                         C1.Win.C1FlexGrid.CellRange cellRange3 = this.GetCellRange(2, colIndex, 2, colIndex);
                        cellRange3.Data = columnCaption[2];
                    }
                    else
                    {
                         C1.Win.C1FlexGrid.CellRange cellRange3 = this.GetCellRange(1, colIndex, 1, colIndex);
                        cellRange3.Data = columnCaption[2];
                    }

                    // Section visibility follows IsDisplaySections, and sections cannot be
                    // dragged.
                    this.Cols[colIndex].Visible = this.settings.IsDisplaySections;
                    this.Cols[colIndex].AllowDragging = false;

                    // When elements before A are hidden, a section column is hidden if any row's
                    // section has the SpanInfo bit with value 2 set or equals SpanInfo.Both; the
                    // assignment sets ShowElementsBeforeA, which is false here.
                    if (!this.settings.ShowElementsBeforeA && this.settings.IsDisplaySections)
                    {
                        foreach (C1.Win.C1FlexGrid.Row row in this.Rows)
                        {
                            SectionDetails sectionDetails = row[colIndex] as SectionDetails;
                            if (sectionDetails != null)
                            {
                                if (((int)sectionDetails.Element.SpanInfo & 2) == 2 || sectionDetails.Element.SpanInfo == SpanInfo.Both)
                                {
                                    this.Cols[colIndex].Visible = this.settings.ShowElementsBeforeA;
                                    break;
                                }
                            }
                        }

                    }
                }
                else if (colName.StartsWith("Statistics", StringComparison.Ordinal))
                {
                    // Statistics columns are not draggable and may merge down the column.
                    this.Cols[colIndex].AllowDragging = false;
                    if (colName.Contains("_"))
                    {
                        // A statistics column whose name contains '_' gets its header from the
                        // caption split on '_' into rows 0, 1 and 2, so that caption needs at
                        // least three parts, and rows 0 to 2 get the statistics header color.
                        string[] columnCaption = dataTable.Columns[colName].Caption.Split('_');
                         C1.Win.C1FlexGrid.CellRange cellRange1 = this.GetCellRange(0, colIndex, 0, colIndex);
                        cellRange1.Data = columnCaption[0];

                         C1.Win.C1FlexGrid.CellRange cellRange2 = this.GetCellRange(1, colIndex, 1, colIndex);
                        cellRange2.Data = columnCaption[1];

                         C1.Win.C1FlexGrid.CellRange cellRange3 = this.GetCellRange(2, colIndex, 2, colIndex);
                        cellRange3.Data = columnCaption[2];

                         C1.Win.C1FlexGrid.CellRange cellRange4 = this.GetCellRange(0, colIndex, 2, colIndex);
                        cellRange4.StyleNew.BackColor = this.statisticsHeaderColor;
                    }
                    this.Cols[colIndex].AllowMerging = true;
                }
                else
                {
                    // Measurement info columns can be dragged and merged, and their caption spans
                    // every header row.
                    this.Cols[colIndex].AllowMerging = true;
                    this.Cols[colIndex].AllowDragging = true;

                     C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(0, colIndex, 0, colIndex);
                    if (GrdFixedRow == 3)
                    {
                        cellRange = this.GetCellRange(0, colIndex, 2, colIndex);
                    }
                    else
                    {
                        cellRange = this.GetCellRange(0, colIndex, 1, colIndex);
                    }
                    // The caption is used as the header text; the column's ToString() is its name
                    // unless the DataColumn has an expression, and that name picks the special
                    // cases below.
                    string fieldName = dataTable.Columns[this.Cols[colIndex].Name].Caption;

                    if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "Title")
                    {
                        // The Title header uses a regular font and a multi-line text built from
                        // the display settings, and its visibility follows IsShowResultsColumn.
                        cellRange.StyleNew.Font = new Font(cellRange.StyleDisplay.Font, FontStyle.Regular);
                        cellRange.Data = TitleColumnHeaderText();
                        this.Cols[colIndex].Visible = this.settings.IsShowResultsColumn;
                    }
                    else if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "MeasurementDiagnostics")
                    {
                        // The diagnostics header is a single space and its visibility follows
                        // IsShowDiagnosticsColumn.
                        cellRange.Data = " ";
                        this.Cols[colIndex].Visible = this.settings.IsShowDiagnosticsColumn;
                    }
                    else
                    {
                        // Direction, Identifiers, Status and Wavelength each follow their own Show
                        // setting; Direction and Wavelength alignment set here is replaced later
                        // by GetColumnAlignment.
                        cellRange.Data = fieldName;
                        if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "Direction")
                        {
                            this.Cols[colIndex].Visible = this.settings.IsShowDirectionColumn;
                            this.Cols[colIndex].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                        }
                        else if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "Identifiers")
                        {
                            this.Cols[colIndex].Visible = this.settings.IsShowIdentifiersColumn;
                            this.Cols[colIndex].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                        }
                        else if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "Status")
                        {
                            this.Cols[colIndex].Visible = this.settings.IsShowStatusColumn;
                        }
                        else if (dataTable.Columns[this.Cols[colIndex].Name].ToString() == "Wavelength")
                        {
                            this.Cols[colIndex].Visible = this.settings.IsShowWavelengthColumn;
                            this.Cols[colIndex].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method check the group column
        /// </summary>
        private static bool IsGroupColumn(string colCaption)
        {
            // True only when caption parts 4 and 5 both equal "True"; the caption needs at least
            // six '@'-separated parts. Example: "a@b@c@d@True@True" is a group column,
            // "a@b@c@d@True@False" is not.
            string[] columnCaption = colCaption.Split("@".ToCharArray());
            return columnCaption[4].Equals(bool.TrueString) && columnCaption[5].Equals(bool.TrueString);
        }

        /// <summary>
        /// This method returns the text based on selected section/element statistics types
        /// </summary>
        /// <returns>Title text for grid</returns>
        private string TitleColumnHeaderText()
        {
            // Builds the Title header one line per value group, joined by "\n": position/length
            // with the distance unit, loss and/or reflectance with (dB), and attenuation with
            // (dB/km).
            StringBuilder titleHeaderText = new StringBuilder();
            // With neither elements nor sections shown the header is just the Header resource
            // text.
            if (this.settings.IsDisplayElements || this.settings.IsDisplaySections)
            {
                // The combined label needs all four flags; position alone needs elements and
                // length alone needs sections, so length with only elements shown adds no line.
                if (this.settings.IsDisplayPosition || this.settings.IsDisplayLength)
                {
                    if (this.settings.IsDisplayPosition && this.settings.IsDisplayLength && this.settings.IsDisplayElements && this.settings.IsDisplaySections)
                    {
                        titleHeaderText.Append(OtdrOlmResources.PositionOrLength);
                        titleHeaderText.Append(" (" + OtdrOlmConversionHelper.GetLinkLengthUnit(applicationSetting.DistanceUnit) + ")" + "\n");
                    }
                    else if (this.settings.IsDisplayPosition && this.settings.IsDisplayElements)
                    {
                        titleHeaderText.Append(OtdrOlmResources.Position);
                        titleHeaderText.Append(" (" + OtdrOlmConversionHelper.GetLinkLengthUnit(applicationSetting.DistanceUnit) + ")" + "\n");
                    }
                    else if (this.settings.IsDisplaySections && this.settings.IsDisplayLength)
                    {
                        titleHeaderText.Append(OtdrOlmResources.Length);
                        titleHeaderText.Append(" (" + OtdrOlmConversionHelper.GetLinkLengthUnit(applicationSetting.DistanceUnit) + ")" + "\n");
                    }
                }
                // Loss and reflectance share one line. Example: elements and sections shown with
                // element loss and reflectance on gives "Loss, <reflectance short name> (dB)".
                if (this.settings.IsDisplayElementLoss || this.settings.IsDisplaySectionLoss || this.settings.IsDisplayReflectance)
                {
                    if (this.settings.IsDisplayElementLoss || this.settings.IsDisplaySectionLoss)
                    {
                        if (this.settings.IsDisplayReflectance)
                        {
                            if (this.settings.IsDisplayElements && this.settings.IsDisplaySections)
                            {
                                titleHeaderText.Append(OtdrOlmResources.Loss + ", " + OtdrOlmResources.Reflectance_ShortName);
                                titleHeaderText.Append(" (dB)" + "\n");
                            }
                            else if (this.settings.IsDisplaySections && this.settings.IsDisplaySectionLoss)
                            {
                                titleHeaderText.Append(OtdrOlmResources.Loss);
                                titleHeaderText.Append(" (dB)" + "\n");
                            }
                            else if (this.settings.IsDisplayElements && this.settings.IsDisplayElementLoss)
                            {
                                titleHeaderText.Append(OtdrOlmResources.Loss + ", " + OtdrOlmResources.Reflectance_ShortName);
                                titleHeaderText.Append(" (dB)" + "\n");
                            }
                            else if (this.settings.IsDisplayElements && this.settings.IsDisplayReflectance)
                            {
                                titleHeaderText.Append(OtdrOlmResources.Reflectance_ShortName);
                                titleHeaderText.Append(" (dB)" + "\n");
                            }
                        }
                        else if (this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements)
                        {
                            titleHeaderText.Append(OtdrOlmResources.Loss);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                        else if (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections)
                        {
                            titleHeaderText.Append(OtdrOlmResources.Loss);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                    }
                    else if (this.settings.IsDisplayElements && this.settings.IsDisplayReflectance)
                    {
                        titleHeaderText.Append(OtdrOlmResources.Reflectance_ShortName);
                        titleHeaderText.Append(" (dB)" + "\n");
                    }
                }
                // Attenuation is added without a trailing newline, so it is always the last line.
                if (this.settings.IsDisplaySections && this.settings.IsDisplayAttenuation)
                {
                    titleHeaderText.Append(OtdrOlmResources.Attenuation_ShortName);
                    titleHeaderText.Append(" (dB/km)");
                }
                // If no value line applies, the Header resource text is used instead of an empty
                // header.
                if (string.IsNullOrEmpty(titleHeaderText.ToString()))
                {
                    titleHeaderText.Append(OtdrOlmResources.Header);
                }
            }
            else
            {
                titleHeaderText.Append(OtdrOlmResources.Header);
            }
            return titleHeaderText.ToString();
        }

        /// <summary>
        /// Gets the brush and font for fixed Column cells.
        /// </summary>
        /// <param name="rowNumber">The row number.</param>
        /// <param name="columnNumber">The column number.</param>
        /// <param name="brush">The brush.</param>
        private void GetBrushAndFontForFixedColumnCells(int rowNumber, int columnNumber, out Brush brush, out Font font)
        {
            // Picks text brush and font for the fixed-column cells: white text when selected, red
            // text and the reference font on the unselected reference row, black text otherwise.
            font = (Font)this.Font;
            // A selected reference row keeps the reference font but not the red text.
            if (this.IsCellSelected(rowNumber, columnNumber))
            {
                brush = SelectedCellDefaultBrush;
                //When cells are selected,the reference color should not be displayed
                if (HasReferenceMeasurement && rowNumber == GrdFixedRow)
                {
                    //When a cell or entire col is selected
                    font = this.referenceRowFont;
                }
            }
            else
            {
                if (HasReferenceMeasurement && rowNumber == GrdFixedRow)
                {
                    brush = FailBackgroundBrush;
                    font = this.referenceRowFont;
                }
                else
                {
                    brush = BlackBrush;
                }
            }
        }

        /// <summary>
        ///The event handles when direction column
        /// </summary>
        protected virtual void GetDirection(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Only e.Text is changed, so the grid paints the arrow form in place of the stored
            // direction name; any other text is left as it is.
            if (e.Text == MeasureDirection.AB.ToString())
            {
                e.Text = "A->B";
            }
            else if (e.Text == MeasureDirection.BA.ToString())
            {
                e.Text = "B->A";
            }
        }

        /// <summary>
        /// This method gets  PosOrLen string
        /// </summary>
        /// <returns>PosOrLen.</returns>
        protected string GetPosOrLenString()
        {
            // Same precedence as the Title header: the combined label needs all four flags,
            // otherwise position with elements, otherwise length with sections, otherwise an empty
            // string.
            string posOrLen = string.Empty;
            if (this.settings.IsDisplayPosition && this.settings.IsDisplayLength && this.settings.IsDisplaySections && this.settings.IsDisplayElements)
            {
                posOrLen = OtdrOlmResources.PositionOrLength;
            }
            else if (this.settings.IsDisplayPosition && this.settings.IsDisplayElements)
            {
                posOrLen = OtdrOlmResources.Position;
            }
            else if (this.settings.IsDisplayLength && this.settings.IsDisplaySections)
            {
                posOrLen = OtdrOlmResources.Length;
            }
            return posOrLen;
        }

        /// <summary>
        /// Gets the wavelength Count value.
        /// </summary>
        /// <param name="row">The row number.</param>
        /// <returns>wavelength count</returns>
        private int GetWavelengthCount(int row)
        {
            // Counts '@'-separated parts of the row's Wavelength value; "a@b@c" gives 3 and an
            // empty or null value gives 1, so at least one block is always drawn.
            return Convert.ToString(this[row, "Wavelength"]).Split('@').Length;
        }

        /// <summary>
        /// This method sets FtTx Splitter Images
        /// </summary>
        private void SetFtTxSplitterImages()
        {
            // Inverted icons for each ratio, loaded when all link elements are reverted.
            this.splitterImage = Resources.Inverted_Mini_Combiner_20;
            this.oneRatioTwoSplitterImage = Resources.Inverted_Mini_Combiner_1x2;
            this.oneRatioFourSplitterImage = Resources.Inverted_Mini_Combiner_1x4;
            this.oneRatioEightSplitterImage = Resources.Inverted_Mini_Combiner_1x8;
            this.oneRatioSixteenSplitterImage = Resources.Inverted_Mini_Combiner_1x16;
            this.oneRatioThirtyTwoSplitterImage = Resources.Inverted_Mini_Combiner_1x32;
            this.oneRatioSixtyFourSplitterImage = Resources.Inverted_Mini_Combiner_1x64;
            this.oneRatioOneTwentyEightSplitterImage = Resources.Inverted_Mini_Combiner_1x128;
            this.twoRatioTwoSplitterImage = Resources.Inverted_Mini_Combiner_2x2;
            this.twoRatioFourSplitterImage = Resources.Inverted_Mini_Combiner_2x4;
            this.twoRatioEightSplitterImage = Resources.Inverted_Mini_Combiner_2x8;
            this.twoRatioSixteenSplitterImage = Resources.Inverted_Mini_Combiner_2x16;
            this.twoRatioThirtyTwoSplitterImage = Resources.Inverted_Mini_Combiner_2x32;
            this.twoRatioSixtyFourSplitterImage = Resources.Inverted_Mini_Combiner_2x64;
            this.twoRatioOneTwentyEightSplitterImage = Resources.Inverted_Mini_Combiner_2x128;
            this.unknownSplitterImage = Resources.Inverted_Mini_Combiner_1xN;
        }

        /// <summary>
        ///Set Splitter Image for FtTx based on measyrement direction
        /// </summary>
        private void SetSplitterImageBasedOnFttxMode()
        {
            // Reloads images only when the reverted flag differs from the set currently loaded, so
            // repeated lookups do not reassign every field.
            bool reverted = TargetMeasurementUtility.TargetMeasurements.AllLinkElementReverted;
            if (reverted == this.splitterImagesReverted)
            {
                return;
            }
            // The flag is recorded before loading so the next lookup sees the current set.
            this.splitterImagesReverted = reverted;
            if (reverted)
            {
                SetFtTxSplitterImages();
                return;
            }
            SetSplitterImages();
        }

        /// <summary>
        ///Gets the Splitter Type Image.
        /// </summary>
        /// <param name="splitterType">The Splitter Type.</param>
        /// <returns>splitter Type Image</returns>
        private Image GetSplitterTypeImage(string splitterType)
        {
            // Returns the image for a splitter type string, or null when the ratio text is not
            // listed.
            Image elementTypeImage = default(Image);
            // Must come before the splitter image logic.
            SetSplitterImageBasedOnFttxMode();

            // Strips the splitter type text and trims, leaving only the ratio; for example a type
            // string ending in " 1:8" gives "1:8".
            string splitterValueType = splitterType.Replace(OtdrOlmResources.ElementType_Splitter, "").Trim();
            // An empty ratio uses the generic splitter image; it matches none of the ratio checks
            // below, so that image stays.
            if (string.IsNullOrEmpty(splitterValueType))
            {
                elementTypeImage = this.splitterImage;
            }
            // Ratios are matched exactly, from 1:2 to 1:128 and 2:2 to 2:128.
            if (splitterValueType == "1:2")
            {
                elementTypeImage = this.oneRatioTwoSplitterImage;
            }
            else if (splitterValueType == "1:4")
            {
                elementTypeImage = this.oneRatioFourSplitterImage;
            }
            else if (splitterValueType == "1:8")
            {
                elementTypeImage = this.oneRatioEightSplitterImage;
            }
            else if (splitterValueType == "1:16")
            {
                elementTypeImage = this.oneRatioSixteenSplitterImage;
            }
            else if (splitterValueType == "1:32")
            {
                elementTypeImage = this.oneRatioThirtyTwoSplitterImage;
            }
            else if (splitterValueType == "1:64")
            {
                elementTypeImage = this.oneRatioSixtyFourSplitterImage;
            }
            else if (splitterValueType == "1:128")
            {
                elementTypeImage = this.oneRatioOneTwentyEightSplitterImage;
            }

            else if (splitterValueType == "2:2")
            {
                elementTypeImage = this.twoRatioTwoSplitterImage;
            }
            else if (splitterValueType == "2:4")
            {
                elementTypeImage = this.twoRatioFourSplitterImage;
            }
            else if (splitterValueType == "2:8")
            {
                elementTypeImage = this.twoRatioEightSplitterImage;
            }
            else if (splitterValueType == "2:16")
            {
                elementTypeImage = this.twoRatioSixteenSplitterImage;
            }
            else if (splitterValueType == "2:32")
            {
                elementTypeImage = this.twoRatioThirtyTwoSplitterImage;
            }
            else if (splitterValueType == "2:64")
            {
                elementTypeImage = this.twoRatioSixtyFourSplitterImage;
            }
            else if (splitterValueType == "2:128")
            {
                elementTypeImage = this.twoRatioOneTwentyEightSplitterImage;
            }

            else if (splitterValueType == "1:?")
            {
                // "1:?" uses the unknown-ratio image; any other text returns null and
                // DrawElementType then draws only the empty frame.
                elementTypeImage = this.unknownSplitterImage;
            }
            // The image comes from whichever set, normal or inverted, was loaded by the call
            // above.
            return elementTypeImage;
        }

        /// <summary>
        /// Gets the element image based on type.
        /// </summary>
        /// <param name="baseElement">The base element.</param>
        /// <param name="isLinkStart">if set to <c>true</c> [is link start].</param>
        /// <param name="isLinkEnd">if set to <c>true</c> [is link end].</param>
        /// <returns>image based on element type</returns>
        protected virtual Image GetElementTypeImage(IElement baseElement, bool isLinkStart, bool isLinkEnd)
        {
            // Maps an element's type string to its icon; checks run in order and the first match
            // wins, with the two prefix checks before the exact matches. A null element or empty
            // type returns null.
            Image elementTypeImage = default(Image);
            // The type string is the element's Type converted with ToString() and compared with
            // resource texts.
            string elementType = (baseElement != null ? baseElement.Type.ToString() : (string)null);
            if (string.IsNullOrEmpty(elementType))
            {
                return null;
            }

            elementType = elementType.Trim();
            // Balanced splitters delegate to the ratio lookup.
            if (elementType.StartsWith(OtdrOlmResources.ElementType_Splitter, StringComparison.Ordinal))
            {
                elementTypeImage = this.GetSplitterTypeImage(elementType);
            }
            else if (elementType.StartsWith(OtdrOlmResources.ElementType_UnbalancedSplitter, StringComparison.Ordinal))
            {
                // Unbalanced splitter strings: containing the port text gives the tap icon,
                // containing "1:1" the non-standard icon, and anything else the through icon.
                if (elementType.Contains(OtdrOlmResources.ElementType_UnbalancedSplitterPort))
                {
                    elementTypeImage = this.unbalancedSplitterTapImage;
                }
                else if (elementType.Contains("1:1"))
                {
                    elementTypeImage = this.unbalancedSplitterNoStandardSplitterImage;
                }
                else
                {
                    elementTypeImage = this.unbalancedSplitterThruImage;
                }
            }
            else if (elementType == OtdrOlmResources.Element_Type_UnbalancedSplitter)
            {
                // An exact unbalanced splitter type picks through or tap from the element's
                // UnbalancedSplitterPassThru flag.
                elementTypeImage = baseElement.UnbalancedSplitterPassThru ? this.unbalancedSplitterThruImage : this.unbalancedSplitterTapImage;

            }
            else if (elementType == OtdrOlmResources.Group_Details)
            {
                // Group cells use the group icon.
                elementTypeImage = this.groupElementImage;
            }
            else if (elementType == OtdrOlmResources.ElementType_Connector)
            {
                // Connectors use the first-connector icon at the link start, the end-of-fiber icon
                // at the link end and the plain icon elsewhere.
                if (isLinkStart)
                {
                    elementTypeImage = this.firstConnectorElementImage;
                }
                else if (isLinkEnd)
                {
                    elementTypeImage = this.endOfFiberElementImage;
                }
                else
                {
                    elementTypeImage = this.connectorElementImage;
                }
            }
            else if (elementType == OtdrOlmResources.ElementType_Splice)
            {
                elementTypeImage = this.spliceElementImage;
            }
            else if (elementType == OtdrOlmResources.ElementType_OutOfRange)
            {
                elementTypeImage = this.outOfRangeElementImage;
            }
            else if (elementType == OtdrOlmResources.ELEMENTTYPE_MICROBEND)
            {
                elementTypeImage = this.macrobendElementImage;
            }
            else if (elementType == OtdrOlmResources.Unknown)
            {
                elementTypeImage = this.unknownElementImage;
            }
            else if (elementType == OtdrOlmResources.Fault)
            {
                elementTypeImage = this.faultImage;
            }
            else if (elementType == OtdrOlmResources.Switch)
            {
                elementTypeImage = this.switchImage;
            }
            else if (elementType == OtdrOlmResources.Coupler)
            {
                elementTypeImage = this.couplerElementImage;
            }
            // Null when the type matches none of the listed texts.
            return elementTypeImage;
        }

        /// <summary>
        ///Gets the Selected Elements.
        /// </summary>
        /// <param name="selEvent">Event is element/ section</param>
        /// <returns>selected elements</returns>
        private List<IElement> GetSelectedElements(bool selEvent)
        {
            // Collects the elements (selEvent true) or sections (selEvent false) under the current
            // selection; it returns an empty list when the current column is a frozen column.
            List<IElement> events = new List<IElement>();

            // Only element and section columns lie at or after Cols.Frozen.
            if (this.Col >= this.Cols.Frozen)
            {
                int minSelectedRow = 0;
                int maxSelectedRow = 0;
                int minSelectedCol = 0;
                int maxSelectedCol = 0;

                // Col and ColSel are ordered into a min and max, since the selection can be
                // dragged either way.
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

                // A header click takes every data row of the first selected column, from
                // GrdFixedRow to the last row.
                if (this.IsMouseDownInHeader)
                {
                    // Row 0 is excluded.
                    if (this.Row > 0)
                    {
                        minSelectedRow = GrdFixedRow;
                        maxSelectedRow = Rows.Count - 1;
                        string colName = this.Cols[minSelectedCol].Name;
                        // Element columns are read only when elements are requested; a request for
                        // sections on an element column matches neither branch and returns an
                        // empty list.
                        if (colName.StartsWith("Element", StringComparison.Ordinal) & selEvent)
                        {
                            for (int index = minSelectedRow; index <= maxSelectedRow; index++)
                            {
                                // Rows without a measurement object and empty cells are skipped;
                                // group cells are left out so only individual elements reach the
                                // graph.
                                if (this[index, "Measurement_Object"] != DBNull.Value && this[index, minSelectedCol] != DBNull.Value)
                                {
                                    ElementDetails elementDetails = this[index, minSelectedCol] as ElementDetails;
                                    if (!elementDetails.IsGroupElement)
                                    {
                                        events.Add(elementDetails.Element);
                                    }
                                }
                            }
                        }
                        else if (colName.StartsWith("Section"))
                        {
                            for (int index = minSelectedRow; index <= maxSelectedRow; index++)
                            {
                                if (this[index, "Measurement_Object"] != DBNull.Value && this[index, minSelectedCol] != DBNull.Value)
                                {
                                    SectionDetails sectionDetails = this[index, minSelectedCol] as SectionDetails;
                                    events.Add(sectionDetails.Element);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A body selection reads every visible column in the range, taking the rows
                    // between Row and RowSel.
                    for (int colIndex = minSelectedCol; colIndex <= maxSelectedCol; colIndex++)
                    {
                        if (this.Cols[colIndex].Visible)
                        {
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
                            for (int rowIndex = minSelectedRow; rowIndex <= maxSelectedRow; rowIndex++)
                            {
                                // Fixed rows have no DataSource, so header rows are passed over;
                                // data is read from the bound DataRow by column index.
                                if (this.Row > 0 && this.Rows[rowIndex].DataSource != null)
                                {
                                    // The DataRow's column index matches the grid column index
                                    // only while the grid columns keep the DataTable order.
                                    DataRow row = (this.Rows[rowIndex].DataSource as DataRowView).Row;
                                    if (row["Measurement_Object"] != DBNull.Value && row[colIndex] != DBNull.Value)
                                    {
                                        string colName = this.Cols[colIndex].Name;
                                        if (colName.StartsWith("Element", StringComparison.Ordinal))
                                        {
                                            ElementDetails elementDetails = row[colIndex] as ElementDetails;
                                            events.Add(elementDetails.Element);
                                        }
                                        else if (colName.StartsWith("Section", StringComparison.Ordinal))
                                        {
                                            SectionDetails sectionDetails = row[colIndex] as SectionDetails;
                                            events.Add(sectionDetails.Element);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            // Empty when nothing qualifying was selected; callers then keep or reset the previous
            // model selection.
            return events;
        }

        /// <summary>
        /// Resets all type
        /// </summary>
        private void ResetAllType()
        {
            // Collapses a multi selection to a single type, preferring elements when an element
            // list exists; any other selection type is left unchanged.
            if (ElementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.MultiElementSlection)
            {
                // The list of the other type is cleared so the model holds one kind of selection.
                if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null)
                {
                    ElementSectionManagementModel.SelectionDetails.SelectionType = ElementTableSelectionType.Element;
                    ElementSectionManagementModel.SelectionDetails.SelectedSectionList = null;
                }
                else if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
                {
                    ElementSectionManagementModel.SelectionDetails.SelectionType = ElementTableSelectionType.Section;
                    ElementSectionManagementModel.SelectionDetails.SelectedElementList = null;
                }
            }
        }

        /// <summary>
        ///Gets the minimum and maximum row and ColDetails.
        /// </summary>
        /// <param name="minSelectedRow">out parameter</param>
        /// <param name="maxSelectedRow">out parameter</param>
        /// <param name="minSelectedCol">out parameter</param>
        /// <param name="maxSelectedCol">out parameter</param>
        protected void GetMinMaxRowColDetails
            (out int minSelectedRow,
            out int maxSelectedRow,
            out int minSelectedCol,
            out int maxSelectedCol)
        {
            // In ColumnRange mode all data rows are taken; otherwise Row and RowSel are ordered.
            if (this.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.ColumnRange)
            {
                minSelectedRow = GrdFixedRow;
                maxSelectedRow = Rows.Count - 1;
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
            // Columns are ordered the same way.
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
            // The column range is clamped to start at Cols.Frozen. Example: Col 3, ColSel 8 with
            // six frozen columns gives columns 6 to 8.
            if (minSelectedCol < this.Cols.Frozen)
            {
                minSelectedCol = this.Cols.Frozen;
            }
        }

        /// <summary>
        /// Gets the multiple selected elements
        /// </summary>
        /// <param name="selectedEvents">The selected events.</param>
        /// <param name="selectedSections">The selected sections.</param>
        private void GetMultipleSelectedElements(out List<IElement> selectedEvents, out List<IElement> selectedSections)
        {
            // Gathers elements and sections from a multi-cell selection into two separate lists;
            // both lists are always created, even when the scan fails.
            selectedEvents = new List<IElement>();
            selectedSections = new List<IElement>();

            int minSelectedRow = 0;
            int maxSelectedRow = 0;
            int minSelectedCol = 0;
            int maxSelectedCol = 0;
            // The range comes from GetMinMaxRowColDetails, so frozen columns are already excluded.
            GetMinMaxRowColDetails(out minSelectedRow, out maxSelectedRow, out minSelectedCol, out maxSelectedCol);

            // Any exception, such as a row with no DataRowView, ends the scan; the lists keep what
            // was gathered before it.
            try
            {
                for (int rowIndex = minSelectedRow; rowIndex <= maxSelectedRow; rowIndex++)
                {
                    // Rows without a measurement object, for example statistics rows, are skipped.
                    DataRow row = (this.Rows[rowIndex].DataSource as DataRowView).Row;
                    if (row["Measurement_Object"] != DBNull.Value)
                    {
                        for (int colIndex = minSelectedCol; colIndex <= maxSelectedCol; colIndex++)
                        {
                            string colName = this.Cols[colIndex].Name;
                            // Hidden columns and statistics columns are left out; names are
                            // matched by substring.
                            if ((this.Cols[colIndex].Visible) && (!colName.StartsWith("Statistics", StringComparison.Ordinal)))
                            {
                                bool isElement = colName.Contains("Element");
                                bool isSection = colName.Contains("Section");
                                // Group element cells are left out of the element list; every
                                // section cell goes to the section list.
                                if (isElement && row[colIndex] != DBNull.Value)
                                {
                                    ElementDetails elementDetails = this[rowIndex, colIndex] as ElementDetails;
                                    if (!elementDetails.IsGroupElement)
                                    {
                                        selectedEvents.Add(elementDetails.Element);
                                    }
                                }
                                if (isSection && row[colIndex] != DBNull.Value)
                                {
                                    SectionDetails sectionDetails = this[rowIndex, colIndex] as SectionDetails;
                                    selectedSections.Add(sectionDetails.Element);
                                }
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
        /// This method sets elementsectionmanage module info
        /// </summary>
        protected void SetElementSectionManageModelInfo()
        {
            // Records the grid selection in the model: zone from the header flag, then an element,
            // section, fixed-column or multi selection depending on the columns selected.
            ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // The zone tells SelectCellFromGraph and SelectNextCell whether to work on a whole
            // column or a single cell.
            elementSectionManagementModel.SelectionZone = IsMouseDownInHeader ? LinkViewData.LinkViewData.SelectionZone.Header : LinkViewData.LinkViewData.SelectionZone.Body;
            // A single selected column is handled by its kind; a selection spanning several
            // columns becomes a multi selection.
            if (this.Col == this.ColSel)
            {
                string colName = this.Cols[this.Col].Name;
                if (!colName.StartsWith("Statistics", StringComparison.Ordinal))
                {
                    // Element columns are matched by substring; when nothing is found the previous
                    // selection is only collapsed by ResetAllType.
                    if (colName.Contains("Element"))
                    {
                        List<IElement> selectedElements = GetSelectedElements(true);
                        if (selectedElements.Count > 0)
                        {
                            elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, selectedElements, null);
                        }
                        else
                        {
                            ResetAllType();
                        }
                        return;
                    }

                    // Section columns fill the section list of the selection.
                    if (colName.StartsWith("Section", StringComparison.Ordinal))
                    {
                        if (colName.Contains("Section"))
                        {
                            List<IElement> selectedSections = GetSelectedElements(false);
                            if (selectedSections.Count > 0)
                            {
                                elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Section, null, selectedSections);
                            }
                            else
                            {
                                ResetAllType();
                            }
                            return;
                        }
                    }
                    else if (this.Col < this.Cols.Frozen)
                    {
                        // A click in a frozen column selects the first element cell of that row,
                        // with the zone forced to Body.
                        if (this.Rows[this.Row].DataSource != null)
                        {
                            DataRow row = (this.Rows[Row].DataSource as DataRowView).Row;
                            // Rows without a measurement object, such as statistics rows, leave
                            // the model unchanged.
                            if (row["Measurement_Object"] != DBNull.Value)
                            {
                                ITargtetMultiMeasurement targetMultiMeasurements = TargetMeasurementUtility.TargetMeasurements;
                                IMeasurement rowMeasurement = row["Measurement_Object"] as IMeasurement;
                                targetMultiMeasurements.MeasurementPairs.Find(result => (rowMeasurement != null) && result.PrimaryMeasurement == rowMeasurement.MeasurementReaderObject);
                                // Scans from the first non-frozen column; only the first
                                // ElementDetails cell in the row is used.
                                for (int i = this.Cols.Frozen; i < this.Cols.Count; i++)
                                {
                                    if (this[Row, i] is ElementDetails)
                                    {
                                        ElementDetails elementDetails = this[Row, i] as ElementDetails;
                                        elementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Body;
                                        // The selection holds that one element and no sections.
                                        elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, new List<IElement>() { elementDetails.Element }, null);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Several columns selected: elements and sections are stored together as a multi
                // selection when either list has items.
                List<IElement> selectedEvents, selectedSections;
                GetMultipleSelectedElements(out selectedEvents, out selectedSections);
                if (selectedEvents.Count > 0 || selectedSections.Count > 0)
                {
                    elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.MultiElementSlection, selectedEvents, selectedSections);
                }
                else
                {
                    ResetAllType();
                }
            }
        }

        /// <summary>
        /// Select event/section in graph to correspond to the event detail selected in grid.
        /// </summary>
        protected void SelectOlmGraphNodeFromGrid()
        {
            // Sends the grid selection to the graph; when GetGraph returns null the model is still
            // updated but nothing is sent.
            IOtdrOlmGraphBase graph = this.GetGraph();
            int selRow = this.RowSel;
            // Single-column selections are routed by column kind; other selections go through the
            // multi-cell path.
            if (this.Col == this.ColSel)
            {
                string colName = this.Cols[this.Col].Name;
                // A frozen-column click first updates the model, which picks the row's first
                // element, and then sends that element list.
                if (this.Col < this.Cols.Frozen)
                {
                    this.SetElementSectionManageModelInfo();
                    // The zone is forced to Body after the model update.
                    ElementSectionManagementModel.SelectionZone = LinkViewData.LinkViewData.SelectionZone.Body;
                    if (ElementSectionManagementModel.SelectionDetails != null && ElementSectionManagementModel.SelectionDetails.SelectedElementList != null
                        && ElementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0
                        && graph != null)
                    {
                        graph.SelectElementFromGraph(ElementSectionManagementModel.SelectionDetails.SelectedElementList);
                    }

                    // Each branch gives keyboard focus back to the grid after the graph call.
                    this.Focus();
                }
                else if (colName.Contains("Element"))
                {
                    // Element column: the elements from GetSelectedElements go to the graph, with
                    // the zone from the header flag.
                    List<IElement> selectedEvents = this.GetSelectedElements(true);
                    ElementSectionManagementModel.SelectionZone = IsMouseDownInHeader ? LinkViewData.LinkViewData.SelectionZone.Header : LinkViewData.LinkViewData.SelectionZone.Body;
                    if (graph != null)
                    {
                        graph.SelectElementFromGraph(selectedEvents);
                    }

                    this.Focus();
                }
                else
                {
                    // Any other single column, including statistics columns, is treated as a
                    // section selection.
                    List<IElement> selectedSections = this.GetSelectedElements(false);
                    ElementSectionManagementModel.SelectionZone = IsMouseDownInHeader ? LinkViewData.LinkViewData.SelectionZone.Header : LinkViewData.LinkViewData.SelectionZone.Body;
                    if (graph != null)
                    {
                        graph.SelectSectionFromGraph(selectedSections);
                    }

                    this.Focus();
                }
            }
            else
            {
                // Multi-cell selections are sent only when the selection ends in a data row.
                if (this.Rows.Count >= GrdFixedRow && selRow >= GrdFixedRow)
                {
                    List<IElement> selectedEvents, selectedSections;
                    this.GetMultipleSelectedElements(out selectedEvents, out selectedSections);
                    ElementSectionManagementModel.SelectionZone = IsMouseDownInHeader ? LinkViewData.LinkViewData.SelectionZone.Header : LinkViewData.LinkViewData.SelectionZone.Body;
                    // The model is replaced only when something was found, but the graph is given
                    // the element list either way, even when it is empty; sections reach only the
                    // model.
                    if (selectedEvents.Count > 0 || selectedSections.Count > 0)
                    {
                        ElementSectionManagementModel.SelectionDetails =
                            new SelectionDetails(ElementTableSelectionType.MultiElementSlection, selectedEvents, selectedSections);
                    }
                    if (graph != null)
                    {
                        graph.SelectElementFromGraph(selectedEvents);
                    }
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// Manages the context menu on mouse up.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        /// <param name="hti">The hti.</param>
        protected virtual void ManageContextMenuOnMouseUp(MouseEventArgs e, C1.Win.C1FlexGrid.HitTestInfo hti)
        {
            // A left click only rebuilds the menu items; a right click rebuilds them and may show
            // the menu.
            if (e.Button == MouseButtons.Left)
            {
                this.ManageContextMenuOnMouseUp();
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.ManageContextMenuOnMouseUp();
                // In cell mode the menu is shown only over an element cell holding ElementDetails,
                // a section cell holding SectionDetails, or when the selection ends in a frozen
                // column.
                if (this.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.CellRange)
                {
                    if (this.Cols[hti.Column].Name.StartsWith("Element", StringComparison.Ordinal))
                    {
                        if (this[hti.Row, hti.Column] is ElementDetails)
                        {
                            this.ContextMenuStrip.Show(this, e.Location);
                        }
                    }
                    else if (this.Cols[hti.Column].Name.StartsWith("Section", StringComparison.Ordinal))
                    {
                        if (this[hti.Row, hti.Column] is SectionDetails)
                        {
                            this.ContextMenuStrip.Show(this, e.Location);
                        }
                    }
                    else
                    {
                        if (this.ColSel < this.Cols.Frozen)
                        {
                            this.ContextMenuStrip.Show(this, e.Location);
                        }
                    }
                }
                else
                {
                    // In column mode, after a header click, the menu is always shown.
                    this.ContextMenuStrip.Show(this, e.Location);
                }
            }
        }

        /// <summary>
        /// Manages the context menu on mouse up.
        /// </summary>
        protected virtual void ManageContextMenuOnMouseUp()
        {
            // Items are cleared first and rebuilt for the current selection; in some cases nothing
            // is added and the menu stays empty.
            this.ContextMenuStrip.Items.Clear();
            int mouseRow = this.MouseRow;
            int mouseCol = this.MouseCol;
            // With one selected column the current column is used instead of the column under the
            // mouse.
            if (this.Col == this.ColSel)
            {
                mouseCol = this.Col;
            }
            // -1 means the mouse is outside the cells; then the options are built for the
            // selection as it is.
            if ((mouseRow != -1) && (mouseCol != -1))
            {
                this.SetElementSectionManageModelInfo();
                if (this.Cols[mouseCol].Name.StartsWith("Element", StringComparison.Ordinal))
                {
                    ElementDetails elementDetails = this[mouseRow, mouseCol] as ElementDetails;
                    // A header click on an element column moves the selection off group cells with
                    // SelectNextCell before the options are built.
                    if (this.IsMouseDownInHeader)
                    {
                        this.ContextMenuStrip.Items.Clear();
                        SelectNextCell(CellSelection.Right);
                        SetOptionsForSelection();
                        return;
                    }
                    else if ((elementDetails == null) || (elementDetails.ElementType != OtdrOlmResources.Group_Details))
                    {
                        // Non-group element cells and empty element cells get options; group cells
                        // fall through and leave the menu empty.
                        SetOptionsForSelection();
                        return;
                    }
                }
                else if (this.Cols[mouseCol].Name.StartsWith("Section", StringComparison.Ordinal))
                {
                    // Section cells and section header clicks also record the previous/current
                    // element pair the section menu works on.
                    if (((this[mouseRow, mouseCol] is SectionDetails) || this.IsMouseDownInHeader))
                    {
                        // Works on the model field rather than a fresh instance.
                        GetPreviousAndCurrentElement(ElementSectionManagementModel);
                        SetOptionsForSelection();
                        return;
                    }
                }
                else if (mouseCol < this.Cols.Frozen)
                {
                    // Frozen columns hand over to ShowFixedColumnContextMenu, which does nothing
                    // in this class.
                    ShowFixedColumnContextMenu(mouseRow, mouseCol);
                    return;
                }
                else
                {
                    // Other columns, such as statistics columns, build the options and then clear
                    // them, leaving no items.
                    SetOptionsForSelection();
                    this.ContextMenuStrip.Items.Clear();
                }
            }
            else
            {
                // Outside the cells the options still follow the current selection.
                SetOptionsForSelection();
            }
        }

        /// <summary>
        /// This method shows fixed column contextmenu
        /// </summary>
        /// <param name="mouseRow">The mouse row.</param>
        /// <param name="mouseCol">The mouse column.</param>
        protected virtual void ShowFixedColumnContextMenu(int mouseRow, int mouseCol)
        {
        }

        /// <summary>
        /// This method gets next cell details
        /// </summary>
        /// <param name="selRowIndex">The selected Row index.</param>
        /// <param name="selColIndex">The selected Col index.</param>
        /// <param name="isGroupElement">out parameter to check whether its grouped element.</param>
        /// <param name="isFixedColumn">out parameter to check whether its fixed column.</param>
        /// <param name="isStatisticsCell">out parameter to check whether its statistics cell.</param>
        private void GetNextCellDetails(int selRowIndex, int selColIndex, out bool isGroupElement, out bool isFixedColumn, out bool isStatisticsCell)
        {
            // The flags start false, so an empty cell, an unknown column name or a caught
            // exception all report an ordinary cell.
            isGroupElement = false;
            isFixedColumn = false;
            isStatisticsCell = false;
            // Lookups by name throw when a column is missing; the catch leaves the flags as they
            // stand.
            try
            {
                if (this.Cols[selColIndex].Name.StartsWith("Element", StringComparison.Ordinal))
                {
                    // A statistics row in an element or section column is reported as a statistics
                    // cell.
                    if ((this[selRowIndex, "IsContainsStatistics"]).Equals(true))
                    {
                        isStatisticsCell = true;
                    }
                    else
                    {
                        ElementDetails elementDetails = this[selRowIndex, selColIndex] as ElementDetails;
                        if (elementDetails != null)
                        {
                            // A cell whose ElementType equals Group_Details is reported as a group
                            // element.
                            if (elementDetails.ElementType == OtdrOlmResources.Group_Details)
                            {
                                isGroupElement = true;
                            }
                        }
                        else if (ElementSectionManagementModel.CreateInstance().SelectionZone == LinkViewData.LinkViewData.SelectionZone.Header)
                        {
                            // For an empty element cell during a header selection, the rows below
                            // are checked one by one through recursion until a group cell is found
                            // or the second-to-last row is reached; the flags then come from the
                            // last row checked.
                            while (selRowIndex + 1 < Rows.Count - 1 && !isGroupElement)
                            {
                                selRowIndex++;
                                GetNextCellDetails(selRowIndex, selColIndex, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                            }
                        }
                    }
                }
                else if (this.Cols[selColIndex].Name.StartsWith("Section", StringComparison.Ordinal))
                {
                    if ((this[selRowIndex, "IsContainsStatistics"]).Equals(true))
                    {
                        isStatisticsCell = true;
                    }
                }
                else if (this.Cols[selColIndex].Name.StartsWith("Statistics", StringComparison.Ordinal) && (this[selRowIndex, "IsContainsStatistics"]).Equals(false))
                {
                    isStatisticsCell = true;
                }
                else
                {
                    // Any column that is not element, section or statistics is reported as a fixed
                    // column.
                    isFixedColumn = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///Select next cell for statistics.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        private void SelectNextCellForStatistics(int selRowIndex, int selColIndex)
        {
            // Statistics cells hold either a statistics object or a text value; the object type
            // chooses how the jump to the related element is made.
            string statisticsData = Convert.ToString(this[selRowIndex, selColIndex]);
            object obj = this[selRowIndex, selColIndex];
            // Splice, connector and section statistics objects carry the column of their minimum
            // and maximum; any other value is read as text.
            if (obj is MeasurementSpliceStatistics)
            {
                SelectNextCellForMeasurementSpliceStatistics(selRowIndex, selColIndex);
            }
            else if (obj is MeasurementConnectorStatistics)
            {
                SelectNextCellForMeasurementConnectorStatistics(selRowIndex, selColIndex);
            }
            else if (obj is MeasurementSectionStatistics)
            {
                SelectNextCellForMeasurementSectionStatistics(selRowIndex, selColIndex);
            }
            else
            {
                SelectNextCell(selRowIndex, selColIndex, statisticsData);
            }
        }

        /// <summary>
        ///Select next cell for statistics.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        /// <param name="statisticsData">Statistics Data</param>
        private void SelectNextCell(int selRowIndex, int selColIndex, string statisticsData)
        {
            // Text statistics must have the form "N|...", where N is a data row offset; without a
            // '|' nothing is selected.
            if (string.IsNullOrEmpty(statisticsData) || (!statisticsData.Contains("|")))
            {
                return;
            }

            // Example: "4|x" with three header rows points at row 7. A non-numeric N makes
            // Convert.ToInt32 throw, which the caller's catch absorbs.
            int selectedRow = GrdFixedRow + Convert.ToInt32(statisticsData.Substring(0, statisticsData.IndexOf("|")));
            // The target row is then checked against the current column type.
            if (this.Cols[selColIndex].Name.StartsWith("Element", StringComparison.Ordinal))
            {
                SelectNextCellForElementColumn(selRowIndex, selColIndex, selectedRow);
            }
            else if (this.Cols[selColIndex].Name.StartsWith("Section", StringComparison.Ordinal))
            {
                SelectNextCellForSectionColumn(selRowIndex, selColIndex, selectedRow);
            }
        }

        /// <summary>
        ///Select next cell for MeasurementSpliceStatistics.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        private void SelectNextCellForMeasurementSpliceStatistics(int selRowIndex, int selColIndex)
        {
            // Selects, in the same row, the column where the minimum or maximum splice value sits;
            // unlike the connector and section cases it does not move right afterwards.
            MeasurementSpliceStatistics spliceStatistics = this[selRowIndex, selColIndex] as MeasurementSpliceStatistics;
            // With no details the selection stays on the statistics cell.
            if (spliceStatistics.Details.Count > 0)
            {
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Splice_Minimum.ToString())
                {
                    // The column name must match the statistics enum name exactly.
                    this.Select(selRowIndex, spliceStatistics.MinColumnNumber);
                }
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Splice_Maximum.ToString())
                {
                    this.Select(selRowIndex, spliceStatistics.MaxColumnNumber);
                }
            }
            else
            {
                this.Select(selRowIndex, selColIndex);
            }
        }

        /// <summary>
        ///Select next cell for MeasurementConnectorStatistics.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        private void SelectNextCellForMeasurementConnectorStatistics(int selRowIndex, int selColIndex)
        {
            MeasurementConnectorStatistics connectorStatistics = this[selRowIndex, selColIndex] as MeasurementConnectorStatistics;
            // Connector statistics jump to their min or max column and then run
            // SelectNextCell(Right), which moves off a group cell if the jump lands on one.
            if (connectorStatistics.Details.Count > 0)
            {
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Connector_Minimum.ToString())
                {
                    this.Select(selRowIndex, connectorStatistics.MinColumnNumber);
                    // The extra SelectNextCell call applies the same skipping rules as an arrow
                    // key.
                    this.SelectNextCell(CellSelection.Right);
                }
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Connector_Maximum.ToString())
                {
                    this.Select(selRowIndex, connectorStatistics.MaxColumnNumber);
                    this.SelectNextCell(CellSelection.Right);
                }
            }
            else
            {
                this.Select(selRowIndex, selColIndex);
            }
        }

        /// <summary>
        ///Select next cell for MeasurementSectionStatistics.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        private void SelectNextCellForMeasurementSectionStatistics(int selRowIndex, int selColIndex)
        {
            MeasurementSectionStatistics sectionStatistics = this[selRowIndex, selColIndex] as MeasurementSectionStatistics;
            // Section statistics follow the same pattern as connector statistics.
            if (sectionStatistics.Details.Count > 0)
            {
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Section_Minimum.ToString())
                {
                    this.Select(selRowIndex, sectionStatistics.MinColumnNumber);
                    this.SelectNextCell(CellSelection.Right);
                }
                if (this.Cols[selColIndex].Name == ElementSectionStatisticsColumns.Statistics_Section_Maximum.ToString())
                {
                    this.Select(selRowIndex, sectionStatistics.MaxColumnNumber);
                    this.SelectNextCell(CellSelection.Right);
                }
            }
            else
            {
                this.Select(selRowIndex, selColIndex);
            }
        }

        /// <summary>
        ///Select next cell for section column.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        /// <param name="selectedRow">selected Row index.</param>
        private void SelectNextCellForSectionColumn(int selRowIndex, int selColIndex, int selectedRow)
        {
            // Finds the StatisticsRows key for this row; First throws when the row is not a
            // statistics row, which the caller's catch absorbs.
            string cellName = this.ElementAndSectionTableInstance.StatisticsRows.First(val => val.Value == selRowIndex - GrdFixedRow).Key;
            // Only Min and Max rows jump, and only when the matching section value is displayed;
            // average rows never jump.
            bool enableLoss = (cellName.Contains("Loss_Min") || cellName.Contains("Loss_Max")) && this.settings.IsDisplaySectionLoss;
            bool enableReflOrAtt = (cellName.Contains("ReflOrAtt_Min") || cellName.Contains("ReflOrAtt_Max")) && this.settings.IsDisplayAttenuation;
            bool enablePos = (cellName.Contains("Position_Min") || cellName.Contains("Position_Max")) && this.settings.IsDisplayLength;
            // When no jump applies the selection stays where it is.
            if (!enableLoss && !enableReflOrAtt && !enablePos)
            {
                return;
            }

            // The target must hold SectionDetails in the same column; it is selected and then
            // checked with SelectNextCell(Right).
            if (this[selectedRow, selColIndex] is SectionDetails)
            {
                this.Select(selectedRow, selColIndex);
                this.SelectNextCell(CellSelection.Right);
            }
        }

        /// <summary>
        ///Select next cell for element column.
        /// </summary>
        /// <param name="selRowIndex">The sel row index.</param>
        /// <param name="selColIndex">The sel col index.</param>
        /// <param name="selectedRow">selected Row index.</param>
        private void SelectNextCellForElementColumn(int selRowIndex, int selColIndex, int selectedRow)
        {
            // Same lookup for element columns, checked against the element display flags: loss,
            // reflectance and position.
            string cellName = this.ElementAndSectionTableInstance.StatisticsRows.First(val => val.Value == selRowIndex - GrdFixedRow).Key;
            bool enableLoss = (cellName.Contains("Loss_Min") || cellName.Contains("Loss_Max")) && this.settings.IsDisplayElementLoss,
                 enableReflOrAtt = (cellName.Contains("ReflOrAtt_Min") || cellName.Contains("ReflOrAtt_Max")) && this.settings.IsDisplayReflectance,
                 enablePos = (cellName.Contains("Position_Min") || cellName.Contains("Position_Max")) && this.settings.IsDisplayPosition;
            if (!enableLoss && !enableReflOrAtt && !enablePos)
            {
                return;
            }

            // Jumps only when the target row holds ElementDetails in this column.
            if (this[selectedRow, selColIndex] is ElementDetails)
            {
                this.Select(selectedRow, selColIndex);
                this.SelectNextCell(CellSelection.Right);
            }
        }

        /// <summary>
        ///Select next cell based on selection type.
        /// </summary>
        /// <param name="selectionType">The selection Type.</param>
        protected void SelectNextCell(CellSelection selectionType)
        {
            // Adjusts the selection after a click or arrow key: moves past hidden columns and
            // group cells, or jumps from a statistics cell to the element or section it refers to;
            // plain element and section cells are left selected.
            try
            {
                int selRowIndex = this.RowSel;
                int selColIndex = this.ColSel;
                // In the header zone the anchor cell (Row, Col) is used instead of the selection
                // end.
                if (ElementSectionManagementModel.CreateInstance().SelectionZone == LinkViewData.LinkViewData.SelectionZone.Header)
                {
                    selRowIndex = this.Row;
                    selColIndex = this.Col;
                }
                // Right and Down step +1, Left and Up step -1.
                int increment = 0;
                if (selectionType == CellSelection.Right || selectionType == CellSelection.Down)
                {
                    increment = 1;
                }
                else if (selectionType == CellSelection.Left || selectionType == CellSelection.Up)
                {
                    increment = -1;
                }
                bool isGroupElement, isFixedColumn, isStatisticsCell;
                // The starting cell is classified first; a visible fixed column ends the method.
                GetNextCellDetails(selRowIndex, selColIndex, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                // Only a visible fixed column stops here; a hidden one falls through to the checks
                // below.
                if (isFixedColumn && this.Cols[selColIndex].Visible)
                {
                    return;
                }
                // Group cells are skipped only for a single-column selection.
                if (isGroupElement && this.Col == this.ColSel)
                {
                    if (selectionType == CellSelection.Right || selectionType == CellSelection.Left)
                    {
                        // Steps sideways until a visible non-group column or the grid edge.
                        // Example: Right from group column 8 with column 9 hidden and column 10 an
                        // element moves to 10.
                        int selection = selColIndex + increment;
                        GetNextCellDetails(selRowIndex, selection, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                        while (!this.Cols[selection].Visible || isGroupElement)
                        {
                            selection = selection + (increment);
                            // The walk stops at column 0 or past the last column.
                            if (selection >= this.Cols.Count || selection <= 0)
                            {
                                break;
                            }
                            GetNextCellDetails(selRowIndex, selection, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                            if (!isGroupElement && this.Cols[selection].Visible)
                            {
                                break;
                            }
                        }
                        // A header selection selects the whole target column from the starting row
                        // down.
                        if (this.IsMouseDownInHeader)
                        {
                            this.Select(selRowIndex, selection, this.Rows.Count - 1, selection);
                        }
                        else if (isStatisticsCell)
                        {
                            // If the column reached is a statistics cell, the statistics jump is
                            // made from it.
                            this.SelectNextCellForStatistics(selRowIndex, selection);
                        }
                        else if (selection < this.Cols.Count)
                        {
                            this.Select(selRowIndex, selection);
                        }
                        else
                        {
                            // Past the last column the search reverses and moves left instead.
                            this.SelectNextCell(CellSelection.Left);
                        }
                    }
                    else if (selectionType == CellSelection.Down || selectionType == CellSelection.Up)
                    {
                        // Vertical moves skip group cells row by row within the data rows.
                        int selRow = selRowIndex + increment;
                        // Down needs a row before the end; Up needs a row at or after GrdFixedRow.
                        if ((selectionType == CellSelection.Down && selRow < Rows.Count) || (selectionType == CellSelection.Up && selRow >= GrdFixedRow))
                        {
                            GetNextCellDetails(selRow, selColIndex, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                            while (isGroupElement)
                            {
                                selRow = selRow + increment;
                                if ((selRow >= Rows.Count) || (selRow < GrdFixedRow))
                                {
                                    break;
                                }
                                GetNextCellDetails(selRow, selColIndex, out isGroupElement, out isFixedColumn, out isStatisticsCell);
                                if (!isGroupElement)
                                {
                                    break;
                                }
                            }

                            // A statistics cell found on the way jumps from the original cell, not
                            // from the row reached.
                            if (isStatisticsCell)
                            {
                                this.SelectNextCellForStatistics(selRowIndex, selColIndex);
                            }
                        }
                        // Past the bottom the move reverses upward, and past the top it reverses
                        // downward; otherwise the row reached is selected.
                        if ((selectionType == CellSelection.Down) && (selRow >= Rows.Count))
                        {
                            this.SelectNextCell(CellSelection.Up);
                        }
                        else if ((selectionType == CellSelection.Up) && (selRow < GrdFixedRow))
                        {
                            this.SelectNextCell(CellSelection.Down);
                        }
                        else
                        {
                            this.Select(selRow, selColIndex);
                        }
                    }
                }
                else if (isStatisticsCell)
                {
                    // A non-group statistics cell jumps to its related element or section.
                    SelectNextCellForStatistics(selRowIndex, selColIndex);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        ///Select element cell in grid for which graph is selected
        /// </summary>
        /// <param name="selElement">The sel element.</param>
        /// <param name="selectionType">The sel section Type.</param>
        public void SelectElementCellInGrid(IElement selElement, SelectionType selectionType)
        {
            // Finds the cell of a given element or section in the row of its primary measurement
            // and selects it in the mode of the current zone.
            IMeasure primaryMeasurement = selElement.MeasurementPair.PrimaryMeasurement;
            int selRowIndex = -1;
            int selColIndex = -1;
            // Without a primary measurement nothing is selected.
            if (primaryMeasurement != null)
            {
                // Every row is scanned; the break leaves only the column loop, so when several
                // rows match, the last one wins.
                for (int row = GrdFixedRow; row < Rows.Count; row++)
                {
                    IMeasurement measurement = Rows[row]["Measurement_Object"] as IMeasurement;
                    if (measurement != null)
                    {
                        IMeasure currentMeasurement = measurement.MeasurementReaderObject as IMeasure;
                        if (currentMeasurement != null && currentMeasurement.Equals(primaryMeasurement))
                        {
                            foreach (C1.Win.C1FlexGrid.Column col in this.Cols)
                            {
                                if (col.Name.Contains("Element") && selectionType == SelectionType.Element)
                                {
                                    ElementDetails details = Rows[row][col.Index] as ElementDetails;
                                    if (details != null)
                                    {
                                        IElement element = details.Element;
                                        // A cell matches by element equality or by an equal
                                        // FiberElementDetails.Index within that row.
                                        if (element.Equals(selElement) || element.FiberElementDetails.Index == selElement.FiberElementDetails.Index)
                                        {
                                            selRowIndex = row;
                                            selColIndex = col.Index;
                                            break;
                                        }
                                    }
                                }
                                else if (col.Name.Contains("Section") && selectionType == SelectionType.Section)
                                {
                                    SectionDetails details = Rows[row][col.Index] as SectionDetails;
                                    if (details != null)
                                    {
                                        IElement element = details.Element;
                                        if (element.Equals(selElement) || element.FiberElementDetails.Index == selElement.FiberElementDetails.Index)
                                        {
                                            selRowIndex = row;
                                            selColIndex = col.Index;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            // Indexes must be above 0, so a match in row 0 or column 0 is ignored.
            if (selRowIndex > 0 && selColIndex > 0)
            {
                // A header zone uses column mode and a body zone uses cell mode.
                if (ElementSectionManagementModel.CreateInstance().SelectionZone == LinkViewData.LinkViewData.SelectionZone.Header)
                {
                    this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ColumnRange;
                    this.Select(selRowIndex, selColIndex);
                }
                else
                {
                    this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
                    this.Select(selRowIndex, selColIndex);
                }
                // Moves off a group cell if the match landed on one.
                this.SelectNextCell(CellSelection.Right);
            }
        }

        /// <summary>
        ///Gets the previous and current element.
        /// </summary>
        /// <param name="elementSectionManagementModel">The element section management model.</param>
        protected void GetPreviousAndCurrentElement(ElementSectionManagementModel elementSectionManagementModel)
        {
            // For each selected section, pairs the section's element with the nearest element to
            // its left in the same row; selected non-group element cells are collected separately.
            // The pairs go to ElementPair and the selection to SelectionDetails.
            int minSelectedRow = 0;
            int maxSelectedRow = 0;
            int minSelectedCol = 0;
            int maxSelectedCol = 0;
            // Uses the same clamped range as the multi selection, so frozen columns are excluded.
            GetMinMaxRowColDetails(out minSelectedRow, out maxSelectedRow, out minSelectedCol, out maxSelectedCol);
            List<IElement> currentElements = new List<IElement>();
            List<IElement> previousElements = new List<IElement>();
            List<IElement> sectionCurrentElements = new List<IElement>();
            // Every row in the range must have a DataRowView; a row without one throws.
            for (int rowIndex = minSelectedRow; rowIndex <= maxSelectedRow; rowIndex++)
            {
                DataRow row = (this.Rows[rowIndex].DataSource as DataRowView).Row;
                // Rows without a measurement object add nothing but still reach the model update
                // below.
                if (row["Measurement_Object"] != DBNull.Value)
                {
                    for (int colIndex = minSelectedCol; colIndex <= maxSelectedCol; colIndex++)
                    {
                        if (this.Cols[colIndex].Visible)
                        {
                            // Section columns are matched by substring.
                            if (this.Cols[colIndex].Name.Contains("Section"))
                            {
                                if (row[colIndex] != DBNull.Value)
                                {
                                    SectionDetails sectionDetails = this[rowIndex, colIndex] as SectionDetails;
                                    if (sectionDetails != null)
                                    {
                                        IElement sectionCurrentElm = sectionDetails.Element;
                                        currentElements.Add(sectionCurrentElm);
                                        // Assumes an element cell lies to the left of every
                                        // section cell in the row; the walk left has no lower
                                        // bound.
                                        int nextCol = colIndex - 1;
                                        ElementDetails elementDetails = null;
                                        // Non-ElementDetails cells, such as section cells, are
                                        // stepped over until the nearest element is found.
                                        while (elementDetails == null)
                                        {
                                            elementDetails = this[rowIndex, nextCol] as ElementDetails;
                                            nextCol--;
                                        }
                                        if (elementDetails != null)
                                        {
                                            IElement sectionPreviousElm = elementDetails.Element;
                                            previousElements.Add(sectionPreviousElm);
                                        }
                                    }
                                }
                            }
                            else if (this.Cols[colIndex].Name.StartsWith("Element") && row[colIndex] != DBNull.Value)
                            {
                                // Non-group element cells go to a separate list used only for
                                // multi selections.
                                ElementDetails elementDetails = this[rowIndex, colIndex] as ElementDetails;
                                if (elementDetails != null && !elementDetails.IsGroupElement)
                                {
                                    sectionCurrentElements.Add(elementDetails.Element);
                                }
                            }
                        }
                    }
                }
                // Runs once per row inside the loop, so the pair is rebuilt from the lists
                // gathered so far; after the last row it covers all selected rows.
                elementSectionManagementModel.ElementPair = new SelectedSectionDetails(currentElements, previousElements);

                // One column gives a section selection; several give a multi selection whose
                // element list is null when no elements were found.
                if (this.Col == this.ColSel)
                {
                    elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Section, null, currentElements);
                }
                else
                {
                    // The multi selection carries the section list as its sections.
                    elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.MultiElementSlection, sectionCurrentElements.Count > 0 ? sectionCurrentElements : null, currentElements);
                }
            }
        }

        /// <summary>
        /// This method gets element column menu status
        /// </summary>
        protected virtual void GetElementColumnMenuStatus()
        {
            //implement in child
        }

        /// <summary>
        /// This method gets section column menu status
        /// </summary>
        protected virtual void GetSectionColumnMenuStatus()
        {
            //implement in child
        }

        #region Tooltip

        /// <summary>
        /// This method fills Loss String.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush to fill the pattern.</param>
        /// <param name="font">The font to be applied to string.</param>
        /// <param name="isAssignDataToCell">if set to <c>true</c> [is assign data to cell].</param>
        protected void FillLossString(
            C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e,
            ref Rectangle bounds,
            string prefix,
            ref int yLocation,
            Brush brush,
            Font font,
            bool isAssignDataToCell)
        {
            // Draws the loss label line only when loss is shown for a visible entity type, so the
            // label count matches the value lines in element and section cells.
            if ((this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements) || (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections))
            {
                // With isAssignDataToCell true the label is drawn without a frame.
                if (isAssignDataToCell)
                {
                    this.DrawStringWithoutRectangle(e, bounds, prefix + OtdrOlmResources.Loss + ":", ref yLocation, brush);
                }
                else
                {
                    this.DrawString(e, bounds, prefix + OtdrOlmResources.Loss + ":", ref yLocation, brush, font);
                }
            }
        }

        /// <summary>
        /// This method fills Reflectance Or Attenuation String
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush to fill the patterns.</param>
        /// <param name="font">The font to be applied to string.</param>
        /// <param name="isAssignDataToCell">if set to <c>true</c> [is assign data to cell].</param>
        protected void FillReflOrAttString(
            C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e,
            ref Rectangle bounds,
            string prefix,
            ref int yLocation,
            Brush brush,
            Font font,
            bool isAssignDataToCell)
        {
            // Picks the label from the same flag pairs the cells use: the combined text when both
            // reflectance and attenuation apply, otherwise the one that applies, otherwise no
            // line.
            string reflOrAtt = string.Empty;
            // The combined label needs all four flags.
            if (this.settings.IsDisplayReflectance && this.settings.IsDisplayAttenuation && this.settings.IsDisplayElements && this.settings.IsDisplaySections)
            {
                reflOrAtt = OtdrOlmResources.ReflectanceOrAttenuation;
            }
            else if (this.settings.IsDisplayReflectance && this.settings.IsDisplayElements)
            {
                reflOrAtt = OtdrOlmResources.Reflectance;
            }
            else if (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections)
            {
                reflOrAtt = OtdrOlmResources.Attenuation;
            }
            // An empty label draws nothing and does not advance yLocation.
            if (!string.IsNullOrEmpty(reflOrAtt))
            {
                if (isAssignDataToCell)
                {
                    this.DrawStringWithoutRectangle(e, bounds, prefix + reflOrAtt + ":", ref yLocation, brush);
                }
                else
                {
                    this.DrawString(e, bounds, prefix + reflOrAtt + ":", ref yLocation, brush, font);
                }
            }
        }

        /// <summary>
        /// This method drows String Without Rectangle
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text to be displayed.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush to fill the grid cells.</param>
        protected void DrawStringWithoutRectangle(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            // Measures with the grid font so the text can be right-aligned.
            SizeF stringDimension = e.Graphics.MeasureString(text, Font);
            // Right-aligned with 3 pixels of padding: the left edge is bounds.Right minus text
            // width minus 3.
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)stringDimension.Width + 3), yLocation));
            // Advances one line even though no frame is drawn.
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// Fill a Empty Blank Rectangle
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush.</param>
        private void DrawBlankData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, ref int yLocation, Brush brush)
        {
            // Advances one line and draws only a space, leaving the line blank and unframed.
            e.Graphics.DrawString(" ", Font, brush, new Point(bounds.Right, yLocation)); //No need to draw Measurement Rectangle
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// Fill a Empty Blank Rectangle with specified Height
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="rowHeight">The row height.</param>
        private void DrawBlankData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, ref int yLocation, Brush brush, int rowHeight)
        {
            e.Graphics.DrawString(" ", Font, brush, new Point(bounds.Right, yLocation)); //No need to draw Measurement Rectangle
            yLocation = yLocation + rowHeight;
        }

        /// <summary>
        /// Draws a string on the given g
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text to display.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush pattern.</param>
        private void DrawString(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            // Framed line, one pixel narrower than the cell so the frame stays inside it, with
            // right-aligned text.
            SizeF stringDimension = e.Graphics.MeasureString(text, Font);
            // The frame is drawn before the text, so the text is painted on top of it.
            e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT); //No need to draw Measurement Rectangle
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)stringDimension.Width + 3), yLocation));
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="e">The e instance containing the event data.</param>
        /// <param name="bounds">The  rectangle to fill graphics.</param>
        /// <param name="text">The text.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush to fill the pattern.</param>
        /// <param name="font">The font to display.</param>
        /// <param name="rowHeight">Height of the row.</param>
        private void DrawString(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush, Font font, int rowHeight)
        {
            // Same as the framed line above with a caller-given font and height, used for the
            // 20-pixel type line.
            SizeF stringDimension = e.Graphics.MeasureString(text, font);
            e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, rowHeight);
            e.Graphics.DrawString(text, font, brush, new Point(bounds.Right - ((int)stringDimension.Width + 3), yLocation));
            yLocation = yLocation + rowHeight;
        }

        /// <summary>
        /// Draws a string with color
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush patterns.</param>
        /// <param name="font">The font to display.</param>
        protected void DrawString(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush, Font font)
        {
            // Framed line of standard height using the given font and brush.
            SizeF stringDimension = e.Graphics.MeasureString(text, font);
            e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
            e.Graphics.DrawString(text, font, brush, new Point(bounds.Right - ((int)stringDimension.Width + 3), yLocation));
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// This method draws Single Rectangle with specified Row Height
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text to display.</param>
        /// <param name="brush">The brush to fill the patterns.</param>
        /// <param name="font">The font to display.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="rowHeight">Height of the row.</param>
        private void DrawSingleRectangleData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, Brush brush, Font font, ref int yLocation, int rowHeight)
        {
            // A non-empty text draws a framed line; an empty one advances by the same height
            // without a frame.
            if (!string.IsNullOrEmpty(text))
            {
                this.DrawString(e, bounds, text, ref yLocation, brush, font, rowHeight);
            }
            else
            {
                this.DrawBlankData(e, bounds, ref yLocation, brush, rowHeight);
            }
        }

        /// <summary>
        /// This method gets the Single Rectangle Data
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics</param>
        /// <param name="text">The text to display.</param>
        /// <param name="yLocation">The y location.</param>
        private void DrawSingleRectangleData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation)
        {
            // The brush follows the cell's own selection state: white when selected, black
            // otherwise.
            Brush brush = this.IsCellSelected(e.Row, e.Col) ? SelectedCellDefaultBrush : BlackBrush;

            if (!string.IsNullOrEmpty(text))
            {
                this.DrawString(e, bounds, text, ref yLocation, brush);
            }
            else
            {
                this.DrawBlankData(e, bounds, ref yLocation, brush);
            }
        }

        /// <summary>
        /// This method gets Single Rectangle Data
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text to display.</param>
        /// <param name="brush">The brush pattern.</param>
        /// <param name="font">The font to display.</param>
        /// <param name="yLocation">The y location.</param>
        private void DrawSingleRectangleData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, Brush brush, Font font, ref int yLocation)
        {
            // Same choice with caller-given brush and font and the standard height.
            if (!string.IsNullOrEmpty(text))
            {
                this.DrawString(e, bounds, text, ref yLocation, brush, font);
            }
            else
            {
                this.DrawBlankData(e, bounds, ref yLocation, brush);
            }
        }

        /// <summary>
        /// This method draw Wavelength data
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        private void DrawWavelengthData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            // Draws the Wavelength column so each wavelength lines up with its block of value
            // lines in the element and section cells of the same row.
            int yLocation = bounds.Top;
            // Background and border come from the grid before the custom lines are drawn.
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);
            // The display text is split on backslashes and part 3 holds the '@'-separated
            // wavelengths, so the text must have at least four parts; otherwise an exception ends
            // drawing in OnOwnerDrawCell.
            string[] wavelengthInfo = e.Text.Split('\\');
            Brush brush; Font font;
            // Brush and font follow selection and the reference row, as for the other fixed
            // columns.
            GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out brush, out font);

            // Blank framed lines take the space of the icons, type and position lines so the
            // wavelength values start at the same height as the value lines.
            if (this.settings.IsDisplayIcons)
            {
                this.DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }

            // The type line is 17 pixels for text types and 20 for images, matching SetRowHeight.
            if (this.settings.IsDisplayElementType == "Text")
            {
                this.DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }
            else
            {
                this.DrawSingleRectangleData(e, bounds, string.Empty, brush, font, ref yLocation, SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE);
            }

            // The position line is counted with the same flag pairs as in SetRowHeight.
            if ((this.settings.IsDisplayPosition && this.settings.IsDisplayElements) || (this.settings.IsDisplayLength && this.settings.IsDisplaySections))
            {
                this.DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }

            // Each non-empty wavelength gets one framed block; empty parts take no space.
            string[] wavelength = wavelengthInfo[3].Split(new char[] { '@' });
            foreach (string value in wavelength)
            {
                // Example: loss and reflectance shown with "a@b" draws two 34-pixel blocks, each
                // with its wavelength at the top.
                if (!string.IsNullOrEmpty(value))
                {
                    SizeF stringDimension = e.Graphics.MeasureString(value, this.Font);

                    int totalLengthOfString = 0;
                    int yPosIncrement = 0;
                    // The block height adds one line for loss and one for reflectance/attenuation,
                    // as in SetRowHeight.
                    if ((this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements) || (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections))
                    {
                        totalLengthOfString = (int)stringDimension.Height + 1;
                        yPosIncrement = SUB_CELL_HEIGHT;
                    }

                    // The text height is summed here only to tell whether any value line is shown.
                    if ((this.settings.IsDisplayReflectance && this.settings.IsDisplayElements) || (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections))
                    {
                        totalLengthOfString = totalLengthOfString + (int)stringDimension.Height + 1;
                        yPosIncrement = yPosIncrement + SUB_CELL_HEIGHT;
                    }

                    int yLoc = yLocation;

                    // With no value lines nothing is drawn and the block has height 0.
                    if (totalLengthOfString != 0)
                    {
                        // The wavelength sits 1 pixel from the right edge, closer than the 3
                        // pixels used by the value lines.
                        e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, yPosIncrement); //No need to draw Measurement Rectangle
                        e.Graphics.DrawString(value, font, brush, new Point(bounds.Right - ((int)stringDimension.Width + 1), yLoc));
                    }

                    // Advances by one block so the next wavelength starts at its own block.
                    yLocation = yLocation + yPosIncrement;
                }
            }
        }

        /// <summary>
        /// This method draws Title Data
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        private void DrawTitleData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            // Draws the label column so each label sits beside the matching line of the element
            // cells: a blank icons line, "Type:", the position/length label, then loss and
            // reflectance/attenuation labels for each wavelength.
            Brush brush; Font font;
            GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out brush, out font);
            int yLocation = bounds.Top;
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

            // The number of label blocks follows the row's wavelength count.
            int wavelengthCount = this.GetWavelengthCount(e.Row);

            // The icons line gets a blank frame.
            if (this.settings.IsDisplayIcons)
            {
                this.DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }

            // The type label line is 17 or 20 pixels, matching the element cells.
            if (this.settings.IsDisplayElementType == "Text")
            {
                this.DrawSingleRectangleData(e, bounds, OtdrOlmResources.Type + ":", brush, font, ref yLocation);
            }
            else
            {
                this.DrawSingleRectangleData(e, bounds, OtdrOlmResources.Type + ":", brush, font, ref yLocation, SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE);
            }

            // The position/length label appears only when GetPosOrLenString returns text.
            string posOrLen = this.GetPosOrLenString();
            if (!string.IsNullOrEmpty(posOrLen))
            {
                this.DrawSingleRectangleData(e, bounds, posOrLen + ":", brush, font, ref yLocation);
            }

            // Each wavelength repeats the loss and reflectance/attenuation labels with an empty
            // prefix.
            for (int i = 0; i < wavelengthCount; i++)
            {
                string valueToPrint = string.Empty;
                this.FillLossString(e, ref bounds, valueToPrint, ref yLocation, brush, font, false);
                this.FillReflOrAttString(e, ref bounds, valueToPrint, ref yLocation, brush, font, false);
            }
        }

        /// <summary>
        /// This method draws Image Data 
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="details">The details.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="direction">The direction.</param>
        private void DrawImageData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, ElementDetails details, ref int yLocation, string direction)
        {
            // Draws the icons line of an element panel: icons go right to left from the right
            // edge, each IMAGE_WIDTH plus 5 pixels apart, in the order diagnosed, B, A, then
            // pass/fail, and the direction text goes left of the last icon. Example: right edge
            // 200 with diagnosed and pass gives icons at 179 and 158 and direction text ending at
            // 156.
            int xLocation = bounds.Right;

            // With bidirectional details collapsed, the bidirectional loss type text is written at
            // the left edge of the line.
            BidirectionalElementDetails bdrDetails = details as BidirectionalElementDetails;
            if ((bdrDetails != null) && (!settings.IsDisplayBidirDetails))
            {
                e.Graphics.DrawString(bdrDetails.BidirectionalLossType, Font, this.IsCellSelected(e.Row, e.Col) ? SelectedCellDefaultBrush : BlackBrush, new Point(bounds.Left, yLocation));
            }

            // Each icon present moves xLocation left; absent ones take no space.
            if (details.IsDiagnosed)
            {
                xLocation = xLocation - IMAGE_WIDTH - 5;
                e.Graphics.DrawImage(this.DiagnosedImage, new Point(xLocation, yLocation));
            }

            if (details.IsLinkEndElement)
            {
                xLocation = xLocation - IMAGE_WIDTH - 5;
                e.Graphics.DrawImage(this.positionBImage, new Point(xLocation, yLocation));
            }

            if (details.IsLinkStartElement)
            {
                xLocation = xLocation - IMAGE_WIDTH - 5;
                e.Graphics.DrawImage(this.positionAImage, new Point(xLocation, yLocation));
            }

            // ElementStatus holds a number converted to the Status enum name; a non-numeric value
            // makes Convert.ToInt32 throw, which ends the cell's drawing.
            if (!string.IsNullOrEmpty(details.ElementStatus))
            {
                // Status names other than Pass and Fail draw no icon.
                string elementStatus = Enum.GetName(typeof(LinkViewData.LinkViewData.Status), Convert.ToInt32(details.ElementStatus));
                if (elementStatus == LinkViewData.LinkViewData.Status.Pass.ToString())
                {
                    xLocation = xLocation - IMAGE_WIDTH - 5;
                    e.Graphics.DrawImage(this.passImage, new Point(xLocation, yLocation));
                }
                else if (elementStatus == LinkViewData.LinkViewData.Status.Fail.ToString())
                {
                    xLocation = xLocation - IMAGE_WIDTH - 5;
                    e.Graphics.DrawImage(this.failImage, new Point(xLocation, yLocation));
                }
            }

            // The direction label is measured with TextRenderer and placed 2 pixels left of the
            // last icon drawn.
            if (!string.IsNullOrEmpty(direction))
            {
                e.Graphics.DrawString(direction, Font, this.BlackBrush, new Point(xLocation - 2 - TextRenderer.MeasureText(direction, Font).Width, yLocation));
            }

            // The icons line always advances one standard line.
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// This method drows String With VisualClue
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="brush">The brush.</param>
        private void DrawStringWithVisualClue(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            // The visual clue is measured with a leading space so the gap is part of its width.
            SizeF stringDimension = e.Graphics.MeasureString(text, Font);
            SizeF clueDimension = e.Graphics.MeasureString((" " + applicationSetting.VisualClue), Font);
            e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
            // The text ends where the clue starts, and the clue is right-aligned in red with 3
            // pixels of padding. Example: right edge 200, clue width 10, text width 30 gives text
            // from 157 to 187 and clue from 187.
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)stringDimension.Width + (int)clueDimension.Width + 3), yLocation));
            e.Graphics.DrawString(applicationSetting.VisualClue, Font, Brushes.Red, new PointF(bounds.Right - ((int)clueDimension.Width + 3), (float)yLocation));
            yLocation = yLocation + SUB_CELL_HEIGHT;
        }

        /// <summary>
        /// This method draws Data With VisualClue
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="text">The text.</param>
        /// <param name="displayVisualClue">if set to <c>true</c> [display visual clue].</param>
        /// <param name="yLocation">The y location.</param>
        private void DrawDataWithVisualClue(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation)
        {
            // The brush follows the cell's selection state.
            Brush brush = this.IsCellSelected(e.Row, e.Col) ? SelectedCellDefaultBrush : BlackBrush;

            if (!string.IsNullOrEmpty(text))
            {
                if (displayVisualClue)
                {
                    this.DrawStringWithVisualClue(e, bounds, text, ref yLocation, brush);
                }
                else
                {
                    this.DrawString(e, bounds, text, ref yLocation, brush);
                }
            }
            else
            {
                // An empty text still draws a framed line, so the stack keeps its height.
                this.DrawString(e, bounds, text, ref yLocation, brush);
            }
        }

        /// <summary>
        /// Draws the type of the element.
        /// </summary>
        /// <param name="e">The e instance containing the event data.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text.</param>
        /// <param name="displayVisualClue">if set to <c>true</c> [display visual clue].</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="elementLocation">The element location.</param>
        /// <param name="baseElement">The base element.</param>
        /// <param name="isCustomElement">if set to <c>true</c> [is custom element].</param>
        private void DrawElementType(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation, string elementLocation, IElement baseElement, bool isCustomElement)
        {
            // Draws the type line as framed text, or as a 20-pixel frame with the type icon,
            // optional red visual clue and optional unbalanced splitter ratio text.
            if (this.settings.IsDisplayElementType == "Text")
            {
                this.DrawDataWithVisualClue(e, bounds, text, displayVisualClue, ref yLocation);
            }
            else
            {
                // The link start or end flags come from the element location name and choose the
                // connector icon.
                bool isLinkStart = false, isLinkEnd = false;
                if (elementLocation == LinkViewData.LinkViewData.ElementLocation.FirstConnector.ToString())
                {
                    isLinkStart = true;
                }
                if (elementLocation == LinkViewData.LinkViewData.ElementLocation.LastConnector.ToString())
                {
                    isLinkEnd = true;
                }
                int xLocation = bounds.Right;
                // The icon is looked up from the element; when the element is null the frame is
                // drawn empty.
                Image typeImage = this.GetElementTypeImage(baseElement, isLinkStart, isLinkEnd);
                if (typeImage == null && baseElement != null)
                {
                    typeImage = this.GetElementTypeImage(baseElement, isLinkStart, isLinkEnd);
                }
                // The frame is drawn even when no icon is found.
                e.Graphics.DrawRectangle(this.BorderPen, bounds.Left, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE); //No need to draw Measurement Rectangle
                if (typeImage != null)
                {
                    // The icon starts IMAGE width plus 5 pixels in from the right edge before the
                    // clue and ratio widths are taken off.
                    xLocation = xLocation - typeImage.Width - 5;
                    // Widths stay 0 when there is no clue or ratio text, so the icon keeps its
                    // place.
                    SizeF clueDimension = new SizeF(0, 0);
                    if (displayVisualClue)
                    {
                        clueDimension = e.Graphics.MeasureString((" " + applicationSetting.VisualClue), Font);
                    }

                    SizeF btypeDimension = new SizeF(0, 0);
                    string strType = string.Empty;
                    string baseElementValueType = (baseElement != null ? baseElement.Type.ToString() : (string)null);

                    // For non-custom unbalanced splitter texts, the type prefix and port text are
                    // removed to leave the ratio drawn beside the icon.
                    if (!isCustomElement && text.Trim().StartsWith(OtdrOlmResources.ElementType_UnbalancedSplitter, StringComparison.Ordinal))
                    {
                        strType = text.Replace(OtdrOlmResources.ElementType_UnbalancedSplitter, string.Empty).Replace(OtdrOlmResources.ElementType_UnbalancedSplitterPort, string.Empty).Trim();
                        btypeDimension = e.Graphics.MeasureString(strType, Font);
                    }

                    // For MergedFiber Splitter Tap
                    else if (baseElementValueType != null && baseElementValueType.Equals(OtdrOlmResources.Element_Type_UnbalancedSplitter))
                    {
                        // Here the full text is drawn beside the icon.
                        strType = text;
                        btypeDimension = e.Graphics.MeasureString(strType, Font);
                    }

                    // The icon is shifted left by the clue and ratio widths. Example: right edge
                    // 200, 16-pixel icon, clue 10 and ratio 20 place the icon at x 149.
                    e.Graphics.DrawImage(
                                            typeImage,
                                            new Rectangle(
                                                xLocation - (int)clueDimension.Width - (int)btypeDimension.Width,
                                                yLocation,
                                                typeImage.Width,
                                                typeImage.Height));

                    if (displayVisualClue)
                    {
                        e.Graphics.DrawString(applicationSetting.VisualClue, Font, Brushes.Red, new PointF(bounds.Right - ((int)clueDimension.Width + 3), (float)yLocation));
                    }

                    if (!string.IsNullOrEmpty(strType))
                    {
                        // The ratio text is centered vertically against the icon height.
                        float startPoint = (typeImage.Height - btypeDimension.Height) / 2;
                        e.Graphics.DrawString(strType, Font, Brushes.Black, new PointF(bounds.Right - ((int)btypeDimension.Width + 3), (float)yLocation + startPoint));
                    }

                }
                // The type line always advances 20 pixels in image mode, icon or not.
                yLocation = yLocation + SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE;
            }
        }

        /// <summary>
        /// Draws the position.
        /// </summary>
        /// <param name="e">The e instance containing the event data.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="text">The text.</param>
        /// <param name="displayVisualClue">if set to <c>true</c> [display visual clue].</param>
        /// <param name="yLocation">The y location.</param>
        private void DrawPosition(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation)
        {
            // Position uses the same text-with-clue drawing as the text type line.
            this.DrawDataWithVisualClue(e, bounds, text, displayVisualClue, ref yLocation);
        }

        /// <summary>
        /// Draws the element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics</param>
        /// <param name="details">The details.</param>
        /// <param name="xLocation">The x location.</param>
        /// <param name="yLocation">The y location.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="displayDetails">if set to <c>true</c> [display details].</param>
        protected void DrawElement(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds, ElementDetails details, int xLocation, ref int yLocation, string direction, bool displayDetails)
        {
            // Draws one element panel: icons line, type line and position line when the element
            // qualifies, then a loss and reflectance line for each wavelength, colored by
            // pass/fail and selection.
            string[] wavelengthInfo = e.Text.Split('\\');
            bool isToDisplay = false;
            // In fail-only mode the header lines are drawn only for elements with a failing loss
            // or reflectance on some wavelength; otherwise any element with at least one
            // wavelength qualifies. An element with no wavelengths draws nothing.
            foreach (LossReflectanceDetails lossAndReflectanceDetails in details.LossReflectance.Values)
            {
                if (settings.IsDisplayFailElements)
                {
                    if (lossAndReflectanceDetails.LossPassFailStatus == Verdict.Fail)
                    {
                        isToDisplay = true;
                        break;
                    }
                    if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Fail)
                    {
                        isToDisplay = true;
                        break;
                    }
                }
                else
                {
                    isToDisplay = true;
                    break;
                }
            }

            // The header lines are skipped entirely when the element does not qualify, so its
            // value lines start at the top of the cell.
            if (isToDisplay)
            {
                // With displayDetails false, used for placeholder panels, the icons line is left
                // blank and every value is drawn as an empty frame.
                if (displayDetails)
                {
                    DrawImageData(e, bounds, details, ref yLocation, direction);
                }
                else
                {
                    // A blank icons line still takes one standard line.
                    yLocation = yLocation + SUB_CELL_HEIGHT;
                }
                // Custom elements show their custom name when it is not empty; other elements show
                // ElementType.
                string validType = details.ElementType;
                bool isCustomElement = false;
                if (details.Element != null)
                {
                    // The custom name is used only when Type is Custom and the name is not empty.
                    validType = details.Element.Type.ToString().Equals(LinkElementType.Custom.ToString()) && !details.Element.CustomElementName.Equals(string.Empty) ? details.Element.CustomElementName : details.ElementType;
                    isCustomElement = details.Element.CustomElement;
                }
                // The red clue marks elements that were changed or added; the position line shows
                // it only for added elements.
                DrawElementType(e, bounds, displayDetails ? validType : string.Empty, details.IsElementChanged || details.IsElementAdded, ref yLocation, details.ElementLocation, displayDetails ? details.Element : null, isCustomElement);

                // When position is hidden but section length is shown, a blank line keeps the
                // element lines aligned with the section cells' length line.
                if (settings.IsDisplayPosition)
                {
                    DrawPosition(e, bounds, displayDetails ? details.Position : string.Empty, details.IsElementAdded, ref yLocation);
                }
                else if (settings.IsDisplayLength && settings.IsDisplaySections)
                {
                    // Blank line in place of the position line.
                    DrawBlankData(e, bounds, ref yLocation, BlackBrush);
                }
            }

            // One pass per wavelength; each pass draws a loss line and then a
            // reflectance/attenuation line, in the same order as the title labels.
            foreach (LossReflectanceDetails lossAndReflectanceDetails in details.LossReflectance.Values)
            {
                Verdict lossPassFailStatus = lossAndReflectanceDetails.LossPassFailStatus;
                // With bidirectional details collapsed, the loss color follows the bidirectional
                // verdict.
                if ((details is BidirectionalElementDetails) && (!settings.IsDisplayBidirDetails))
                {
                    lossPassFailStatus = lossAndReflectanceDetails.BidirLossPassFailStatus;
                }
                // Selected cells: failing values get a light red fill with white text, passing
                // values a royal blue fill with light green text, others white text; in fail-only
                // mode non-failing values are drawn blank.
                if (this.IsCellSelected(e.Row, e.Col))
                {
                    if (settings.IsDisplayElementLoss)
                    {
                        if (settings.IsDisplayFailElements)
                        {
                            if (lossPassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    // Fills cover one line from xLocation, the panel's left edge.
                                    e.Graphics.FillRectangle(this.failBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else
                            {
                                // In fail-only mode non-failing values still draw an empty frame
                                // so the lines stay aligned.
                                this.DrawString(e, bounds, string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                        }
                        else
                        {
                            if (lossPassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.failBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else if (lossPassFailStatus == Verdict.Pass)
                            {
                                // Pass fills appear only when fail-only mode is off.
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.passBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, this.passForegroundForSelectedCellBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                        }
                    }
                    else if (settings.IsDisplaySectionLoss)
                    {
                        // A blank line keeps alignment with the section cells' loss line when only
                        // section loss is shown.
                        this.DrawBlankData(e, bounds, ref yLocation, SelectedCellDefaultBrush);
                    }
                    // Reflectance lines follow the same color rules; when only attenuation
                    // applies, a blank line keeps alignment with the section cells.
                    if (settings.IsDisplayReflectance && settings.IsDisplayElements)
                    {
                        if (settings.IsDisplayFailElements)
                        {
                            if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.failBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                        }
                        else
                        {
                            if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.failBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Pass)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.passBackgroundForSelectedCellBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, this.passForegroundForSelectedCellBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                        }
                    }
                    else if (settings.IsDisplayAttenuation && settings.IsDisplaySections)
                    {
                        this.DrawBlankData(e, bounds, ref yLocation, SelectedCellDefaultBrush);
                    }
                }
                else
                {
                    // Unselected cells: failing values get a red fill with white text, passing
                    // values green text, others black text.
                    if (settings.IsDisplayElementLoss)
                    {
                        if (settings.IsDisplayFailElements)
                        {
                            SizeF lossDimension = e.Graphics.MeasureString(lossAndReflectanceDetails.Loss, Font);
                            if (lossPassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    // The fill is drawn only with displayDetails, so placeholder
                                    // panels stay unfilled.
                                    e.Graphics.FillRectangle(FailBackgroundBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }

                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                        }
                        else
                        {
                            SizeF lossDimension = e.Graphics.MeasureString(lossAndReflectanceDetails.Loss, Font);
                            if (lossPassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.FailBackgroundBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else if (lossPassFailStatus == Verdict.Pass)
                            {
                                // Passing values get green text and no fill.
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, this.passForegroundBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Loss : string.Empty, ref yLocation, BlackBrush);
                            }
                        }
                    }
                    else if (settings.IsDisplaySectionLoss && settings.IsDisplaySections)
                    {
                        // A blank line keeps alignment when only section loss is shown.
                        this.DrawBlankData(e, bounds, ref yLocation, SelectedCellDefaultBrush);
                    }

                    if (settings.IsDisplayReflectance && settings.IsDisplayElements)
                    {
                        if (settings.IsDisplayFailElements)
                        {
                            SizeF refDimension = e.Graphics.MeasureString(lossAndReflectanceDetails.Reflectance, Font);
                            if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.FailBackgroundBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, string.Empty, ref yLocation, BlackBrush);
                            }
                        }
                        else
                        {
                            SizeF refDimension = e.Graphics.MeasureString(lossAndReflectanceDetails.Reflectance, Font);
                            if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Fail)
                            {
                                if (displayDetails)
                                {
                                    e.Graphics.FillRectangle(this.FailBackgroundBrush, xLocation, yLocation, bounds.Width - 1, SUB_CELL_HEIGHT);
                                }
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, SelectedCellDefaultBrush);
                            }
                            else if (lossAndReflectanceDetails.ReflectancePassFailStatus == Verdict.Pass)
                            {
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, this.passForegroundBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, displayDetails ? lossAndReflectanceDetails.Reflectance : string.Empty, ref yLocation, BlackBrush);
                            }
                        }
                    }
                    else if (settings.IsDisplayAttenuation && settings.IsDisplaySections)
                    {
                        this.DrawBlankData(e, bounds, ref yLocation, SelectedCellDefaultBrush);
                    }
                }
            }
        }

        #region Draw Element Start
        /// <summary>
        /// Draws the AB and BA element.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics.</param>
        /// <param name="point">The point.</param>
        /// <param name="xLocation">The x location.</param>
        /// <param name="bdrDetails">The BDR details.</param>
        /// <param name="direction">The direction.</param>
        private void DrawABandBAElement(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, ref Rectangle bounds, Point point, ref int xLocation, BidirectionalElementDetails bdrDetails, MeasureDirection direction)
        {
            // Each call starts at the panel top and moves xLocation one default column width to
            // the right; xLocation is passed by reference, so the A->B panel lands at offset W and
            // the B->A panel at 2W.
            int yLocation = point.Y;
            // The width comes from the same resource used by SetColumnWidth, which tripled the
            // column.
            xLocation = xLocation + Convert.ToInt32(Resources.DefaultElementColumnWidth);
            // Without a bidirectional loss type, each panel shows that direction's own element
            // details with its arrow label.
            if (string.IsNullOrEmpty(bdrDetails.BidirectionalLossType))
            {
                this.DrawElement(
                                    e,
                                    new Rectangle(xLocation, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                    direction == MeasureDirection.AB ? bdrDetails.ElementAB : bdrDetails.ElementBA, xLocation, ref yLocation, direction == MeasureDirection.AB ? "A->B" : "B->A", true);
            }
            else if (bdrDetails.BidirectionalLossType == "A->B" && direction == MeasureDirection.AB)
            {
                // When the loss type matches this panel's direction, the bidirectional details are
                // shown there.
                this.DrawElement(
                                    e,
                                    new Rectangle(xLocation, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                    bdrDetails, xLocation, ref yLocation, "A->B", true);
            }
            else if (bdrDetails.BidirectionalLossType == "B->A" && direction == MeasureDirection.BA)
            {
                this.DrawElement(
                                    e,
                                    new Rectangle(xLocation, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                    bdrDetails, xLocation, ref yLocation, "B->A", true);
            }
            else
            {
                // Otherwise the panel shows the A->B element without details, drawn as blank
                // frames.
                this.DrawElement(
                                    e,
                                    new Rectangle(xLocation, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                    bdrDetails.ElementAB, xLocation, ref yLocation, string.Empty, false);
            }
        }

        /// <summary>
        /// Draws the element Data
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The rectangle to fill graphics</param>
        private void DrawEventData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            // Lays out an element cell: one panel over the full cell, or three default-width
            // panels when bidirectional details are shown or the column was widened, then a
            // comment marker if the element has a comment.
            ElementDetails eventDetails = this[e.Row, e.Col] as ElementDetails;
            Point startLoc = new Point(bounds.Left, bounds.Top);
            int xLocationStart = startLoc.X;
            int yLocation = startLoc.Y;

            // Empty cells keep only the grid's default drawing.
            if (eventDetails != null)
            {
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);
                // Panel layout applies only when bidirectional details are shown; otherwise one
                // panel fills the cell.
                if (settings.IsDisplayBidirDetails)
                {
                    BidirectionalElementDetails bdrDetails = eventDetails as BidirectionalElementDetails;
                    if (bdrDetails != null)
                    {
                        // Group cells of bidirectional data use a single panel labeled with the
                        // loss type.
                        if (eventDetails.IsGroupElement)
                        {
                            this.DrawElement(
                                                e,
                                             new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                bdrDetails, xLocationStart, ref yLocation, bdrDetails.BidirectionalLossType, true);
                        }
                        else
                        {
                            // The first panel shows averaged details labeled with the Avg text
                            // when there is no bidirectional loss type, and a blank placeholder
                            // otherwise.
                            if (string.IsNullOrEmpty(bdrDetails.BidirectionalLossType))
                            {
                                this.DrawElement(e,
                                                    new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                    bdrDetails, xLocationStart, ref yLocation, OtdrOlmResources.Avg, true);
                            }
                            else
                            {
                                // Blank first panel when a directional loss type applies.
                                this.DrawElement(e,
                                                    new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                    bdrDetails, xLocationStart, ref yLocation, string.Empty, false);
                            }
                            // The two directional panels follow, with xLocationStart advanced by
                            // each call.
                            this.DrawABandBAElement(e, ref bounds, startLoc, ref xLocationStart, bdrDetails, MeasureDirection.AB);
                            this.DrawABandBAElement(e, ref bounds, startLoc, ref xLocationStart, bdrDetails, MeasureDirection.BA);
                        }
                    }
                    else if (this.Cols[e.Col].Width > Convert.ToInt32(Resources.DefaultElementColumnWidth))
                    {
                        // A widened column with non-bidirectional data draws three panels: a blank
                        // first one, and the details in the panel of the measurement's direction.
                        this.DrawElement(e,
                                            new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                            eventDetails, xLocationStart, ref yLocation, string.Empty, false);
                        // A->B data goes in the middle panel, with a blank third panel.
                        if (eventDetails.Element.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.AB)
                        {
                            xLocationStart = xLocationStart + Convert.ToInt32(Resources.DefaultElementColumnWidth);
                            // yLocation is reset so each panel starts at the top of the cell.
                            yLocation = startLoc.Y;
                            this.DrawElement(e,
                                                new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                eventDetails, xLocationStart, ref yLocation, "A->B", true);
                            xLocationStart = xLocationStart + Convert.ToInt32(Resources.DefaultElementColumnWidth);
                            yLocation = startLoc.Y;
                            this.DrawElement(e,
                                                new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                eventDetails, xLocationStart, ref yLocation, string.Empty, false);
                        }
                        else
                        {
                            yLocation = startLoc.Y;
                            xLocationStart = xLocationStart + Convert.ToInt32(Resources.DefaultElementColumnWidth);
                            this.DrawElement(e,
                                                new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                eventDetails, xLocationStart, ref yLocation, string.Empty, false);

                            yLocation = startLoc.Y;
                            xLocationStart = xLocationStart + Convert.ToInt32(Resources.DefaultElementColumnWidth);
                            this.DrawElement(e,
                                                new Rectangle(xLocationStart, bounds.Top, Convert.ToInt32(Resources.DefaultElementColumnWidth), bounds.Height),
                                                eventDetails, xLocationStart, ref yLocation, "B->A", true);
                        }
                    }
                    else
                    {
                        // A column of normal width gets one panel over the full cell.
                        this.DrawElement(e, bounds, eventDetails, xLocationStart, ref yLocation, string.Empty, true);
                    }
                }
                else
                {
                    // Bidirectional details off: one panel over the full cell.
                    this.DrawElement(e, bounds, eventDetails, xLocationStart, ref yLocation, string.Empty, true);
                }

                // Missing link element data throws here; the catch simply leaves out the comment
                // marker.
                try
                {
                    if (!string.IsNullOrEmpty(eventDetails.Element.OriginalLinkElement.Comment) && (!eventDetails.IsGroupElement))
                    {
                        DrawRectangleForComment(e);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Draws the rectangle for comment.
        /// </summary>
        /// <param name="e">The e.</param>
        private static void DrawRectangleForComment(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Red 4-pixel triangle in the cell's top-left corner; OnMouseMove treats the top-left
            // 12 by 12 pixels as the area that shows the comment.
            Rectangle bounds = e.Bounds;
            Point[] points = new System.Drawing.Point[3];
            points[0] = new Point(bounds.Left + 4, bounds.Top);
            points[1] = new Point(bounds.Left, bounds.Top);
            points[2] = new Point(bounds.Left, bounds.Top + 4);
            // Filled with a stock brush, so nothing is disposed here.
            e.Graphics.FillPolygon(Brushes.Red, points);
        }

        /// <summary>
        /// Draws the section data.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="bounds">The bounds.</param>
        private void DrawSectionData(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            // Draws a section cell: the icons and type lines are skipped, then a length line, then
            // loss and attenuation lines per wavelength, plus a section status icon on the icons
            // line.
            SectionDetails sectionDetails = this[e.Row, e.Col] as SectionDetails;
            int yLocationStart = bounds.Y;
            int yLocation = bounds.Y;
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
            e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);

            // A cell without SectionDetails keeps only background and border.
            if (sectionDetails != null)
            {
                // yLocationStart skips the icons and type lines so the section values sit level
                // with the element values.
                if (this.settings.IsDisplayIcons)
                {
                    yLocationStart = yLocationStart + SUB_CELL_HEIGHT;
                }
                if (this.settings.IsDisplayElementType == "Text")
                {
                    yLocationStart = yLocationStart + SUB_CELL_HEIGHT;
                }
                else
                {
                    yLocationStart = yLocationStart + SUB_CELL_HEIGHT_FOR_ELEMENT_TYPE_IMAGE;
                }
                List<Verdict> sectionStatusList = new List<Verdict>();
                // The length line appears with sections shown; with only element positions shown,
                // a blank line keeps alignment.
                if (this.settings.IsDisplayLength && this.settings.IsDisplaySections)
                {
                    this.DrawSingleRectangleData(e, bounds, sectionDetails.Length, ref yLocationStart);
                }
                else if (this.settings.IsDisplayPosition && this.settings.IsDisplayElements)
                {
                    this.DrawBlankData(e, bounds, ref yLocationStart, BlackBrush);
                }
                // Every wavelength's attenuation verdict is collected for the overall section
                // status.
                foreach (AttenuationLossDetails attenuationDetails in sectionDetails.AttenuationLoss.Values)
                {
                    sectionStatusList.Add(attenuationDetails.AttenuationPassFailStatus);

                    // Selected: the loss text is white; attenuation fails get a light red fill and
                    // passes a royal blue fill with light green text.
                    if (this.IsCellSelected(e.Row, e.Col))
                    {
                        if (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections)
                        {
                            this.DrawString(e, bounds, attenuationDetails.Loss, ref yLocationStart, SelectedCellDefaultBrush);
                        }
                        else if (this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements)
                        {
                            this.DrawBlankData(e, bounds, ref yLocationStart, BlackBrush);
                        }
                        if (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections)
                        {
                            if (attenuationDetails.AttenuationPassFailStatus == Verdict.Fail)
                            {
                                // Fills start at the cell's left edge.
                                e.Graphics.FillRectangle(this.failBackgroundForSelectedCellBrush, bounds.X, yLocationStart, bounds.Width - 1, SUB_CELL_HEIGHT);
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, SelectedCellDefaultBrush);
                            }
                            else if (attenuationDetails.AttenuationPassFailStatus == Verdict.Pass)
                            {
                                e.Graphics.FillRectangle(this.passBackgroundForSelectedCellBrush, bounds.X, yLocationStart, bounds.Width - 1, SUB_CELL_HEIGHT);
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, this.passForegroundForSelectedCellBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, SelectedCellDefaultBrush);
                            }
                        }
                        else if (this.settings.IsDisplayReflectance && this.settings.IsDisplayElements)
                        {
                            this.DrawBlankData(e, bounds, ref yLocationStart, BlackBrush);
                        }
                    }
                    else
                    {
                        // Unselected: loss is black, failing attenuation gets a red fill with
                        // white text, passing attenuation green text, others black.
                        if (this.settings.IsDisplaySectionLoss && this.settings.IsDisplaySections)
                        {
                            this.DrawString(e, bounds, attenuationDetails.Loss, ref yLocationStart, BlackBrush);
                        }
                        else if (this.settings.IsDisplayElementLoss && this.settings.IsDisplayElements)
                        {
                            this.DrawBlankData(e, bounds, ref yLocationStart, BlackBrush);
                        }
                        if (this.settings.IsDisplayAttenuation && this.settings.IsDisplaySections)
                        {
                            if (attenuationDetails.AttenuationPassFailStatus == Verdict.Fail)
                            {
                                e.Graphics.FillRectangle(this.FailBackgroundBrush, bounds.X, yLocationStart, bounds.Width - 1, SUB_CELL_HEIGHT);
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, SelectedCellDefaultBrush);
                            }
                            else if (attenuationDetails.AttenuationPassFailStatus == Verdict.Pass)
                            {
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, this.passForegroundBrush);
                            }
                            else
                            {
                                this.DrawString(e, bounds, attenuationDetails.Attenuation, ref yLocationStart, BlackBrush);
                            }
                        }
                        else if (this.settings.IsDisplayReflectance && this.settings.IsDisplayElements)
                        {
                            this.DrawBlankData(e, bounds, ref yLocationStart, BlackBrush);
                        }
                    }
                }

                // Missing link data makes the comment lookup throw; the catch then also skips the
                // status icon.
                try
                {
                    // The section's comment belongs to the previous fiber section of the original
                    // link element.
                    if (!string.IsNullOrEmpty(sectionDetails.Element.OriginalLinkElement.PreviousFiberSection.Comment))
                    {
                        DrawRectangleForComment(e);
                    }
                    // The status icon sits at the top right, on the icons line.
                    int xLocation = bounds.Right;
                    // With no wavelengths no status is shown.
                    if (sectionStatusList.Count > 0)
                    {
                        // Any Fail gives Fail, otherwise any Pass gives Pass; otherwise the status
                        // stays FAIL_and_PASS and no icon is drawn.
                        LinkViewData.LinkViewData.Status overallStatus = LinkViewData.LinkViewData.Status.FAIL_and_PASS;
                        if (sectionStatusList.Distinct().Contains(Verdict.Fail))
                        {
                            overallStatus = LinkViewData.LinkViewData.Status.Fail;
                        }
                        else if (sectionStatusList.Distinct().Contains(Verdict.Pass))
                        {
                            overallStatus = LinkViewData.LinkViewData.Status.Pass;
                        }
                        // The icon is placed IMAGE_WIDTH plus 5 pixels left of the right edge, the
                        // same spot the element status area uses.
                        xLocation = xLocation - IMAGE_WIDTH - 5;
                        if (overallStatus == LinkViewData.LinkViewData.Status.Pass)
                        {
                            e.Graphics.DrawImage(this.passImage, new Point(xLocation, yLocation));
                        }
                        else if (overallStatus == LinkViewData.LinkViewData.Status.Fail)
                        {
                            e.Graphics.DrawImage(this.failImage, new Point(xLocation, yLocation));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion Draw Element Start

        #endregion Tooltip

        /// <summary>
        ///  Overrides The owner draw events to change the default draw cell event settings
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnOwnerDrawCell(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Routes each data cell to its drawing method by column name; any exception ends that
            // cell's drawing silently.
            try
            {
                // Header rows keep the grid's default drawing.
                if (e.Row < GrdFixedRow)
                {
                    return;
                }
                Rectangle bounds = e.Bounds;
                // Any value other than boolean false, including DBNull, marks a statistics row,
                // which keeps default drawing.
                if (!(this.Rows[e.Row]["IsContainsStatistics"]).Equals(false))
                {
                    return;
                }

                // A non-empty diagnostics cell shows the diagnosis icon centered; the column
                // matches none of the branches below.
                if (this.Cols[e.Col].Name == "MeasurementDiagnostics")
                {

                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);
                    if (!string.IsNullOrEmpty(e.Text))
                    {
                        // Centering subtracts half the icon size, and negative coordinates are
                        // raised to 0.
                        int centerX = bounds.Left + (bounds.Width / 2 - IMAGE_WIDTH / 2);
                        int centerY = bounds.Top + (bounds.Height / 2 - IMAGE_HEIGHT / 2);

                        if (centerX < 0)
                            centerX = 0;
                        if (centerY < 0)
                            centerY = 0;

                        e.Graphics.DrawImage(this.DiagnosedImage, new Point(centerX, centerY));
                    }
                }

                // Section and Element columns are drawn only when their entity type is shown;
                // otherwise the column is hidden during painting.
                if (this.Cols[e.Col].Name.StartsWith("Section", StringComparison.Ordinal))
                {
                    if (this.settings.IsDisplaySections)
                    {
                        this.DrawSectionData(e, bounds);
                    }
                    else
                    {
                        // Hiding from inside the paint handler changes the layout for later
                        // paints.
                        this.Cols[e.Col].Visible = false;
                    }
                }
                else if (this.Cols[e.Col].Name.StartsWith("Element", StringComparison.Ordinal))
                {
                    if (this.settings.IsDisplayElements)
                    {
                        this.DrawEventData(e, bounds);
                    }
                    else
                    {
                        this.Cols[e.Col].Visible = false;
                    }
                }
                else if (this.Cols[e.Col].Name == "Wavelength")
                {
                    // Wavelength cells draw their wavelength blocks.
                    this.DrawWavelengthData(e, bounds);
                }
                else if (this.Cols[e.Col].Name == "Status")
                {
                    // A Pass or Fail status draws a centered icon.
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Border);
                    if (e.Text == LinkViewData.LinkViewData.Status.Pass.ToString())
                    {
                        e.Graphics.DrawImage(this.passImage, new Point(bounds.Left + bounds.Width / 2 - IMAGE_WIDTH / 2, bounds.Top + bounds.Height / 2 - IMAGE_HEIGHT / 2));
                    }
                    else if (e.Text == LinkViewData.LinkViewData.Status.Fail.ToString())
                    {
                        e.Graphics.DrawImage(this.failImage, new Point(bounds.Left + bounds.Width / 2 - IMAGE_WIDTH / 2, bounds.Top + bounds.Height / 2 - IMAGE_HEIGHT / 2));
                    }
                    else
                    {
                        int yLocation = bounds.Top;
                        // Unknown status text draws an empty box at the top of the cell.
                        this.DrawString(e, bounds, string.Empty, ref yLocation, BlackBrush);
                    }
                }
                else if (this.Cols[e.Col].Name == "Direction")
                {
                    // Direction cells only have their text rewritten.
                    this.GetDirection(e);
                }
                else if (this.Cols[e.Col].Name == "Title")
                {
                    // Title cells draw the per-line labels.
                    this.DrawTitleData(e, bounds);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Fires when mouse is moved on This Control
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Shows tooltips for the diagnostics icon, section comments, element diagnostics and
            // element comments, and hides the tooltip when the pointer leaves those areas; any
            // exception is shown in a message box.
            base.OnMouseMove(e);
            try
            {
                // The hit test decides which of the three column kinds the pointer is over.
                C1.Win.C1FlexGrid.HitTestInfo hitTest = this.HitTest(e.X, e.Y);
                // For the diagnostics column, the hit area is the centered icon square used in
                // OnOwnerDrawCell.
                if ((hitTest.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell) && (this.Cols[hitTest.Column].Name == "MeasurementDiagnostics"))
                {
                    // Display rectangle of the cell in control coordinates, matching the mouse
                    // position.
                    Rectangle cellBounds = this.GetCellRectDisplay(hitTest.Row, hitTest.Column);
                    string diagnostics = Convert.ToString(this[hitTest.Row, hitTest.Column]);
                    int minX = cellBounds.Left + (cellBounds.Width / 2 - IMAGE_WIDTH / 2);
                    int maxX = minX + IMAGE_WIDTH;
                    int minY = cellBounds.Top + (cellBounds.Height / 2 - IMAGE_HEIGHT / 2);
                    int maxY = minY + IMAGE_HEIGHT;

                    Point mousePosition = e.Location;
                    // The tooltip anchor is offset from the cursor.
                    mousePosition.Offset(this.offsetForTooltip);

                    // Within the icon square, the diagnostics text is shown unless the pointer is
                    // within 5 pixels of the last place it was shown.
                    if ((e.X >= minX) && (e.X <= maxX) && (e.Y >= minY) && (e.Y <= maxY))
                    {
                        // The anchor is remembered so small movements do not reopen the tooltip.
                        if (this.IsShowToolTip(mousePosition))
                        {
                            this.Tooltip.Active = true;
                            if (diagnostics != null && (!string.IsNullOrEmpty(diagnostics)))
                            {
                                this.mousePositionForElementTooltip = mousePosition;
                                this.Tooltip.Show(diagnostics, this, mousePosition);
                                this.isToolTipDisplayed = true;
                            }
                        }
                    }
                    else
                    {
                        // Outside the icon square the tooltip is hidden.
                        this.HideTooltip();
                    }
                }
                else if ((hitTest.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell) && (this.Cols[hitTest.Column].Name.StartsWith("Section", StringComparison.Ordinal)))
                {
                    // For section cells, the only hot area is the 12 by 12 top-left corner, and
                    // only when the previous fiber section has a non-blank comment.
                    Rectangle cellBounds = this.GetCellRectDisplay(hitTest.Row, hitTest.Column);
                    SectionDetails details = this[hitTest.Row, hitTest.Column] as SectionDetails;
                    int minX, maxX, minY, maxY;
                    cellBounds = this.GetCoordinates(cellBounds, out minX, out maxX, out minY, out maxY);
                    Convert.ToInt32(Resources.DefaultElementColumnWidth);
                    Dictionary<ElementRectangle, string> elementRectangleList = new Dictionary<ElementRectangle, string>();
                    if (details != null)
                    {
                        // The comment text is trimmed only for the check; the tooltip shows it as
                        // stored.
                        if ((details.Element.OriginalLinkElement.PreviousFiberSection != null) && (!string.IsNullOrEmpty(details.Element.OriginalLinkElement.PreviousFiberSection.Comment.Trim())))
                        {
                            this.AddElementRectangleToDictionary(cellBounds.Left, cellBounds.Top, cellBounds.Left + (12), cellBounds.Top + (12), details.Element.OriginalLinkElement.PreviousFiberSection.Comment, ref elementRectangleList);
                        }
                    }
                    Point mousePosition = e.Location;
                    mousePosition.Offset(this.offsetForTooltip);
                    bool isToolTip = false;
                    // The first area under the pointer shows the comment once; isToolTipDisplayed
                    // keeps it from being shown again on later moves.
                    foreach (KeyValuePair<ElementRectangle, string> item in elementRectangleList)
                    {
                        if ((e.X >= item.Key.MinX) && (e.X <= item.Key.MaxX) && (e.Y >= item.Key.MinY) && (e.Y <= item.Key.MaxY))
                        {
                            isToolTip = true;
                            if (this.IsShowToolTip(mousePosition))
                            {
                                this.Tooltip.Active = true;
                                if ((details != null) && (details.Element.OriginalLinkElement.PreviousFiberSection != null) && (!string.IsNullOrEmpty(details.Element.OriginalLinkElement.PreviousFiberSection.Comment.Trim())))
                                {
                                    // The comment is wrapped at 50 characters by ShowTooltip.
                                    if (!this.isToolTipDisplayed)
                                    {
                                        this.ShowTooltip(item, true);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Not over any area: the tooltip is hidden and the flags reset.
                    if (!isToolTip)
                    {
                        this.HideTooltip();
                    }
                }
                else if ((hitTest.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell) && (this.Cols[hitTest.Column].Name.StartsWith("Element", StringComparison.Ordinal)))
                {
                    // For element cells, hot areas mirror the panel layout of DrawEventData.
                    Rectangle cellBounds = this.GetCellRectDisplay(hitTest.Row, hitTest.Column);
                    ElementDetails eventDetails = (this[hitTest.Row, hitTest.Column] as ElementDetails);
                    int minX, maxX, minY, maxY;
                    cellBounds = this.GetCoordinates(cellBounds, out minX, out maxX, out minY, out maxY);
                    int columnWidth = Convert.ToInt32(Resources.DefaultElementColumnWidth);
                    Dictionary<ElementRectangle, string> elementRectangleList = new Dictionary<ElementRectangle, string>();

                    // Bidirectional details shown: three icon areas, one per panel, each holding
                    // the diagnostics only when the bidirectional loss type matches that panel.
                    if ((this.settings.IsDisplayBidirDetails) && (eventDetails is BidirectionalElementDetails))
                    {
                        if (eventDetails != null)
                        {
                            BidirectionalElementDetails bdrDetails = ((BidirectionalElementDetails)eventDetails);
                            // GetCoordinates already placed minX/maxX at the cell's top-right icon
                            // spot; the B->A area is that spot in the third panel.
                            ElementRectangle elementBARectangle = new ElementRectangle(cellBounds.Left + cellBounds.Width - IMAGE_WIDTH - 5, minY, maxX, maxY);
                            // Example: left 0, default width 100 and a 300-pixel column give B->A
                            // 279 to 300, A->B 179 to 200 and average 79 to 100, each 16 pixels
                            // tall from the top.
                            ElementRectangle elementABRectangle = new ElementRectangle(cellBounds.Left + (columnWidth * 2) - IMAGE_WIDTH - 5, minY, maxX - columnWidth, maxY);
                            ElementRectangle elementAvgRectangle = new ElementRectangle(cellBounds.Left + (columnWidth) - IMAGE_WIDTH - 5, minY, maxX - (columnWidth * 2), maxY);
                            // Areas without matching diagnostics hold an empty string, so the
                            // checks below show nothing for them.
                            elementRectangleList.Add(elementBARectangle, bdrDetails.BidirectionalLossType == "B->A" ? bdrDetails.Diagnostics : string.Empty);
                            elementRectangleList.Add(elementABRectangle, bdrDetails.BidirectionalLossType == "A->B" ? bdrDetails.Diagnostics : string.Empty);
                            elementRectangleList.Add(elementAvgRectangle, bdrDetails.BidirectionalLossType == string.Empty ? bdrDetails.Diagnostics : string.Empty);

                            // A non-blank comment adds the top-left 12 by 12 comment area.
                            if (!string.IsNullOrEmpty(GetElementComment(bdrDetails).Trim()))
                            {
                                this.AddElementRectangleToDictionary(cellBounds.Left, cellBounds.Top, cellBounds.Left + 12, cellBounds.Top + 12, bdrDetails.Element.OriginalLinkElement.Comment, ref elementRectangleList);
                            }
                        }
                    }
                    else
                    {
                        if (eventDetails != null)
                        {
                            // A widened non-bidirectional cell has one diagnostics area, in the
                            // panel of its measurement direction: the middle one for A->B, the
                            // last one for B->A.
                            if (cellBounds.Width > Convert.ToInt32(Resources.DefaultElementColumnWidth))
                            {
                                if (eventDetails.Element.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.AB)
                                {
                                    this.AddElementRectangleToDictionary(cellBounds.Left + (columnWidth * 2) - IMAGE_WIDTH - 5, minY, maxX - columnWidth, maxY, eventDetails.Diagnostics, ref elementRectangleList);
                                }
                                else if (eventDetails.Element.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                                {
                                    this.AddElementRectangleToDictionary(cellBounds.Left + cellBounds.Width - IMAGE_WIDTH - 5, minY, maxX, maxY, eventDetails.Diagnostics, ref elementRectangleList);
                                }
                            }
                            else
                            {
                                // A cell of normal width uses the top-right icon area.
                                this.AddElementRectangleToDictionary(minX, minY, maxX, maxY, eventDetails.Diagnostics, ref elementRectangleList);
                            }
                            // The comment area is added in both cases when the comment is not
                            // blank.
                            if (!string.IsNullOrEmpty(GetElementComment(eventDetails).Trim()))
                            {
                                this.AddElementRectangleToDictionary(cellBounds.Left, cellBounds.Top, cellBounds.Left + 12, cellBounds.Top + 12, eventDetails.Element.OriginalLinkElement.Comment, ref elementRectangleList);
                            }
                        }
                    }
                    Point mousePosition = e.Location;
                    mousePosition.Offset(this.offsetForTooltip);
                    bool isToolTip = false;
                    // The first area under the pointer decides the tooltip, and nothing is shown
                    // when the element has neither diagnostics nor a comment.
                    foreach (KeyValuePair<ElementRectangle, string> item in elementRectangleList)
                    {
                        if ((e.X >= item.Key.MinX) && (e.X <= item.Key.MaxX) && (e.Y >= item.Key.MinY) && (e.Y <= item.Key.MaxY))
                        {
                            isToolTip = true;
                            if (this.IsShowToolTip(mousePosition))
                            {
                                this.Tooltip.Active = true;
                                if (eventDetails != null)
                                {
                                    if ((!string.IsNullOrEmpty(eventDetails.Diagnostics)) || (!string.IsNullOrEmpty(GetElementComment(eventDetails).Trim())))
                                    {
                                        if (!this.isToolTipDisplayed)
                                        {
                                            // An area whose text equals the element comment is
                                            // shown as a wrapped comment; any other area shows its
                                            // text unwrapped.
                                            if (item.Value == GetElementComment(eventDetails))
                                            {
                                                this.ShowTooltip(item, true);
                                                break;
                                            }
                                            this.ShowTooltip(item);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Not over any area: the tooltip is hidden.
                    if (!isToolTip)
                    {
                        this.HideTooltip();
                    }
                }
                else
                {
                    // Over any other column or outside the cells the tooltip is hidden.
                    this.HideTooltip();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Called when [mouse leave].
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control hides the tooltip and clears both tooltip state fields.
            base.OnMouseLeave(e);
            this.mousePositionForElementTooltip.X = 0;
            this.Tooltip.Hide(this);
            this.isToolTipDisplayed = false;
        }

        /// <summary>
        /// Gets the comment of the element's link element, or an empty string when there is none.
        /// </summary>
        /// <param name="details">The element details.</param>
        /// <returns>The comment.</returns>
        private static string GetElementComment(ElementDetails details)
        {
            // Returns the comment of the element's original link element, or an empty string when
            // the element, link element or comment is null.
            if (details.Element == null || details.Element.OriginalLinkElement == null || details.Element.OriginalLinkElement.Comment == null)
            {
                return string.Empty;
            }
            return details.Element.OriginalLinkElement.Comment;
        }

        /// <summary>
        /// This method hides tooltip
        /// </summary>
        private void HideTooltip()
        {
            // Resets the anchor X and the shown flag so the next hover can show a tooltip again.
            this.mousePositionForElementTooltip.X = 0;
            this.Tooltip.Hide(this);
            this.isToolTipDisplayed = false;
        }

        /// <summary>
        /// Determines whether [is show tool tip] [the specified location].
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        private bool IsShowToolTip(Point location)
        {
            // False only when the location lies strictly inside a 10 by 10 pixel box centered on
            // the last anchor. Example: anchor (100, 50) and location (103, 52) suppress the
            // tooltip, while (106, 52) allows it.
            return !((this.mousePositionForElementTooltip.X - 5 < location.X)
                                                && (this.mousePositionForElementTooltip.X + 5 > location.X)
                                                && (this.mousePositionForElementTooltip.Y - 5 < location.Y)
                                                && (this.mousePositionForElementTooltip.Y + 5 > location.Y));
        }

        /// <summary>
        /// Gets the coordinates.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="minX">The min X.</param>
        /// <param name="maxX">The max X.</param>
        /// <param name="minY">The min Y.</param>
        /// <param name="maxY">The max Y.</param>
        /// <returns></returns>
        private Rectangle GetCoordinates(Rectangle rect, out int minX, out int maxX, out int minY, out int maxY)
        {
            // The icon area is the top-right corner: from IMAGE_WIDTH plus 5 pixels left of the
            // right edge to the right edge, and IMAGE_HEIGHT pixels down from the top; the
            // rectangle itself is returned unchanged.
            minX = rect.Left + rect.Width - IMAGE_WIDTH - 5;
            maxX = rect.Right;
            minY = rect.Top;
            maxY = rect.Top + IMAGE_HEIGHT;
            return rect;
        }

        /// <summary>
        /// Adds the element rectangle to dictionary.
        /// </summary>
        /// <param name="minX"> The min X.</param>
        /// <param name="minY"> The min Y.</param>
        /// <param name="maxX"> The max X.</param>
        /// <param name="maxY">The max Y.</param>
        /// <param name="text"> The text.</param>
        /// <param name="list">The list.</param>
        private void AddElementRectangleToDictionary(int minX, int minY, int maxX, int maxY, string text, ref Dictionary<ElementRectangle, string> list)
        {
            // Wraps the bounds in an ElementRectangle key whose value is the tooltip text.
            ElementRectangle item = new ElementRectangle(minX, minY, maxX, maxY);
            list.Add(item, text);
        }

        /// <summary>
        /// Shows the tooltip.
        /// </summary>
        /// <param name="item">Contains minimum distance and element comments.</param>
        /// <param name="isComment">Describes If this method called for Element comment.</param>
        private void ShowTooltip(KeyValuePair<ElementRectangle, string> item, bool isComment = false)
        {
            // Resets the anchor X and shows the text; only comments longer than 50 characters are
            // wrapped.
            this.mousePositionForElementTooltip.X = 0;
            string comment = item.Value;
            // The non-short-circuit & still needs both conditions to be true.
            if ((comment.Length > 50) & isComment)
            {
                comment = GetComments(comment);
            }

            // The tooltip is shown without an explicit point, unlike the diagnostics tooltip.
            Tooltip.Show(comment, this);
            this.isToolTipDisplayed = true;
        }

        /// <summary>
        /// This method gets Comments
        /// </summary>
        /// <param name="comment">Element comment</param>
        /// <returns>element comment for tooltip</returns>
        private string GetComments(string comment)
        {
            // Wraps a comment into lines of at most 50 characters, breaking after the last space
            // in each window or hard at 50 when the window has no space. A blank comment returns
            // an empty string.
            StringBuilder wrapedText = new StringBuilder();
            int maxLineLength = 50;
            int currentIndex = 0;
            int actualLength;
            int forwardIndex;
            string resultComment = string.Empty;

            // Only non-blank comments are wrapped.
            if (!comment.Trim().Equals(string.Empty))
            {
                while (currentIndex < comment.Length)
                {
                    // Whatever is left, when it is 50 characters or fewer, is appended as the last
                    // line without a newline.
                    actualLength = comment.Length - currentIndex;
                    if (actualLength <= maxLineLength)
                    {
                        wrapedText.Append(comment.Substring(currentIndex, actualLength));
                        currentIndex += actualLength;
                    }
                    else
                    {
                        resultComment = comment.Substring(currentIndex, maxLineLength);
                        // Breaking after the space keeps it at the end of the line. Example: a
                        // 60-character comment with its last window space at index 44 gives a
                        // 45-character first line and a 15-character second line.
                        if (resultComment.LastIndexOf(" ") >= 0)
                        {
                            // The step is at least 1, so the loop always advances.
                            forwardIndex = resultComment.LastIndexOf(" ") + 1;
                        }
                        else
                        {
                            forwardIndex = maxLineLength;
                        }
                        // Lines are joined with Environment.NewLine.
                        wrapedText.Append(resultComment.Substring(0, forwardIndex) + Environment.NewLine);
                        currentIndex += forwardIndex;
                    }
                }
            }
            return wrapedText.ToString();
        }

        /// <summary>
        /// Virtual method to call on OnMouseUp
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The base handler runs first so the grid's selection is final before it is read.
            base.OnMouseUp(e);
            // The model is updated from the selection as released, before SelectNextCell may move
            // it.
            this.SetElementSectionManageModelInfo();
            C1.Win.C1FlexGrid.HitTestInfo hti = this.HitTest(e.X, e.Y);
            // Releases outside any cell only rebuild the context menu.
            if (hti.Row != -1 && hti.Column != -1)
            {
                // A left click, or a right click on a single column, runs SelectNextCell(Right),
                // which moves off group cells and jumps from statistics cells to their element or
                // section.
                if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.Right && this.Col == this.ColSel))
                {
                    this.SelectNextCell(CellSelection.Right);
                }
                // The context menu is rebuilt, and shown for right clicks.
                this.ManageContextMenuOnMouseUp(e, hti);
                // The graph receives the selection as it stands after the adjustment.
                SelectOlmGraphNodeFromGrid();
            }
            else
            {
                // Menu rebuilt for the current selection without a cell under the pointer.
                this.ManageContextMenuOnMouseUp();
            }
            // Cleared last so every step above still sees whether the press began in the header.
            this.IsMouseDownInHeader = false;
        }

        /// <summary>
        /// Fires when mouse is pressed on this control
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The header flag is set before the base handler so selection processing already knows
            // about the header click.
            this.IsMouseDownInHeader = (this.MouseRow >= 0) && (this.MouseRow < GrdFixedRow);
            // The base handler updates the selection for the press.
            base.OnMouseDown(e);
            if (this.IsMouseDownInHeader)
            {
                // A header click with no column in the selection selects the first data row of the
                // clicked column.
                if (this.Selection.c1 == -1)
                {
                    this.Select(new C1.Win.C1FlexGrid.CellRange { r1 = this.GrdFixedRow, r2 = this.GrdFixedRow, c1 = this.MouseCol, c2 = this.MouseCol });
                }
                // Header presses switch to column selection and body presses to cell selection.
                this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ColumnRange;
            }
            else
            {
                this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.CellRange;
            }
            C1.Win.C1FlexGrid.HitTestInfo hti = this.HitTest(e.X, e.Y);
            // Menu items are cleared on every press and rebuilt on release.
            this.ContextMenuStrip.Items.Clear();
            // Right clicks adjust the selection so the menu refers to what is under the pointer.
            if (hti.Row != -1 && hti.Column != -1 && e.Button == MouseButtons.Right)
            {
                C1.Win.C1FlexGrid.CellRange oldsel = this.Selection;
                // Tells whether the right click lands inside the current selection.
                bool oldHit = (this.MouseRow >= oldsel.r1 && this.MouseRow <= oldsel.r2 && this.MouseCol >= oldsel.c1 && this.MouseCol <= oldsel.c2);
                if (this.IsMouseDownInHeader)
                {
                    // In the header, a single-column selection moves to the clicked column, while
                    // a multi-column selection is kept.
                    if (oldsel.c1 == oldsel.c2)
                    {
                        this.Select(this.GrdFixedRow, this.MouseCol);
                    }
                }
                else
                {
                    // In the body, a click outside the selection selects the clicked cell, and a
                    // click inside it keeps the selection.
                    if (oldHit == false)
                    {
                        this.Select(this.MouseRow, this.MouseCol);
                    }
                    else
                    {
                        this.Select(oldsel);
                    }
                }
            }
        }

        /// <summary>
        /// Fires when key is up on This Control
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Selection position and column name are captured before the base handler and
            // SelectNextCell run, so the branch below follows this column even if the adjustment
            // moves elsewhere.
            int selRowIndex = this.RowSel;
            int selColIndex = this.ColSel;
            string colName = this.Cols[this.ColSel].Name;
            ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // The base key handling runs before the selection is adjusted.
            base.OnKeyUp(e);
            // Each arrow key applies the same skipping and jumping rules as a click, in its own
            // direction.
            switch (e.KeyCode)
            {
                case Keys.Right:
                    this.SelectNextCell(CellSelection.Right);
                    break;
                case Keys.Left:
                    this.SelectNextCell(CellSelection.Left);
                    break;
                case Keys.Down:
                    this.SelectNextCell(CellSelection.Down);
                    break;
                case Keys.Up:
                    this.SelectNextCell(CellSelection.Up);
                    break;
            }
            // Model and graph are updated only for arrow keys.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                bool isChecked = false;
                // Element columns update the model and the element menu state and then the graph.
                if (colName.Contains("Element"))
                {
                    this.SetElementSectionManageModelInfo();
                    isChecked = true;
                    this.GetElementColumnMenuStatus();
                }
                else if (colName.Contains("Section"))
                {
                    // Section columns record the previous/current element pair only when the
                    // captured cell holds SectionDetails, then update the section menu state.
                    if (this[selRowIndex, selColIndex] is SectionDetails)
                    {
                        this.GetPreviousAndCurrentElement(elementSectionManagementModel);
                    }
                    isChecked = true;
                    this.GetSectionColumnMenuStatus();
                }
                else
                {
                    this.SetElementSectionManageModelInfo();
                }
                // Only element and section columns send the selection to the graph; other columns
                // only update the model.
                if (isChecked)
                {
                    this.SelectOlmGraphNodeFromGrid();
                }
            }
        }
        #endregion
        #endregion Methods
    }
}
