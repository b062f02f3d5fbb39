using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.Results;
using Ralsanex.FastReporter.OfmPlug.HelperClasses;
using Ralsanex.FastReporter.OfmPlug.Properties;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Olm;
using Ralsanex.FastReporter.OfmPlug.Enums;
using Ralsanex.FastReporter.LinkViewData;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using ControlsResources = Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources;

namespace Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable
{
    /// <summary>
    /// OfmElementGrid Where All Operations will Be Perform
    /// </summary>
    internal sealed class OfmElementTable : ExtendedGrid
    {
        /// <summary>
        /// Singleton class
        /// </summary>
        private OfmElementTable()
        {
            // Pale yellow tooltip background.
            tooltip.BackColor = Color.FromArgb(255, 255, 192);
            this.FocusRect = FocusRectEnum.None;

            // Border Of Grid
            this.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;

            //This property, of type AllowDraggingEnum, determines whether to allow the control to move columns or rows using
            //drag-and-drop.
            this.AllowDragging = AllowDraggingEnum.None;

            //This property, of type AllowResizingEnum, determines how users can resize columns and rows.
            this.AllowResizing = AllowResizingEnum.None;

            //This property, of type AllowSortingEnum, determines what options users have for sorting rows.
            this.AllowSorting = AllowSortingEnum.None;

            this.SelectionMode = SelectionModeEnum.CellRange;

            this.AllowEditing = false;

            // Set Header Alignment To Center Align
            Rows[0].TextAlign = Rows[1].TextAlign = Rows[2].TextAlign = TextAlignEnum.CenterCenter;
            // The selected column header is highlighted in blue while a whole column is selected.
            this.Styles[CellStyleEnum.SelectedColumnHeader].BackColor = Color.Blue;
            this.AutoGenerateColumns = true;
            this.DrawMode = DrawModeEnum.OwnerDraw;
            // Enables every edit feature except multi-check.
            this.EditOptions = EditFlags.All & ~EditFlags.MultiCheck;

            //Set the count
            Rows.Count = grdFixedRow;
            // Two fixed header rows: the header text, and a distance or sub-title.
            Rows.Fixed = grdFixedRow;

            //This property, of type AllowMergingEnum, determines if and how cells can be merged.
            this.AllowMerging = AllowMergingEnum.Spill;
            this.Location = new System.Drawing.Point(21, 40);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            // Removes the columns created by default so that the bound table supplies them.
            Cols.RemoveRange(0, 10);
            this.AutoGenerateColumns = false;
            this.ShowSort = false;
            this.Font = new Font("Tahoma", 8.25F);
            this.Rows[0].StyleDisplay.Font = new Font(this.Rows[0].StyleDisplay.Font, FontStyle.Bold);

            //Create Styles
            //
            // Style for Element Group
            this.cellStyleGroupElement = this.Styles.Add("GroupElement");
            this.cellStyleGroupElement.BackColor = this.groupColor;
            //
            // Style for single Element
            this.cellStyleElement = this.Styles.Add("Element");
            this.cellStyleElement.BackColor = this.elementBackColor;
            //
            // Style for column statistics
            this.cellStyleColumnStatistics = this.Styles.Add("ColsStats");
            this.cellStyleColumnStatistics.BackColor = this.statisticsCellColor;
            //
            // Style for group element REF Trace
            this.cellStyleForReferenceRowGroupElement = this.Styles.Add("refRowForGroup");
            this.cellStyleForReferenceRowGroupElement.BackColor = this.groupColorForRefTrace;

            this.diagnosedImage = ControlsResources.Diagnosed;
            this.positionAImage = ControlsResources.PositionA;
            this.passImage = ControlsResources.Success;
            this.positionBImage = ControlsResources.PositionB;
            this.failImage = ControlsResources.Fail1;

            // An empty menu is set so that ContextMenuStrip is never null before UpdateGrid
            // assigns the shared one.
            this.ContextMenuStrip = new ContextMenuStrip();
        }


        #region Properties
        
        /// <summary>
        /// Every data-row loop starts here; header logic assumes the value 2.
        /// </summary>
        private readonly int grdFixedRow = 2;
        /// <summary>
        /// Columns with index below this value are the non-element columns.
        /// </summary>
        private readonly int fixedColumns = 5;

        private readonly ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Created on class initialisation; every caller shares this one grid.
        /// </summary>
        public static readonly OfmElementTable OfmTable = new OfmElementTable();

        private bool isToolTipDisplayed;

        private Point mousePositionForElementTooltip;

        /// <summary>
        /// This color is use for fill the header cells
        /// </summary>
        private readonly System.Drawing.Color headerColor = System.Drawing.Color.FromArgb(240, 240, 240);
        /// <summary>
        /// This color is use for fill the element cells, we are using the same cell color that is used in the OMA plugin elements table
        /// </summary>
        private readonly System.Drawing.Color elementBackColor = System.Drawing.Color.FromArgb(204, 236, 255);

        /// <summary>
        /// setting default color for the element cells (group)
        /// </summary>
        private readonly Color groupColor = Color.FromArgb(153, 204, 255);
        /// <summary>
        /// setting default color for the ref element cells (group)
        /// </summary>
        private readonly Color groupColorForRefTrace = Color.FromArgb(255, 168, 168);
        /// <summary>
        ///  setting default color for the statistics cells
        /// </summary>
        private readonly Color statisticsCellColor = Color.FromArgb(240, 240, 240);

        /// <summary>
        /// This pen is used to draw cell (element) borders.
        /// </summary>
        private readonly System.Drawing.Pen borderPen = new System.Drawing.Pen(Color.LightGray);

        private readonly CellStyle cellStyleGroupElement;
        private readonly CellStyle cellStyleElement;
        private readonly CellStyle cellStyleColumnStatistics;
        private readonly CellStyle cellStyleForReferenceRowGroupElement;

        /// <summary>
        /// Solid brush used to fill the cells where a failure has been detected.
        /// </summary>
        private readonly Brush failBackgroundBrush = new SolidBrush(Color.Red);
        /// <summary>
        /// Solid brush used to fill the cells where a failure has been detected and it's on the selected cell .
        /// </summary>
        private readonly Brush failBackgroundForSelectedCellBrush = new SolidBrush(ControlPaint.LightLight(Color.Red));
        /// <summary>
        /// Used to fill the selected cell if the default color is required.
        /// </summary>
        private readonly System.Drawing.Brush selectedCellDefaultBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Solid brush used to fill the for pass verdict.
        /// </summary>
        private readonly Brush passForegroundBrush = new SolidBrush(Color.Green);
        /// <summary>
        /// This solid brush is used to draw text.
        /// </summary>
        private readonly Brush blackBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Solid brush used to draw pass verdict text on the selected cell.
        /// </summary>
        private readonly Brush passForegroundForSelectedCellBrush = new SolidBrush(ControlPaint.LightLight(Color.ForestGreen));
        /// <summary>
        /// Font used for the fixed column cells of the first data row.
        /// </summary>
        private readonly Font firstRowFixedCellFont = new Font("TAHOMA", 8.25F, FontStyle.Regular);

        private readonly System.Drawing.Image diagnosedImage;
        private readonly System.Drawing.Image positionAImage;
        private readonly System.Drawing.Image passImage;
        private readonly System.Drawing.Image positionBImage;
        private readonly System.Drawing.Image failImage;

        /// <summary>
        /// An offset to move the tooltip away from the mouse cursor so as not to block the mouse
        /// and not to provoke problems.
        /// </summary>
        private readonly Point offsetForTooltip = new Point(10, 5);

        /// <summary>
        /// Represents the height of the sub-divided cell.
        /// </summary>
        private readonly int subCellHeight = 17;

        /// <summary>
        /// Represents the height of the sub-divided cell for element type.
        /// </summary>
        private readonly int subCellHeightForElementTypeImage = 20;

        /// <summary>
        /// This property represents the height of the image, the height is assumed as same as the width
        /// </summary>
        private readonly int imageWidth = 16;

        /// <summary>
        /// This property represents the width of the image, the width is assumed as same  as the height
        /// </summary>
        private readonly int imageHeight = 16;

        /// <summary>
        /// Set mouse down state of header columns
        /// </summary>
        private bool isMouseDownInHeader;

        /// <summary>
        /// Element selection details instance.
        /// </summary>
        private readonly ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();

        #endregion

        #region Methods

        /// <summary>
        /// Single Instance Of OfmEventTable
        /// </summary>
        public static OfmElementTable GetInstance()
        {
           return OfmTable;
        }

        /// <summary>
        /// For editing current cell type
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // ReSharper disable once InconsistentNaming
            int iRow = this.RowSel;
            int iCol = ColSel;


            if ((this.Rows.Count >= grdFixedRow) && (iRow >= grdFixedRow) && this.Cols[iCol].Name.Contains(CommonResources.Element) &&
               this[iRow, iCol] is OfmElementDetails)
            {
                // Only a single data cell holding an element opens the change-type action.
                ElementTableOperations.ChangeElementType();
            }
        }

        /// <summary>
        /// Handel mouse down event
        /// </summary>
        /// <param name="e">mouse events</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Rows 0 and 1 are the fixed header rows; the header check is taken before
            // base.OnMouseDown changes the selection.
            isMouseDownInHeader = MouseRow >= 0 && MouseRow < grdFixedRow;

            base.OnMouseDown(e);

            if (isMouseDownInHeader)
            {
                // c1 is -1 when nothing is selected, so the first data row of the clicked column
                // is selected to anchor the column selection.
                if (Selection.c1 == -1)
                {
                    //Selecting Header Cell
                    CellRange headerRange = new CellRange();
                    headerRange.r1 = headerRange.r2 = grdFixedRow;
                    headerRange.c1 = headerRange.c2 = MouseCol;
                    Select(headerRange);
                }
                // A click in the header switches to whole-column selection; a click in the body
                // returns to cell-range selection.
                SelectionMode = SelectionModeEnum.ColumnRange;
            }
            else
            {
                SelectionMode = SelectionModeEnum.CellRange;
            }
            HitTestInfo info = HitTest(e.X, e.Y);
            ContextMenuStrip.Items.Clear();
            if (info.Row != -1 && info.Column != -1)
            {
                if (e.Button == MouseButtons.Right)
                {
                    var selection = Selection;
                    // True when the right-click falls inside the current selection; in that case
                    // the selection is kept, not replaced by the single clicked cell.
                    bool isRightClickOnSelection = MouseRow >= selection.r1 && MouseRow <= selection.r2 && MouseCol >= selection.c1 && MouseCol <= selection.c2;
                    if (isMouseDownInHeader)
                    {
                        if (selection.c1 == selection.c2)
                        {
                            Select(grdFixedRow, MouseCol);
                        }
                    }
                    else
                    {
                        if (!isRightClickOnSelection)
                        {
                            //Selecting Header Cell
                            Select(MouseRow, MouseCol);
                        }
                        else
                        {
                            //Selecting From Body
                            Select(selection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mouse Event Handler
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The selection model is refreshed after the base handler has finished updating the
            // selection.
            SetElementSectionManageModelInfo();

            HitTestInfo info = HitTest(e.X, e.Y);
            if (info.Row != -1 && info.Column != -1)
            {
                // Left mouse Key Event Handler
                if (e.Button == MouseButtons.Left)
                {
                    // A click on a group or hidden cell is moved on to the next selectable cell to
                    // the right.
                    SelectNextCell(Enums.CellSelection.Right);
                }
                // Right mouse Key Event Handler
                if (e.Button == MouseButtons.Right)
                {
                    if (Col == ColSel)
                    {
                        SelectNextCell(Enums.CellSelection.Right);
                    }

                    // Context menus
                    ShowContextMenu();

                    if (SelectionMode == SelectionModeEnum.CellRange)
                    {
                        // The element menu appears only when the clicked cell holds an
                        // OfmElementDetails; empty element cells show no menu.
                        if (Cols[info.Column].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal))
                        {
                            if (this[info.Row, info.Column] is OfmElementDetails)
                            {
                                ContextMenuStrip = OfmElementGridMenuItems.ContextMenuStrip;
                                ContextMenuStrip.Show(this, e.Location);
                            }
                        }
                        else if (ColSel < fixedColumns)
                        {
                            ContextMenuStrip.Show(this, e.Location);
                        }
                    }
                    else
                    {
                        ContextMenuStrip.Show(this, e.Location);
                    }
                }

            }
            isMouseDownInHeader = false;
        }
        
        /// <summary>
        /// show context Menu
        /// </summary>
        private void ShowContextMenu()
        {
            // Clearing the items
            ContextMenuStrip.Items.Clear();
            //
            var mouseRow = MouseRow;
            var mouseCol = MouseCol;
            // For a single-column selection, the selected column is used in place of the column
            // under the mouse.
            if (Col == ColSel)
            {
                mouseCol = Col;
            }
            //
           if ((mouseRow != -1) && (mouseCol != -1))
            {
                SetElementSectionManageModelInfo();

                ContextMenuStrip.Items.Clear();
                if (Cols[mouseCol].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal))
                {
                    if (isMouseDownInHeader)
                    {
                        ContextMenuStrip.Items.Clear();

                        SelectNextCell(Enums.CellSelection.Right);
                        // Method Call
                        SetOptionsForSelection();
                    }
                    else
                    {
                        // Method Call
                        SetOptionsForSelection();
                    }
                }
                else
                {
                    if (mouseCol < fixedColumns)
                    {
                        // Method for showing fixed column context menu
                        OfmElementGridMenuItems.GetInstance().GetFixedColumnHeaderMenu();
                    }
                }
            }
            else
            {
                // Method Call
                SetOptionsForSelection();
            }
        }

        /// <summary>
        /// Get selected element and set the ElementSelectionMgm Model instance
        /// </summary>
        private void SetElementSectionManageModelInfo()
        {
            var model = ElementSectionManagementModel.CreateInstance();
            model.SelectionZone = (isMouseDownInHeader) ? LinkViewData.LinkViewData.SelectionZone.Header : LinkViewData.LinkViewData.SelectionZone.Body;
            // A single column selected means one element or one header column; a range of columns
            // is handled as AllElements.
            if (Col == ColSel) //If Only One Event Only It Is Selected (not a range)
            {
                if (Cols[Col].Name.Contains(CommonResources.Element))
                {
                    List<BaseLinkElement> selectedEvents = GetSelectedElements(true);
                    if (selectedEvents.Count > 0)
                    {
                        // This sets the model from CreateInstance, while the range branch sets the
                        // cached field; both refer to the same model only if CreateInstance
                        // returns a shared instance.
                        model.SelectionDetails = new SelectionDetails(ElementTableSelectionType.Element, selectedEvents);
                    }
                    else
                    {
                        //Reset Element All Type
                        ResetAllType();
                    }
                }
            }
            else
            {
                //If a range of column is selected  
                List<BaseLinkElement> selectedEvents;
                // Method Call
                GetMultipleSelectedElements(out selectedEvents);
                if (selectedEvents.Count > 0)
                {
                    elementSectionManagementModel.SelectionDetails = new SelectionDetails(ElementTableSelectionType.AllElements, selectedEvents);
                }
                else
                {
                    //Reset Element All Type
                    ResetAllType();
                }
            }
        }

        /// <summary>
        /// Get multiple selected elements
        /// </summary>
        private void GetMultipleSelectedElements(out List<BaseLinkElement> selectedEvents)
        {
            selectedEvents = new List<BaseLinkElement>();
            int minSelectedRow;
            int maxSelectedRow;
            int minSelectedCol;
            int maxSelectedCol;

            GetMinMaxRowColDetails(out minSelectedRow, out maxSelectedRow, out minSelectedCol, out maxSelectedCol);
            // Exceptions are swallowed, so a failure part way through returns the elements
            // collected up to that point.
            try
            {
                for (int r = minSelectedRow; r <= maxSelectedRow; r++)
                {
                    // Each row is assumed to be bound to a DataRowView; an unbound row throws and
                    // ends the loop.
                    DataRow currentRow = ((DataRowView)Rows[r].DataSource).Row;
                    for (int c = minSelectedCol; c <= maxSelectedCol; c++)
                    {
                        if (Cols[c].Name.Contains(CommonResources.Element))
                        {
                            // Grid column index c is used directly as the DataRow column index, so
                            // grid and table column order must match.
                            if (currentRow[c] != System.DBNull.Value)
                            {
                                var ofmElementDetails = this[r, c] as OfmElementDetails;
                                // Group cells are skipped so that only real elements are passed to
                                // the menu actions.
                                if (ofmElementDetails != null && !ofmElementDetails.IsGroupElement)
                                {
                                    selectedEvents.Add(ofmElementDetails.Element);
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
        /// Get min and max row and column details for selected zone
        /// </summary>
        private void GetMinMaxRowColDetails(out int minSelectedRow, out int maxSelectedRow, out int minSelectedCol, out int maxSelectedCol)
        {
            if (SelectionMode == SelectionModeEnum.ColumnRange)
            {
                // A column selection covers every data row from the first non-fixed row to the
                // last row.
                minSelectedRow = grdFixedRow;
                maxSelectedRow = Rows.Count - 1;
            }
            else if (Row < RowSel)
            {
                minSelectedRow = Row;
                maxSelectedRow = RowSel;
            }
            else
            {
                minSelectedRow = RowSel;
                maxSelectedRow = Row;
            }
            if (Col < ColSel)
            {
                minSelectedCol = Col;
                maxSelectedCol = ColSel;
            }
            else
            {
                minSelectedCol = ColSel;
                maxSelectedCol = Col;
            }
            // The selection is clamped so that frozen columns are never scanned for elements.
            if (minSelectedCol < Cols.Frozen)
            {
                minSelectedCol = Cols.Frozen;
            }
        }

        /// <summary>
        /// Reset all selection type
        /// </summary>
        private void ResetAllType()
        {
            // A leftover AllElements selection is downgraded to Element when the new selection
            // found nothing; SelectionDetails must not be null here.
            if ((elementSectionManagementModel.SelectionDetails.SelectionType == ElementTableSelectionType.AllElements)
                && (elementSectionManagementModel.SelectionDetails.SelectedElementList != null))
            {
                elementSectionManagementModel.SelectionDetails.SelectionType = ElementTableSelectionType.Element;
            }
        }

        /// <summary>
        /// Get selected elements
        /// </summary>
        private List<BaseLinkElement> GetSelectedElements(bool selEvent)
        {
            List<BaseLinkElement> selectedEvents = new List<BaseLinkElement>();
            if (Col >= Cols.Frozen)
            {
                int minSelectedRow;
                int maxSelectedRow;
                int minSelectedCol;
                int maxSelectedCol;

                if (Col < ColSel)
                {
                    minSelectedCol = Col;
                    maxSelectedCol = ColSel;
                }
                else
                {
                    minSelectedCol = ColSel;
                    maxSelectedCol = Col;
                }

                if (isMouseDownInHeader)
                {
                    // Requires the cursor row to be below row 0 before the whole column is
                    // collected.
                    if (Row > 0)
                    {
                        minSelectedRow = grdFixedRow;
                        maxSelectedRow = Rows.Count - 1;

                        // In the header, only the first selected column is scanned, and only when
                        // selEvent is true.
                        if ((Cols[minSelectedCol].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal) & (selEvent)))
                        {
                            for (int r = minSelectedRow; r <= maxSelectedRow; r++)
                            {
                                var ofmElementDetails = this[r, minSelectedCol] as OfmElementDetails;
                                if (ofmElementDetails != null && !ofmElementDetails.IsGroupElement)
                                {
                                    selectedEvents.Add(ofmElementDetails.Element);
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int c = minSelectedCol; c <= maxSelectedCol; c++)
                    {
                        if (Cols[c].Visible)
                        {
                            if (Row < RowSel)
                            {
                                minSelectedRow = Row;
                                maxSelectedRow = RowSel;
                            }
                            else
                            {
                                minSelectedRow = RowSel;
                                maxSelectedRow = Row;
                            }

                            for (int r = minSelectedRow; r <= maxSelectedRow; r++)
                            {
                                // Row > 0 checks the cursor row, not r; unbound rows are skipped
                                // through the DataSource test.
                                if (Row > 0 && (this.Rows[r].DataSource != null))
                                {
                                    DataRow currentRow = ((DataRowView)Rows[r].DataSource).Row;
                                    if (Cols[c].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal))
                                    {
                                        // Unlike the header branch, group elements are not
                                        // filtered out here.
                                        var ofmElementDetails = currentRow[c] as OfmElementDetails;
                                        if (ofmElementDetails != null)
                                        {
                                            selectedEvents.Add(ofmElementDetails.Element);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return selectedEvents;
        }

        /// <summary>
        /// Change element type menu selected element
        /// </summary>
        private void SetOptionsForSelection()
        {
            if (elementSectionManagementModel.SelectionDetails != null
                && elementSectionManagementModel.SelectionDetails.SelectedElementList != null
                && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {
                // Method for showing element column context menu
                OfmElementGridMenuItems.GetInstance().GetElementColumnMenu();
                // Method for element column context menu status
                OfmElementGridMenuItems.GetInstance().GetElementColumnMenuStatus();
            }
        }

        /// <summary>
        /// Cell selection navigation
        /// </summary>
        /// <param name="selectionType">SelectionCellType.</param>
        private void SelectNextCell(Enums.CellSelection selectionType)
        {
            try
            {
                int rowSel = RowSel;
                int colSel = ColSel;
                // In the header zone the cursor cell is used instead of the selection end, because
                // a column selection extends RowSel to the last row.
                if(ElementSectionManagementModel.CreateInstance().SelectionZone == LinkViewData.LinkViewData.SelectionZone.Header)
                {
                    rowSel = Row;
                    colSel = Col;
                }

                int offset = 0;
                if (selectionType == Enums.CellSelection.Right ||
                    selectionType == Enums.CellSelection.Down)
                {
                    offset = 1;

                }
                else if (selectionType == Enums.CellSelection.Left ||
                         selectionType == Enums.CellSelection.Up)
                {
                    offset = -1;
                }

                bool isGroupElement;
                bool isFixedColumn;
                GetNextCellDetails(rowSel, colSel, out isGroupElement, out isFixedColumn);
                // Only group cells or hidden columns trigger a move; a normal element cell is left
                // selected.
                if (isGroupElement || !Cols[colSel].Visible)
                {
                    // Despite the name, isFixedColumn is also set for columns that are neither
                    // element nor group columns; horizontal moves are used then, vertical moves
                    // otherwise.
                    if (isFixedColumn) // Check the cell is from header or not 
                    {
                        if ((Col == ColSel))
                        {
                            int i = colSel + offset;
                            GetNextCellDetails(rowSel, i, out isGroupElement, out isFixedColumn);
                            // Steps across hidden and group columns until a visible non-fixed
                            // column is found or the grid edge is passed.
                            while (!Cols[i].Visible | isGroupElement)
                            {
                                i = i + offset;

                                // Stops at index 0 or at Cols.Count; with the edge reached, i can
                                // be out of range for the selection below.
                                if (i >= Cols.Count || i <= 0)
                                {
                                    break;
                                }
                                else
                                {
                                    GetNextCellDetails(rowSel, i, out  isGroupElement, out isFixedColumn);

                                    if (!isFixedColumn && (Cols[i].Visible))
                                    {
                                        break;
                                    }
                                }
                            }

                            // method for selection
                            if (isMouseDownInHeader)
                            {
                                // Header mode selects the whole column from rowSel to the last
                                // row.
                                Select(rowSel, i, Rows.Count - 1, i);
                            }
                            else if (i < Cols.Count)
                            {
                                Select(rowSel, i);
                            }
                            else
                            {
                                // At the right edge, the search reverses direction to the left.
                                SelectNextCell(Enums.CellSelection.Left);
                            }
                        }
                    }
                    else
                    {
                        if ((Col == ColSel))
                        {
                            int i = rowSel + offset;
                            // Only Down and Up move vertically; for Right or Left, i stays one row
                            // past rowSel and that cell is selected.
                            if ((selectionType == Enums.CellSelection.Down && i < Rows.Count)
                                ||
                                (selectionType == Enums.CellSelection.Up && i >= grdFixedRow))
                            {
                                GetNextCellDetails(i, colSel, out isGroupElement, out isFixedColumn);
                                while (isGroupElement)
                                {
                                    i += offset;

                                    if (i >= Rows.Count || i < grdFixedRow)
                                    {
                                        break;
                                    }

                                    GetNextCellDetails(i, colSel, out isGroupElement, out isFixedColumn);
                                    if (!isGroupElement)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Going past the last row retries upward; going above the first data
                            // row retries downward.
                            if ((selectionType == Enums.CellSelection.Down) && (i >= Rows.Count))
                            {
                                SelectNextCell(Enums.CellSelection.Up);
                            }
                            else if ((selectionType == Enums.CellSelection.Up) && (i < grdFixedRow))
                            {
                                SelectNextCell(Enums.CellSelection.Down);
                            }
                            else
                            {
                                Select(i, colSel);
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
        /// Get next cell details
        /// </summary>
        private void GetNextCellDetails(int selRowIndex, int selColIndex, out bool isGroupElement, out bool isFixedColumn)
        {
            isGroupElement = false;
            isFixedColumn = false;
            try
            {
                if (Cols[selColIndex].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal) || Cols[selColIndex].Name.StartsWith(CommonResources.Group, StringComparison.Ordinal))
                {
                    var ofmElementDetails = this[selRowIndex, selColIndex] as OfmElementDetails;
                    if (ofmElementDetails != null)
                    {
                        if (ofmElementDetails.ElementType == CommonResources.Group)
                        {
                            isGroupElement = true;
                        }
                    }
                    else
                    {
                        if (ElementSectionManagementModel.CreateInstance().SelectionZone == LinkViewData.LinkViewData.SelectionZone.Header)
                        {
                            // In header mode an empty cell is looked at further down the column
                            // until a group cell is found or the second-to-last row is reached;
                            // the loop carries out that search.
                            while ((selRowIndex + 1) < Rows.Count - 1 && isGroupElement == false)
                            {
                                selRowIndex++;

                                var nextDetails = this[selRowIndex, selColIndex] as OfmElementDetails;
                                isGroupElement = nextDetails != null && nextDetails.ElementType == CommonResources.Group;
                            }
                        }
                    }
                }
                else
                {
                    // Any column that is neither element nor group is treated as fixed for
                    // navigation.
                    isFixedColumn = true;
                }
            }
            catch (Exception)
            {

            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            try
            {
                var info = HitTest(e.X, e.Y);
                if (((info.Type == HitTestTypeEnum.Cell) && Cols[info.Column].Name.StartsWith(CommonResources.Element)
                    || ((info.Type == HitTestTypeEnum.Cell) && Cols[info.Column].Name.StartsWith(CommonResources.Group))))
                {
                    Rectangle rect = this.GetCellRectDisplay(info.Row, info.Column);
                    var rowElement = this[info.Row, info.Column] as OfmElementDetails;
                    var points = new Dictionary<ElementRectangle, string>();

                    if (rowElement != null)
                    {

                        int minX;
                        int maxX;
                        int minY;
                        int maxY;
                        // Only the icon strip at the top right of the cell, one image plus 5 px of
                        // margin wide and 16 px high, triggers the diagnostics tooltip.
                        GetCoordinates(rect, out minX, out maxX, out minY, out maxY);

                        // Method Call
                        AddElementRectangleToDictionary(minX, minY, maxX, maxY, rowElement.Diagnostics, ref points);
                    }

                    Point location = e.Location;
                    location.Offset(offsetForTooltip);
                    bool isChecked = false;
                    foreach (var item in points)
                    {
                        if ((e.X >= item.Key.MinX && e.X <= item.Key.MaxX) && (e.Y >= item.Key.MinY && e.Y <= item.Key.MaxY))
                        {
                            isChecked = true;

                            // mousePositionForElementTooltip is always reset to X 0 and its Y is
                            // never set, so this test is in practice true for every location.
                            if (IsShowToolTip(location))
                            {
                                tooltip.Active = true;
                                // isToolTipDisplayed stops the tooltip from being shown again on
                                // every mouse move until HideTooltip clears it.
                                if ((rowElement != null) && (!string.IsNullOrEmpty(rowElement.Diagnostics)) && (!isToolTipDisplayed))
                                {
                                    if (item.Value == rowElement.Diagnostics)
                                    {
                                        // Method Call
                                        ShowTooltip(item, true);
                                    }
                                    else
                                    {
                                        // Method Call
                                        ShowTooltip(item);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    if (!isChecked)
                    {
                        // Method Call
                        HideTooltip();
                    }
                }
                else
                {
                    // Method Call
                    HideTooltip();
                }
            }
            catch (Exception ex)
            {
                // Any error while hit-testing is shown to the user in a message box rather than
                // thrown.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// shoe Tootip
        /// </summary>
        /// <param name="item">This item contains rectangle position.</param>
        /// <param name="isComment">If true controls generate new line.</param>
        private void ShowTooltip(KeyValuePair<ElementRectangle, string> item, bool isComment = false)
        {
            mousePositionForElementTooltip.X = 0;
            // ReSharper disable once InconsistentNaming
            string strComment = item.Value;
            // Only diagnostics comments longer than 50 characters are wrapped.
            if ((strComment.Length > 50) & isComment)
            {
                strComment = GetComments(strComment);
            }

            tooltip.Show(strComment, this);
            //
            isToolTipDisplayed = true;
        }

        /// <summary>
        /// gETcOMMENTS
        /// </summary>
        private string GetComments(string comment)
        {
            const int minTextLength = 50;
            StringBuilder completeOutput = new StringBuilder();
            int charCount;
            foreach (string commentPart in comment.Split('\r'))
            {
                charCount = 0;
                // For a part that contains '\n', only the text after the first newline is kept;
                // any further segments are dropped.
                string commentLine = commentPart.Contains('\n') ? commentPart.Split('\n')[1] : commentPart;
                if (commentLine.Trim() != string.Empty)
                {
                    while (charCount < commentLine.Length)
                    {
                        // Each chunk breaks after the last space within 50 characters. Example: a
                        // 70-character line with a space at index 44 gives a 45-character line,
                        // then the rest.
                        int subStrLength = commentLine.Length - charCount;
                        int newlinePos;
                        if (subStrLength <= minTextLength)
                        {
                            completeOutput.Append(commentLine.Substring(charCount, subStrLength));
                            completeOutput.Append('\n');
                            charCount += subStrLength;
                        }
                        else
                        {
                            string chunk = commentLine.Substring(charCount, minTextLength);
                            // With no space in the chunk, the text is cut hard at 50 characters.
                            newlinePos = chunk.LastIndexOf(" ", StringComparison.Ordinal) >= 0 ? chunk.LastIndexOf(" ", StringComparison.Ordinal) + 1 : minTextLength;
                            completeOutput.Append(chunk.Substring(0, newlinePos) + Environment.NewLine);
                            charCount += newlinePos;
                        }
                    }
                }
            }
            return completeOutput.ToString();
        }

        /// <summary>
        /// Adding rectangle and there tooltip 
        /// </summary>
        /// <param name="minX">Minimum x position</param>
        /// <param name="maxX">Maximum x position</param>
        /// <param name="minY">Minimum Y position</param>
        /// <param name="maxY">Maximum Y position</param>
        /// <param name="text">tooltip text</param>
        /// <param name="list">rectangle and tooltip text collection</param>
        private void AddElementRectangleToDictionary(int minX, int minY, int maxX, int maxY, string text, ref Dictionary<ElementRectangle, string> list)
        {
            ElementRectangle rect = new ElementRectangle(minX, minY, maxX, maxY);
            list.Add(rect, text);
        }

        /// <summary>
        /// Gets the Coordinates
        /// </summary>
        private void GetCoordinates(Rectangle rect, out int minX, out int maxX, out int minY, out int maxY)
        {
            // Example: a cell with Left 100 and Width 115 gives minX = 100 + 115 - 21 = 194, up to
            // its right edge.
            minX = rect.Left + rect.Width - (imageWidth + 5);
            maxX = rect.Right;
            minY = rect.Top;
            maxY = rect.Top + imageHeight;
        }

        private void HideTooltip()
        {
            mousePositionForElementTooltip.X = 0;
            tooltip.Hide(this);
            isToolTipDisplayed = false;
        }

        private bool IsShowToolTip(Point location)
        {
            return
                mousePositionForElementTooltip.X - 5 >= location.X ||
                mousePositionForElementTooltip.X + 5 <= location.X ||
                mousePositionForElementTooltip.Y - 5 >= location.Y ||
                mousePositionForElementTooltip.Y + 5 <= location.Y;
        }

        /// <summary>
        /// This function uses to draw the data on the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            try
            {
                // Header rows keep the grid's default drawing.
                if (e.Row < grdFixedRow) //SKIP DRAW HEADER FOR OVERVIEW GRID
                {
                    return;
                }
                //
                Rectangle bounds = e.Bounds;
                // Check the cell is element or group
                if (Cols[e.Col].Name.StartsWith(CommonResources.Element, StringComparison.Ordinal) || Cols[e.Col].Name.StartsWith(CommonResources.Group, StringComparison.Ordinal))
                {
                    DrawEventData(e, bounds);
                }

                // Direction text is replaced before the default text is drawn, so AB and BA show
                // with arrows.
                if (Cols[e.Col].Name.Equals(CommonResources.Direction_ShortName))
                {
                    GetDirection(e);
                }

                if (Cols[e.Col].Name == "Wavelength")
                {
                    DrawWavelengthData(e, bounds);
                }
                else if (Cols[e.Col].Name == "Title")
                {
                    DrawTitleData(e, bounds);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function gives the direction
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        private void GetDirection(OwnerDrawCellEventArgs e)
        {
            if (e.Text == LinkViewData.LinkViewData.MeasureDirection.AB.ToString())
            {
                e.Text = "A->B";
            }
            else if (e.Text == LinkViewData.LinkViewData.MeasureDirection.BA.ToString())
            {
                e.Text = "B->A";
            }
        }

        /// <summary>
        /// This function uses to draw the title data in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        private void DrawTitleData(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            Brush brush;
            Font font;
            GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out brush, out font);

            int yLocation = bounds.Top;
            e.DrawCell(DrawCellFlags.Border);
            e.DrawCell(DrawCellFlags.Background);
            // Each sub-cell drawn here must match the order and height used in DrawElement, so the
            // labels line up with the element values across the row.
            if (Settings.Default.DisplayIcons)
            {
                // this function naming is DrawSingleRectangleData, but it's draw string
                DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }

            //To Handle "Type" data show/hide
            if (Settings.Default.DisplayElementType)
            {
                DrawSingleRectangleData(e, bounds, CommonResources.Type + ":", brush, font, ref yLocation);
            }
            else
            {
                // When the type text is hidden, the sub-cell is taller to make room for the type
                // image.
                DrawSingleRectangleData(e, bounds, CommonResources.Type + ":", brush, font, ref yLocation, subCellHeightForElementTypeImage);
            }
            //To Handle "Position" or "Length" data show/hide
            string posOrLen = GetPosOrLenString();
            if (!string.IsNullOrEmpty(posOrLen))
            {
                DrawSingleRectangleData(e, bounds, posOrLen + ":", brush, font, ref yLocation);
            }
            // One Loss and one Reflectance label is drawn per '@'-separated wavelength.
            int wavelengthCount = GetWavelengthCount(e.Row);
            for (int i = 0; i < wavelengthCount; i++)
            {
                //To Handle "Loss" data show/hide
                FillLossString(e, ref bounds, string.Empty, ref yLocation, brush, font, false);

                //To Handle "Reflection" or "Attenuation" data show/hide
                FillReflectanceOrAttString(e, ref bounds, string.Empty, ref yLocation, brush, font, false);
            }
        }

        /// <summary>
        /// Thsi function uses to show loss text in cell
        /// </summary>
        /// <param name="e">e represents the cell to be drawn</param>
        /// <param name="bounds">bounds are the location coordinates where to draw the cell text</param>
        /// <param name="prefix">prefix of the text</param>
        /// <param name="yLocation">location of the text</param>
        /// <param name="brush">brush</param>
        /// <param name="font">font</param>
        /// <param name="isAssignDataToCell">This variable is used to check whether to assign the data to grid cell or draw it manually</param>
        private void FillReflectanceOrAttString(OwnerDrawCellEventArgs e, ref Rectangle bounds, string prefix, ref int yLocation, Brush brush, Font font, bool isAssignDataToCell)
        {
            //To Handle "Reflection or Attenuation" data show/hide
            string reflOrAtt = string.Empty;
            if (Settings.Default.DisplayRelfectance && Settings.Default.DisplayElements)
            {
                reflOrAtt = CommonResources.Reflectance;
            }

            if (!string.IsNullOrEmpty(reflOrAtt))
            {
                if (isAssignDataToCell)
                {
                    DrawStringWithoutRectangle(e, bounds, prefix + reflOrAtt + ":", ref yLocation, brush);
                }
                else
                {
                    DrawString(e, bounds, prefix + reflOrAtt + ":", ref yLocation, brush, font);
                }
            }
        }

        /// <summary>
        /// Thsi function uses to show loss text in cell
        /// </summary>
        /// <param name="e">e represents the cell to be drawn</param>
        /// <param name="bounds">bounds are the location coordinates where to draw the cell text</param>
        /// <param name="prefix">prefix of the text</param>
        /// <param name="yLocation">location of the text</param>
        /// <param name="brush">brush</param>
        /// <param name="font">font</param>
        /// <param name="isAssignDataToCell">This variable is used to check whether to assign the data to grid cell or draw it manually</param>
        private void FillLossString(OwnerDrawCellEventArgs e, ref Rectangle bounds, string prefix, ref int yLocation, Brush brush, Font font,bool isAssignDataToCell)
        {
            if (Settings.Default.DisplayElementLoss && Settings.Default.DisplayElements)
            {
                if (isAssignDataToCell)
                {
                    DrawStringWithoutRectangle(e, bounds, prefix + CommonResources.Loss + ":", ref yLocation, brush);
                }
                else
                {
                    DrawString(e, bounds, prefix + CommonResources.Loss + ":", ref yLocation, brush, font);
                }
            }
        }

        /// <summary>
        /// This function uses to draw the string without square
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        private void DrawStringWithoutRectangle(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            SizeF size = e.Graphics.MeasureString(text, Font);
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)size.Width + 3), yLocation));
            yLocation += subCellHeight;
        }

        /// <summary>
        /// This function uses to get the wavelength count to draw
        /// </summary>
        /// <param name="row">Row index of the wavelength to be drawn</param>
        /// <returns>returns the wavelength</returns>
        private int GetWavelengthCount(int row)
        {
            // An empty or missing value still counts as one wavelength, since Split returns one
            // element.
            return Convert.ToString(this[row, "Wavelength"]).Split("@".ToCharArray()).Length;
        }

        /// <summary>
        /// This function uses to get the value of position or length
        /// </summary>
        /// <returns>returns the value of position or length</returns>
        private static string GetPosOrLenString()
        {
            string posOrlen = string.Empty;
            if (Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
            {
                posOrlen = CommonResources.Position;
            }
            else if (Settings.Default.DisplayLength)
            {
                posOrlen = CommonResources.Length;
            }
            return posOrlen;
        }

        /// <summary>
        /// This function is uses to draw a rectangle data in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        /// <param name="font">font of the string</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawSingleRectangleData(OwnerDrawCellEventArgs e, Rectangle bounds, string text, Brush brush, Font font, ref int yLocation)
        {
            if (!string.IsNullOrEmpty(text))
            {
                DrawString(e, bounds, text, ref yLocation, brush, font);
            }
            else
            {
                DrawBlankData(e, bounds, ref yLocation, brush);
            }
        }

        /// <summary>
        /// This function is used to draw a string
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        /// <param name="font">font of the string</param>
        private void DrawString(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush, Font font)
        {
            SizeF size = e.Graphics.MeasureString(text, font);
            e.Graphics.DrawRectangle(borderPen, bounds.Left, yLocation, bounds.Width - 1, subCellHeight);
            e.Graphics.DrawString(text, font, brush, new Point(bounds.Right - ((int)size.Width + 3), yLocation));
            yLocation += subCellHeight;
        }

        /// <summary>
        /// This function uses to draw the wavelength text 
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        private void DrawWavelengthData(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            int yLocation = bounds.Top;
            e.DrawCell(DrawCellFlags.Border);
            e.DrawCell(DrawCellFlags.Background);
            // The cell text is split on '\\', and part 3 holds the '@'-separated wavelengths;
            // fewer than four parts throws, and the exception is swallowed by OnOwnerDrawCell.
            string[] val = e.Text.Split("\\".ToCharArray());
            Brush brush;
            Font font;
            GetBrushAndFontForFixedColumnCells(e.Row, e.Col, out brush, out font);
            if (Settings.Default.DisplayIcons)
            {
                DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }
            if (Settings.Default.DisplayElementType)
            {
                DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }
            else
            {
                DrawSingleRectangleData(e, bounds, string.Empty, brush, font, ref yLocation, subCellHeightForElementTypeImage);
            }
            if ((Settings.Default.DisplayPosition && Settings.Default.DisplayElements) || Settings.Default.DisplayLength)
            {
                DrawSingleRectangleData(e, bounds, string.Empty, ref yLocation);
            }

            foreach (string text in val[3].Split("@".ToCharArray()))
            {
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                SizeF size = e.Graphics.MeasureString(text, Font);
                int lossLength = 0;
                int rectHeight = 0;
                if (Settings.Default.DisplayElementLoss && Settings.Default.DisplayElements)
                {
                    // lossLength is only a flag for whether anything is shown; the step actually
                    // taken is rectHeight, one subCellHeight for each shown value.
                    lossLength = (int)size.Height + 1;
                    rectHeight = subCellHeight;
                }

                if (Settings.Default.DisplayRelfectance && Settings.Default.DisplayElements)
                {
                    // 1px for rectangle thickness
                    lossLength = lossLength + (int)size.Height + 1;
                    rectHeight = rectHeight + subCellHeight;
                }

                int rectLocation = yLocation;

                if (lossLength != 0)
                {
                    e.Graphics.DrawRectangle(borderPen, bounds.Left, yLocation, bounds.Width - 1, rectHeight);
                    e.Graphics.DrawString(text, font, brush, new Point(bounds.Right - ((int)size.Width + 1), rectLocation));
                }
                yLocation += rectHeight;
            }
        }

        /// <summary>
        /// This function uses to get brush(either black or white color brush) and font(This gives the font style) for fixed cells
        /// </summary>
        /// <param name="rowNumber">rowNumber is the row that is to be drawn</param>
        /// <param name="columnNumber">columnNumber is the column that is to be drawn</param>
        /// <param name="brush">brushes are out parameters, get filled in this function</param>
        /// <param name="font">font style choosed based on cell state</param>
        private void GetBrushAndFontForFixedColumnCells(int rowNumber, int columnNumber, out Brush brush, out Font font)
        {
            // Outside row 2, an unselected cell is drawn with the black brush.
            brush = blackBrush;
            font = Font;
            if (IsCellSelected(rowNumber, columnNumber))
            {
                brush = selectedCellDefaultBrush;
                if (rowNumber == grdFixedRow)
                {
                    // Row 2 uses the shared regular font.
                    font = firstRowFixedCellFont;
                }
            }
            else
            {
                if (rowNumber == grdFixedRow)
                {
                    brush = blackBrush;
                    font = firstRowFixedCellFont;
                }
            }
        }

        /// <summary>
        /// This function uses to draw a rectnagle
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        /// <param name="font">font of the string</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="rowHeight">rowHeight is the height of cells</param>
        private void DrawSingleRectangleData(OwnerDrawCellEventArgs e, Rectangle bounds, string text, Brush brush, Font font, ref int yLocation, int rowHeight)
        {
            if (!string.IsNullOrEmpty(text))
            {
                DrawString(e, bounds, text, ref yLocation, brush, font, rowHeight);
            }
            else
            {
                DrawBlankData(e, bounds, ref yLocation, brush, rowHeight);
            }
        }

        /// <summary>
        /// Draws the Row
        /// </summary>
        /// <param name="e">eventargs</param>
        /// <param name="bounds">rectangle to be drawn</param>
        /// <param name="text">text  to draw</param>
        /// <param name="brush">brush</param>
        /// <param name="font">font</param>
        /// <param name="yLocation">yLocation</param>
        /// <param name="rowHeight">rowHeight</param>
        private void DrawString(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush, Font font, int rowHeight)
        {
            SizeF size = e.Graphics.MeasureString(text, font);
            e.Graphics.DrawRectangle(borderPen, bounds.Left, yLocation, bounds.Width - 1, rowHeight);
            e.Graphics.DrawString(text, font, brush, new Point(bounds.Right - ((int)size.Width + 3), yLocation));
            yLocation += rowHeight;
        }

        /// <summary>
        /// This function uses to draw a blank data, when the cells does not have data
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        /// <param name="rowHeight">rowHeight is the height of cells</param>
        private void DrawBlankData(OwnerDrawCellEventArgs e, Rectangle bounds, ref int yLocation, Brush brush, int rowHeight)
        {
            // Draws a single space so the sub-cell reserves its height while staying visibly
            // blank.
            e.Graphics.DrawString(" ", Font, brush, new Point(bounds.Right, yLocation));
            yLocation += rowHeight;
        }

        /// <summary>
        /// This function uses to draw the string
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawSingleRectangleData(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation)
        {
            Brush brush = IsCellSelected(e.Row, e.Col) ? selectedCellDefaultBrush : blackBrush;
            if (!string.IsNullOrEmpty(text))
            {
                DrawString(e, bounds, text, ref yLocation, brush);
            }
            else
            {
                DrawBlankData(e, bounds, ref yLocation, brush);
            }
        }

        /// <summary>
        /// This function is used to draw a blank data
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        private void DrawBlankData(OwnerDrawCellEventArgs e, Rectangle bounds, ref int yLocation, Brush brush)
        {
            e.Graphics.DrawString(" ", Font, brush, new Point(bounds.Right, yLocation));
            yLocation += subCellHeight;
        }

        /// <summary>
        /// This function uses to draw the event/element data in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        private void DrawEventData(OwnerDrawCellEventArgs e, Rectangle bounds)
        {
            var elementDetails = this[e.Row, e.Col] as OfmElementDetails;
            var location = new Point(bounds.Left, bounds.Top);
            int xLocation = location.X;
            int yLocation = location.Y;
            if (elementDetails != null)
            {
                e.DrawCell(DrawCellFlags.Border);
                e.DrawCell(DrawCellFlags.Background);

                // Element drawing starts at the cell's top-left corner; every helper advances
                // yLocation by the height of its sub-cell.
                DrawElement(e, bounds, elementDetails, xLocation, ref yLocation, true);
            }
        }

        /// <summary>
        /// This function uses to draw the position of the element data in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="displayVisualClue">Indicates whether to display the text as normal or need to add the chnage mark.</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawPosition(OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation)
        {
            DrawDataWithVisualClue(e, bounds, text, displayVisualClue, ref yLocation);
        }

        /// <summary>
        /// This function is used to display the string adding change mark
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        private void DrawStringWithVisualClue(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            SizeF size = e.Graphics.MeasureString(text, Font);
            // The text is shifted left by the width of the change mark, so the red mark sits at
            // the right edge after it.
            SizeF size1 = e.Graphics.MeasureString(" " + ServiceRepository.ApplicationSetting.VisualClue, Font);
            e.Graphics.DrawRectangle(borderPen, bounds.Left, yLocation, bounds.Width - 1, subCellHeight);
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)size.Width + (int)size1.Width + 3), yLocation));
            e.Graphics.DrawString(ServiceRepository.ApplicationSetting.VisualClue, Font, Brushes.Red, new PointF(bounds.Right - ((int)size1.Width + 3), yLocation));
            yLocation += subCellHeight;
        }

        /// <summary>
        /// This function uses to draw the element in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="details">Has the element details</param>
        /// <param name="xLocation">X axis position in cell to be drawn</param>
        /// <param name="yLocation">Y axis position in cell to be drawn</param>
        /// <param name="displayDetails">Indicates whether to display the detail or not.</param>
        private void DrawElement(OwnerDrawCellEventArgs e, Rectangle bounds, OfmElementDetails details, int xLocation, ref int yLocation, bool displayDetails)
        {
            //To Check Atleat One Element Is Available
            if (details.LossReflectance.Values.Any())
            {
                if (displayDetails)
                {
                    DrawImageData(e, bounds, details, ref yLocation);
                }
                else
                {
                    yLocation += subCellHeight;
                }

                //To Handle "Type" data show/hide
                DrawElementType(e, bounds, displayDetails ? details.ElementType : string.Empty, details.Element.Changed, ref yLocation);

                //To Handle "Position" data show/hide
                if (Settings.Default.DisplayPosition)
                {
                    DrawPosition(e, bounds, displayDetails ? details.Position : string.Empty, details.IsElementAdded, ref yLocation);
                }
            }

            foreach (LossReflectanceDetails item in details.LossReflectance.Values)
            {
                //Loss Selection Whether Pass Or Fail Or Warning
                Brush lossBackBrush;
                Brush lossForBrush;
                // A failing value gets a red background; when selected, the red is lighter, and
                // the text is drawn in white.
                switch (item.LossPassFailStatus)
                {
                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail:
                        lossBackBrush = IsCellSelected(e.Row, e.Col)
                                            ? failBackgroundForSelectedCellBrush
                                            : failBackgroundBrush;
                        lossForBrush = selectedCellDefaultBrush;
                        break;
                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass:
                        lossBackBrush = IsCellSelected(e.Row, e.Col) ? Brushes.RoyalBlue : null;
                        lossForBrush = IsCellSelected(e.Row, e.Col)
                                           ? passForegroundForSelectedCellBrush
                                           : passForegroundBrush;
                        break;
                    default:
                        lossBackBrush = IsCellSelected(e.Row, e.Col) ? Brushes.RoyalBlue : null;
                        lossForBrush = IsCellSelected(e.Row, e.Col) ? selectedCellDefaultBrush : blackBrush;
                        break;
                }

                //Reflactance(ATT) Selection Whether Pass Or Fail Or Warning
                Brush reflBackBrush;
                Brush reflForBrush;
                switch (item.ReflectancePassFailStatus)
                {
                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail:
                        reflBackBrush = IsCellSelected(e.Row, e.Col)
                                            ? failBackgroundForSelectedCellBrush
                                            : failBackgroundBrush;
                        reflForBrush = selectedCellDefaultBrush;
                        break;
                    case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass:
                        reflBackBrush = IsCellSelected(e.Row, e.Col) ? Brushes.RoyalBlue : null;
                        reflForBrush = IsCellSelected(e.Row, e.Col)
                                           ? passForegroundForSelectedCellBrush
                                           : passForegroundBrush;
                        break;
                    default:
                        reflBackBrush = IsCellSelected(e.Row, e.Col) ? Brushes.RoyalBlue : null;
                        reflForBrush = IsCellSelected(e.Row, e.Col) ? selectedCellDefaultBrush : blackBrush;
                        break;
                }

                //To Handle "Loss" data show/hide
                if (Settings.Default.DisplayElementLoss)
                {
                    // A null background brush means the cell background shows through.
                    if (displayDetails && lossBackBrush != null)
                    {
                        e.Graphics.FillRectangle(lossBackBrush, xLocation, yLocation, bounds.Width - 1, subCellHeight);
                    }
                    DrawString(e, bounds, displayDetails ? item.Loss : string.Empty, ref yLocation, lossForBrush);
                }

                // To Handle "Refl/Att" data show/hide
                if (Settings.Default.DisplayRelfectance)
                {
                    if (displayDetails && reflBackBrush != null)
                    {
                        e.Graphics.FillRectangle(reflBackBrush, xLocation, yLocation, bounds.Width - 1, subCellHeight);
                    }
                    DrawString(e, bounds, displayDetails ? item.Reflectance : string.Empty, ref yLocation, reflForBrush);
                }
            }
        }

        /// <summary>
        /// This function uses to draw the image data in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="details">Has the element details</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawImageData(OwnerDrawCellEventArgs e, Rectangle bounds, OfmElementDetails details, ref int yLocation)
        {
            int location = bounds.Right;
            // Icons are laid out from right to left, 21 px apart: diagnosed, then B end, then A
            // start, then pass or fail.
            if (details.IsDiagnosed)
            {
                location = location - imageWidth - 5;
                e.Graphics.DrawImage(diagnosedImage, new Point(location, yLocation));
            }
            if (details.IsLinkEndElement)
            {
                location = location - imageWidth - 5;
                e.Graphics.DrawImage(positionBImage, new Point(location, yLocation));
            }
            if (details.IsLinkStartElement)
            {
                location = location - imageWidth - 5;
                e.Graphics.DrawImage(positionAImage, new Point(location, yLocation));
            }

            if (!string.IsNullOrEmpty(details.ElementStatus))
            {
                string elementStatus = details.ElementStatus;
                if (elementStatus == LinkViewData.LinkViewData.Status.Pass.ToString())
                {
                    location = location - imageWidth - 5;
                    e.Graphics.DrawImage(passImage, new Point(location, yLocation));
                }
                else if (elementStatus == LinkViewData.LinkViewData.Status.Fail.ToString())
                {
                    location = location - imageWidth - 5;
                    e.Graphics.DrawImage(failImage, new Point(location, yLocation));
                }
            }

            yLocation += subCellHeight;
        }

        /// <summary>
        /// This function uses to draw the element type in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="displayVisualClue">Indicates whether to display the text as normal or need to add the chnage mark.</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawElementType(OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation)
        {
            DrawDataWithVisualClue(e, bounds, text, displayVisualClue, ref yLocation);
        }

        /// <summary>
        /// This function uses to draw the data in the cell with visual clue
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="displayVisualClue">displayVisualClue shows whether to display visual clue</param>
        /// <param name="yLocation">location of text to be drawn</param>
        private void DrawDataWithVisualClue(OwnerDrawCellEventArgs e, Rectangle bounds, string text, bool displayVisualClue, ref int yLocation)
        {
            Brush brush = IsCellSelected(e.Row, e.Col) ? selectedCellDefaultBrush : blackBrush;
            // The change mark is added only when there is text to mark.
            if (!string.IsNullOrEmpty(text) & displayVisualClue)
            {
                DrawStringWithVisualClue(e, bounds, text, ref yLocation, brush);
            }
            else
            {
                DrawString(e, bounds, text, ref yLocation, brush);
            }
        }

        /// <summary>
        /// This function uses to draw the string in the cell
        /// </summary>
        /// <param name="e">e represents the details of the cell to be drawn</param>
        /// <param name="bounds">bounds are the coordinates where to draw the text</param>
        /// <param name="text">text represents the data that is to be drawn</param>
        /// <param name="yLocation">location of text to be drawn</param>
        /// <param name="brush">brush to either black or white depending upon whether it is selected or not</param>
        private void DrawString(OwnerDrawCellEventArgs e, Rectangle bounds, string text, ref int yLocation, Brush brush)
        {
            SizeF size = e.Graphics.MeasureString(text, Font);
            e.Graphics.DrawRectangle(borderPen, bounds.Left, yLocation, bounds.Width - 1, subCellHeight);
            e.Graphics.DrawString(text, Font, brush, new Point(bounds.Right - ((int)size.Width + 3), yLocation));
            yLocation += subCellHeight;
        }
        #endregion

        #region New GRID

       

        /// <summary>
        /// Update the elements table grid
        /// </summary>
        /// <param name="measurements">list of measurements</param>
        public void UpdateGrid(List<IMeasurement> measurements)
        {
            if (measurements != null)
            {
                // Only the first measurement's "OfmElementsTable" is bound; any further
                // measurements in the list are ignored here, and an empty list throws because
                // index 0 is read before any count check.
                DataTable table = measurements[0].MeasurementResultData["OfmElementsTable"];
                // A fresh BindingContext is assigned before rebinding so the grid does not keep
                // the currency manager of the previous table.
                BindingContext = new BindingContext();//tried with new Binding Context because of data changed not being reflected in OE issue
                this.AutoGenerateColumns = true;
                DataSource = table;

                // Refresh the header & data
                SetHeaders();
                // Formatting, heights and styles depend on the column names and captions created
                // by the binding, so they must run after DataSource and SetHeaders.
                SetColumnAlignmentAndFormatting(measurements[0].Status);
                SetRowsHeight();
                ApplyCellStyle();

                ContextMenuStrip = OfmElementGridMenuItems.ContextMenuStrip;

                // Selection is made before the visibility passes, so the first element can be
                // selected even if its column is hidden afterwards.
                SelectFirstElementByDefault();
                FixedColumnsVisibility();
                HeaderOptionsColumnsVisibility();
            }
            // Runs even when measurements is null, so the Status image map is reapplied to
            // whatever columns are already present.
            CreateDataMap();
        }

        /// <summary>
        /// Handles the visibility of header option columns like Elements and Group on update.
        /// </summary>
        private void HeaderOptionsColumnsVisibility()
        {
            // Element visibility is applied before group visibility because HideGroupColumns
            // depends on the DisplayElements value that this first call may change.
            HideElementAndGroupColumns(Settings.Default.DisplayElements);
            HideGroupColumns(Settings.Default.DisplayGroup);
        }

        /// <summary>
        /// Handles the visibility of fixed columns (Identifiers, Wavelength, Direction, Resutls, and Status) on update.
        /// </summary>
        private void FixedColumnsVisibility()
        {
            Cols[CommonResources.Identifiers].Visible = Settings.Default.ShowIdentifiersColumn; 
            Cols[CommonResources.Direction_ShortName].Visible = Settings.Default.ShowDirectionColumn;
            Cols[CommonResources.Status].Visible = Settings.Default.ShowStatusColumn;
            Cols["Wavelength"].Visible = Settings.Default.ShowWavelengthColumn;
            Cols["Title"].Visible = Settings.Default.ShowResultsColumn;
        }

        /// <summary>
        /// Select first element it means selection the second row and first fixed column in grid.
        /// </summary>
        private void SelectFirstElementByDefault()
        {
            List<BaseLinkElement> list = new List<BaseLinkElement>();
            // Rows[2] is the first data row because grdFixedRow is 2; this assumes the table has
            // at least one row.
            if (Rows[2].DataSource != null)
            {
                var dataRow = ((DataRowView)Rows[2].DataSource).Row;
                OfmElementDetails ofmElementDetails;
                // Column 5 is the first column after the fixed columns; if it is not an element
                // column, column 6 is used without checking its name.
                if (Cols[5].Name.StartsWith(CommonResources.Element))
                {
                    Select(2, 5);
                    ofmElementDetails = dataRow[5] as OfmElementDetails;
                }
                else
                {
                    ofmElementDetails = dataRow[6] as OfmElementDetails;
                    Select(2, 6);
                }

                if (ofmElementDetails != null)
                {
                    list.Add(ofmElementDetails.Element);
                }

                // The model's SelectionDetails must already exist; an empty list is stored when
                // the chosen cell holds no OfmElementDetails.
                elementSectionManagementModel.SelectionDetails.SelectedElementList = list;
            }
        }

        /// <summary>
        /// Sets the height of the rows based on number of wavelengths.
        /// </summary>
        private void SetRowsHeight()
        {
            int cellHeight = 0;
            // Base height of 34 covers the icon and type sub-cells; position adds one
            // subCellHeight.
            int rowHeight = 34; // Extra height of the cell based on the adding new row
            if (Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
            {
                rowHeight += subCellHeight;
            }

            // 1px for rectangle thickness
            if (Settings.Default.DisplayElementLoss && Settings.Default.DisplayElements)
            {
                cellHeight = subCellHeight;
            }


            if (Settings.Default.DisplayRelfectance && Settings.Default.DisplayElements)
            {
                // 1px for rectangle thickness
                cellHeight = cellHeight + subCellHeight;
            }

            // Only the first header row is resized; the second fixed row keeps its own height.
            Rows[0].Height = 20;


            for (int row = grdFixedRow; row < Rows.Count; row++)
            {
                // rowHeight starts at 34 and only grows, so this test is always true.
                if (rowHeight != 0)
                {
                    // The Wavelength text holds one entry per wavelength, separated by '@'. Split
                    // never returns an empty array, so the else branch below is not reached from
                    // this path.
                    string[] numberOfWavelengths = this.Rows[row]["Wavelength"].ToString().Split("@".ToCharArray());
                    //Checking if lamda column is null
                    if (numberOfWavelengths.Length != 0)
                    {
                        // Calculating rowheight for each lambda value in the column 
                        Rows[row].Height = rowHeight + (cellHeight * numberOfWavelengths.Length);
                    }
                    else
                    {
                        Rows[row].Height = rowHeight + cellHeight;
                    }
                }
                else
                {
                    Rows[row].Height = rowHeight + cellHeight;
                }

                Rows[row].StyleDisplay.WordWrap = true;
            }
        }

        /// <summary>
        /// On context menu click.
        /// </summary>
        public void UpdatesOnContextMenuChanges()
        {
            SetHeaders();
            SetRowsHeight();
            SetColumnAlignmentAndFormatting(ServiceRepository.MeasurementWindowServices.SelectedMeasurements[0].Status);
        }

        /// <summary>
        /// Setting headers.No of rows to show in fixed custom rows.
        /// </summary>
        private void SetHeaders()
        {
            Rows.Fixed = grdFixedRow;
            Rows[2].TextAlign = TextAlignEnum.CenterCenter;

            Styles.Fixed.BackColor = this.headerColor;
            AllowDragging = AllowDraggingEnum.Columns;
            
            DataTable dataTable = DataSource as DataTable;
            // Set the customer row headers
            for (int col = 0; col < Cols.Count; col++)
            {                     
                string colName = Cols[col].Name;

                if (colName.StartsWith(CommonResources.Element, StringComparison.Ordinal) ||
                    colName.StartsWith(CommonResources.Group, StringComparison.Ordinal))
                {
                    Cols[col].AllowDragging = false;
                    
                    if (dataTable != null)
                    {
                        // Get Header Name From Data Table
                        string caption = dataTable.Columns[colName].Caption;
                        // Captions are '@'-separated. Index 0 is the header text, index 1 is a
                        // distance, and index 3 is "True" when the column belongs to a group.
                        // Element captions need at least four parts or the indexing below throws.
                        string[] captionArray = caption.Split("@".ToCharArray());

                        if (colName.StartsWith(CommonResources.Group, StringComparison.Ordinal))
                        {
                            // For Merge Columns
                            Cols[col].AllowMerging = true;
                            
                            //Merge the rows when writing the header                                                    
                            //
                            // Getting the cell range of the current column
                            CellRange cellRange = GetCellRange(0, col, grdFixedRow == 2 ? 1 : 0, col);
                            //Assigning name to the current cell
                            cellRange.Data = captionArray[0];
                            // Set The Cell Range Style                            
                            CellStyle cellStyle = this.Styles.Add("GroupStyle"); 
                            cellRange.Style = cellStyle;
                            cellStyle.BackColor = groupColor;
                        }
                        else
                        {
                            // Assigning header name to Group cell
                            CellRange cellRange = GetCellRange(0, col, 0, col);
                            cellRange.Data = captionArray[0];
                            
                            // Assigning header name to First Row
                            if (grdFixedRow == 2)
                            {
                                CellRange cellRange1 = GetCellRange(1, col, 1, col);
                                double distance;
                                // If the distance part fails to parse, TryParse leaves 0, and the
                                // header shows a formatted zero distance.
                                double.TryParse(caption.Split("@".ToCharArray())[1],
                                       out distance);
                                cellRange1.Data = OtdrFormatter.CurrentFormatter.FormatDistance(distance, true);
                            }
                            else
                            {
                                CellRange cellRange1 = GetCellRange(1, col, 1, col);
                                cellRange1.Data = captionArray[2];
                            }
                            if (captionArray[0].Trim() == CommonResources.Element)
                            {
                                Cols[col].AllowMerging = false;
                            }
                            if (captionArray[3].Equals(bool.TrueString))
                            {
                                // Set The Cell Range Style
                                CellStyle cellStyle = this.Styles.Add("GroupStyle"); 
                                cellRange.Style = cellStyle;
                                cellStyle.BackColor = groupColor;
                            }
                            //To set the visibility of Element columns based on display elements settings
                            Cols[col].Visible = Settings.Default.DisplayElements;
                        }
                    }
                }
                else
                {
                    Cols[col].AllowMerging = true;
                    Cols[col].AllowDragging = true;
                    // For Merge Columns
                    CellRange cellRange = GetCellRange(0, col, grdFixedRow == 2 ? 1 : 0, col);
                    if (dataTable != null)
                    {
                        string headerText = dataTable.Columns[Cols[col].Name].Caption;
                        cellRange.Data = headerText;
                        //
                        // For Title Column
                        if (dataTable.Columns[Cols[col].Name].ToString() == "Title")
                        {
                            cellRange.StyleNew.Font = new Font(cellRange.StyleDisplay.Font, FontStyle.Regular);
                            cellRange.Data = TitleColumnHeaderText();
                        }
                        // For Column 1(Identifiers) & Column 2(Wavelength) Align Left
                        else if (dataTable.Columns[Cols[col].Name].ToString() == "Identifiers")
                        {
                            Cols[col].TextAlign = TextAlignEnum.LeftCenter;
                        }
                        else if (dataTable.Columns[Cols[col].Name].ToString() == "λ \n (nm)")
                        {
                            Cols[col].TextAlign = TextAlignEnum.RightCenter;
                        }
                        else if (dataTable.Columns[Cols[col].Name].ToString() == CommonResources.Status)
                        {
                            Cols[col].TextAlign = TextAlignEnum.CenterCenter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Title name to display ,aggregation of existing visible columns
        /// </summary>
        private static string TitleColumnHeaderText()
        {
            StringBuilder titleHeaderText = new StringBuilder();
            if (Settings.Default.DisplayElements)
            {
                // Both conditions here are already implied by the outer DisplayElements test and
                // the repeated DisplayPosition; in effect only DisplayPosition matters.
                if (Settings.Default.DisplayPosition && Settings.Default.DisplayPosition && Settings.Default.DisplayElements)
                {
                    titleHeaderText.Append(CommonResources.Position);
                    titleHeaderText.Append(" (" + ServiceRepository.ApplicationSetting.DistanceUnit.ToString() + ")" + "\n");
                }
                if (Settings.Default.DisplayElementLoss || Settings.Default.DisplayRelfectance)
                {
                    if (Settings.Default.DisplayElementLoss && Settings.Default.DisplayRelfectance)
                    {
                        if (Settings.Default.DisplayElements && Settings.Default.DisplayElementLoss)
                        {
                            titleHeaderText.Append(CommonResources.Loss + ", " + CommonResources.Reflectance_ShortName);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                        else if (Settings.Default.DisplayElements && Settings.Default.DisplayRelfectance)
                        {
                            titleHeaderText.Append(CommonResources.Reflectance_ShortName);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                    }
                    else
                    {
                        if (Settings.Default.DisplayElements && Settings.Default.DisplayElementLoss)
                        {
                            titleHeaderText.Append(CommonResources.Loss);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                        else if (Settings.Default.DisplayElements && Settings.Default.DisplayRelfectance)
                        {
                            titleHeaderText.Append(CommonResources.Reflectance_ShortName);
                            titleHeaderText.Append(" (dB)" + "\n");
                        }
                    }
                }
                // If no row label was added, the generic Header text is used so the header cell is
                // never blank.
                if (string.IsNullOrEmpty(titleHeaderText.ToString()))
                {
                    titleHeaderText.Append(CommonResources.Header);
                }
            }
            else
            {
                titleHeaderText.Append(CommonResources.Header);
            }
            return titleHeaderText.ToString();
        }

        /// <summary>
        /// Set formatting and center to cell columns
        /// </summary>
        /// <param name="verdict">verdict of measurement</param>
        private void SetColumnAlignmentAndFormatting(Ralsanex.FastReporter.ContractLayer.Enums.Verdict verdict)
        {
            if (Cols != null && this.Cols.Count > 0)
            {
                foreach (Column column in Cols)
                {
                    // Method for setting column format according to wavelength
                    GetFormattedColumn(column);
                    // Method for set the column alignment
                    GetColumnAlignment(column);
                    //Method for set the default columns width
                    SetColumnWidth(column, verdict);
                }
            }
        }

        /// <summary>
        /// Set the column width
        /// </summary>
        private void SetColumnWidth(Column column, Ralsanex.FastReporter.ContractLayer.Enums.Verdict verdict)
        {
            if (column != null)
            {
                int width = 115;
                if (column.Name.StartsWith(CommonResources.Element, StringComparison.Ordinal) ||
                    column.Name.StartsWith(CommonResources.Group, StringComparison.Ordinal))
                {
                    column.Width = width;
                }
                else if (column.Name.StartsWith(CommonResources.Status, StringComparison.Ordinal))
                {
                    // With a Warning verdict the Status column is widened from 35 to 90 pixels.
                    width = verdict.Equals(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Warning) ? 90 : 35;
                    column.Width = width;
                }
                else if (column.Name.StartsWith("Wavelength", StringComparison.Ordinal))
                {
                    width = 50;
                    column.Width = width;
                }
                else if (column.Name.StartsWith("Identifiers", StringComparison.Ordinal))
                {
                    width = 90;
                    column.Width = width;
                }
                else if (column.Name.StartsWith("Title", StringComparison.Ordinal))
                {
                    width = 120;
                    column.Width = width;
                }
            }
        }

        /// <summary>
        /// Set column alignment and Cell format
        /// </summary>
        /// <param name="column">Selected Column</param>
        private static void GetColumnAlignment(Column column)
        {
            if (column.Name == "Identifiers" || column.Name == "Type")
            {
                column.TextAlign = TextAlignEnum.LeftCenter;
            }
            else
            {
                column.TextAlign = TextAlignEnum.RightCenter;
            }
        }

        /// <summary>
        /// Set column format
        /// </summary>
        /// <param name="column">Selected Column</param>
        private static void GetFormattedColumn(Column column)
        {
            const string originFormat = "0.";
            // Column names of the form "Loss-..." and "Reflectance-..." get fixed decimals:
            // "0.000" for loss and "0.0" for reflectance.
            string[] splitColumn = column.Name.Split('-');
            if (splitColumn.Length != 0)
            {
                if (splitColumn[0] == "Loss")
                {
                    // Example: "0." padded to length 5 gives "0.000".
                    column.Format = originFormat.PadRight(originFormat.Length + 3, '0');
                }
                if (splitColumn[0] == "Reflectance")
                {
                    column.Format = originFormat.PadRight(originFormat.Length + 1, '0');
                }
            }
        }

        /// <summary>
        /// this method created for creating data map.
        /// </summary>
        private void CreateDataMap()
        {
            // Status cell text is mapped to an image; a value missing from this map shows no
            // image, because the display is ImageOnly.
            ListDictionary map = new ListDictionary()
            {
                { CommonResources.StatusFail, ControlsResources.Fail1 },
                { CommonResources.StatusPass, ControlsResources.Success },
                { CommonResources.Warning, ControlsResources.Warning1 },
                {"0", ControlsResources.Zero},
                {"0.5", ControlsResources.half},
                {"1", ControlsResources.One},
                {"1.5", ControlsResources.OneHalf},
                {"2", ControlsResources.Two},
                {"2.5", ControlsResources.TwoAndHalf},
                {"3", ControlsResources.Three},
                {"3.5", ControlsResources.ThreeAndHalf},
                {"4", ControlsResources.Four},
                {"4.5", ControlsResources.FourAndHalf},
                {"5", ControlsResources.Five}
            };
            string name = CommonResources.Status;
            if (this.Cols.Contains(name))
            {
                this.Cols[name].DataType = typeof(Image);
                this.Cols[name].Style.ImageMap = map;
                this.Cols[name].Style.Display = DisplayEnum.ImageOnly;
            }
        }

        /// <summary>
        /// this method used for setting cell style to element and group for overview grid
        /// </summary>
        private void ApplyCellStyle()
        {
            // ApplyCellStyle expects a caption for every element or group column; if the table is
            // missing, the empty caption throws on index 3.
            DataTable dataTable = DataSource as DataTable;

            for (int row = 0; row < Rows.Count; row++)
            {
                if (row >= grdFixedRow)
                {
                    for (int col = 0; col < Cols.Count; col++)
                    {
                        string colName = Cols[col].Name;
                        string caption = string.Empty;
                        if (colName.StartsWith(CommonResources.Element, StringComparison.Ordinal) || colName.StartsWith(CommonResources.Group))
                        {
                            CellRange cellRange = GetCellRange(row, col);

                            if (dataTable != null)
                            {
                                caption = dataTable.Columns[colName].Caption;
                            }

                            // Caption part 3 equal to "True" marks group columns; only their cells
                            // that hold OfmElementDetails get the group style, and other cells
                            // keep the current style.
                            if (caption.Split("@".ToCharArray())[3].Equals(bool.TrueString))
                            {
                                if (this[row, col] is OfmElementDetails)
                                {
                                    cellRange.Style = cellStyleGroupElement;
                                }
                            }
                            else
                            {
                                cellRange.Style = cellStyleElement;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Hides the group columns
        /// </summary>
        public void HideGroupColumns(bool isChecked)
        {
            foreach (Column column in Cols)
            {
                if (column.Name.Contains(CommonResources.Group))
                {
                    // Group columns are only shown or hidden while elements are displayed, but the
                    // DisplayGroup setting is saved either way.
                    if ((Settings.Default.DisplayElements))
                    { 
                        // To hide/ show the columns based on settings
                        column.Visible = isChecked;
                    }
                }
            }
            Settings.Default.DisplayGroup = isChecked;
        }

        /// <summary>
        /// Hides the element and group columns
        /// </summary>
        public void HideElementAndGroupColumns(bool isChecked)
        {
            foreach (Column column in Cols)
            {
                if (column.Name.Contains(CommonResources.Element) ||
                    column.Name.Contains(CommonResources.Group))
                {
                    // To hide/show the columns
                    column.Visible = isChecked;
                    // The setting is saved only if at least one element or group column exists.
                    Settings.Default.DisplayElements = isChecked;
                }
            }
        }
        #endregion
    }
}
