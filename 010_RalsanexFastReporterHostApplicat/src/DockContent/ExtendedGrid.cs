/*
 * Lets the user drag a block of selected rows, or a selected cell range, to another position in
 * the grid. A move rewrites cell values and does not reorder Row objects. HandleBeforeMouseDown
 * takes a snapshot of the selection, arms the drag through MouseDownHappened and computes
 * DragRange. HandleMouseDown and HandleMouseUp keep or collapse the selection. HandleMouseMove
 * starts DoDragDrop once the pointer has moved more than 5 pixels. HandleDragOver draws the
 * insertion line, and HandleDragDrop checks the target and hands the rewrite to DropAbove or
 * DropBelow. Ctrl+G raises MoveSelectedClose, and MoveSelectedDataClose gathers the selected rows
 * next to each other.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// Row 0 is treated as the header row throughout: the data loops start at 1, and presses or
    /// drops on row 0 never select a row or become a drop target directly.
    /// </summary>
    public class ExtendedGrid : C1FlexGrid
    {
        /// <summary>
        /// Bounds that both the drag source and the drop target must fall within;
        /// IsValidHitTestInfo, HandleDragDrop and the column checks in HandleBeforeMouseDown all
        /// compare against it.
        /// </summary>
        private CellRange draggingAllowedCellRange;
        /// <summary>
        /// Client point of the last left press; HandleMouseMove starts a drag only once the sum of
        /// the X and Y distances from this point exceeds 5 pixels.
        /// </summary>
        private Point mouseDownPoint;
        // The grid library's cell range is a value and never null; the stand-in's is a class, so the first press
        // starts from the range that arms no drag.
        protected CellRange DragRange = new CellRange();
        /// <summary>
        /// Recomputed from the hovered or dropped-on cell on every DragOver and DragDrop, then
        /// compared against DragRange to reject a drop onto the block itself.
        /// </summary>
        protected CellRange DropRange;
        /// <summary>
        /// Cleared on every left press and set again only when the press lands inside the current
        /// selection and within the allowed columns, or when MouseUp finishes a plain click; while
        /// false, a left-button move counts as drag-selecting.
        /// </summary>
        protected bool AllowRowDragging = true;
        /// <summary>
        /// Row under which the insertion line was last drawn; -1 until the first DragOver over a
        /// row. A change of row triggers Invalidate so the old line is erased.
        /// </summary>
        private int highlightDropRow = -1;
        /// <summary>
        /// Snapshot of the rows selected in ListBox mode. The code treats the first and last
        /// entries as the top and bottom of the selected block.
        /// </summary>
        private List<Row> selectedRows;
        /// <summary>
        /// Set when the left button moves without a drag being allowed, meaning the user is
        /// drag-selecting; MouseUp then keeps the new selection instead of collapsing it to the
        /// clicked row.
        /// </summary>
        private bool mouseMoveWithOutDragging = false;
        /// <summary>
        /// Set by KeyDown only while Ctrl is the key last pressed, and cleared by any KeyUp; the
        /// press and release handlers read it to toggle rows in the snapshot.
        /// </summary>
        protected internal bool CtrlKeyPressed;
        protected bool ShiftKeyPressed;
        /// <summary>
        /// The field initializer bypasses the property setter, so no drag handlers are attached
        /// until the first left press assigns MouseDownHappened.
        /// </summary>
        private bool mouseDownHappened = true;
        /// <summary>
        /// True once a drag has left the control; HandleDragOver and HandleDragDrop ignore the drag
        /// until the next left press resets it to false.
        /// </summary>
        private bool crossedBoundaries = true;
        /// <summary>
        /// Mouse Y at which the end-of-list line was last drawn, so a move to a new Y first erases
        /// the old line.
        /// </summary>
        private int yPosition = -1;
        const string CONTROL = "Control";
        const string SHIFT = "Shift";
        /// <summary>
        /// CellRange-mode copy of the selection, taken when a press lands inside the allowed area;
        /// HandleMouseMove restores it before starting a multi-row drag.
        /// </summary>
        CellRange selectedRange;
        private bool draggingContiunes;
        /// <summary>
        /// Direction of the last ListBox press relative to the snapshot: true when below its last
        /// row, false when above its first row, and unchanged when inside it. A Shift release uses
        /// it to choose which side to trim.
        /// </summary>
        private bool shiftKeyPressedBelow;

        /// <summary>
        /// Occurs when dragging started
        /// </summary>
        public virtual event EventHandler DraggingStarted;

        /// <summary>
        /// Occurs when dragging ended 
        /// </summary>
        public virtual event EventHandler DraggingEnded;

        /// <summary>
        /// Occurs when before mouse down event triggered
        /// </summary>
        public virtual event BeforeMouseDownStartedEventHandler BeforeMouseDownStarted;

        /// <summary>
        /// Occurs when dragging stopped
        /// </summary>
        public virtual event EventHandler DraggingStopped;

        /// <summary>
        /// Occurs when Ctrl+G pressed 
        /// </summary>
        public virtual event EventHandler MoveSelectedClose;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedGrid"/> class.
        /// </summary>
        public ExtendedGrid()
        {
            InitializeComponent();
            // Built-in dragging and dropping start switched off. RegisterEvents turns them on when
            // a left press sets MouseDownHappened.
            InitDragOperationsSettings();
            // BeforeMouseDown fires before the grid acts on the press, so HandleBeforeMouseDown
            // reads the selection as it was before the click. HandleMouseDown then restores that
            // selection when the press was on the dragged block.
            this.BeforeMouseDown += HandleBeforeMouseDown;
            this.MouseDown += HandleMouseDown;
            this.KeyDown += HandleKeyDown;
            this.KeyUp += HandleKeyUp;
            this.MouseUp += HandleMouseUp;
            this.DragLeave += HandleDragLeave;
        }

        /// <summary>
        /// Gets or sets the dragging allowed cell range.
        /// </summary>
        /// <value>
        /// The dragging allowed cell range.
        /// </value>
        public CellRange DraggingAllowedCellRange
        {
            get { return draggingAllowedCellRange; }
            set { draggingAllowedCellRange = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [mouse down happened].
        /// </summary>
        /// <value>
        /// <c>true</c> if [mouse down happened]; otherwise, <c>false</c>.
        /// </value>
        public bool MouseDownHappened
        {
            get
            {
                return mouseDownHappened;
            }
            set
            {
                mouseDownHappened = value;
                // Assigning true enables manual row dragging and attaches the DragEnter, DragDrop,
                // MouseMove and DragOver handlers; assigning false disables dropping and detaches
                // them.
                if (value)
                {
                    RegisterEvents();
                }
                else
                {
                    UnRegisterEvents();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether[support dragging to last row].
        /// </summary>
        /// <value>
        /// <c>true</c> if [support dragging to last row]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportDraggingToLastRow { get; set; }

        /// <summary>
        /// Raised before a drop or MoveSelectedDataClose starts rewriting row values;
        /// OnDraggingEnded follows once all values are written.
        /// </summary>
        protected virtual void OnDraggingStarted()
        {
            if (DraggingStarted != null)
            {
                DraggingStarted(this, EventArgs.Empty);
            }
        }

        protected virtual void OnDraggingEnded()
        {
            if (DraggingEnded != null)
            {
                DraggingEnded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised at the start of HandleBeforeMouseDown for left presses, before any drag state is
        /// computed, so subscribers may still change the selection that gets snapshotted.
        /// </summary>
        protected virtual void OnBeforeMouseDownStarted(BeforeMouseDownEventArgs e)
        {
            if (BeforeMouseDownStarted != null)
            {
                BeforeMouseDownStarted(this, e);
            }
        }

        /// <summary>
        /// Raised when a drop is rejected or the drag leaves the grid, and never after a completed
        /// move.
        /// </summary>
        protected virtual void OnDraggingStopped()
        {
            if (DraggingStopped != null)
            {
                DraggingStopped(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Ctrl+G only raises this event; MoveSelectedDataClose runs only if a subscriber calls it.
        /// </summary>
        protected virtual void OnMoveSelectedClose()
        {
            if (MoveSelectedClose != null)
            {
                MoveSelectedClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds an ordered dictionary of row values, skipping the "Order" column. Rows are added
        /// in grid order, except that at the first selected row every later selected row is pulled
        /// in right after it. Values are then written back from row 1 in dictionary order. Example:
        /// rows 1–5 with 2 and 4 selected add keys 1, 2, 4, 3, 5, so rows 3 and 4 swap contents.
        /// The write-back depends on the dictionary enumerating these add-only entries in insertion
        /// order.
        /// </summary>
        public void MoveSelectedDataClose()
        {
            OnDraggingStarted();
            // Becomes nonzero once a later selected row has been pulled in, so later selected rows
            // are not added a second time when the outer loop reaches them; a second Add of the
            // same key would throw.
            int count = 0;
            Dictionary<int, List<object>> rowsData = new Dictionary<int, List<object>>();

            for (int iRow = 1; iRow < this.Rows.Count; iRow++)
            {
                List<object> rowData = new List<object>();
                for (int iCol = 0; iCol < this.Cols.Count; iCol++)
                {
                    if (this.Cols[iCol].Name != "Order")
                    {
                        rowData.Add(this.Rows[iRow][iCol]);
                    }
                }

                // && binds tighter than ||, so a row counts when it is selected or when its style
                // is named "PartialSelection".
                if (this.Rows[iRow].Selected || this.Rows[iRow].Style != null && this.Rows[iRow].Style.Name == "PartialSelection")
                {
                    if (count == 0)
                    {
                        rowsData.Add(this.Rows[iRow].Index, rowData);
                        for (int iPartialSelectedIndex = iRow + 1; iPartialSelectedIndex < this.Rows.Count; iPartialSelectedIndex++)
                        {
                            if (this.Rows[iPartialSelectedIndex].Selected || this.Rows[iPartialSelectedIndex].Style != null && this.Rows[iPartialSelectedIndex].Style.Name == "PartialSelection")
                            {
                                rowData = new List<object>();

                                for (int iCol = 0; iCol < this.Cols.Count; iCol++)
                                {
                                    if (this.Cols[iCol].Name != "Order")
                                    {
                                        rowData.Add(this.Rows[iPartialSelectedIndex][iCol]);
                                    }
                                }
                                count++;
                                rowsData.Add(this.Rows[iPartialSelectedIndex].Index, rowData);

                            }
                        }
                    }
                }
                else
                {
                    rowsData.Add(this.Rows[iRow].Index, rowData);
                }
            }

            // Rows keep their "Order" values, because that column is skipped both when collecting
            // and when writing.
            int rowIndex = 1;
            foreach (KeyValuePair<int, List<object>> rowValuePair in rowsData)
            {
                Row row = this.Rows[rowIndex];
                List<object> rowData = rowValuePair.Value;
                int dataIndex = 0;

                foreach (Column col in this.Cols)
                {
                    if (col.Name != "Order")
                    {
                        row[col.Index] = rowData[dataIndex];
                        dataIndex++;
                    }
                }

                rowIndex++;
            }

            OnDraggingEnded();
        }


        /// <summary>
        /// Public pass-through to the base implementation, giving outside callers the on-screen
        /// rectangle of a cell.
        /// </summary>
        public Rectangle GetCellRectDisplay(int row, int column)
        {
            return base.GetCellRectDisplay(row, column);
        }

        /// <summary>
        /// Any exception thrown while the base class handles the wheel is swallowed, and the wheel
        /// event is simply dropped.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                base.OnMouseWheel(e);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Applies only to a 64-bit process (IntPtr.Size 8) on a 64-bit system. When wParam does
        /// not fit in 32 bits, for example 0x1_0000_0000, the message is rewritten before the base
        /// sees it. For message 0x20a the id becomes 0x115 and wParam becomes 3; for other messages
        /// only wParam is replaced, with 0. Exceptions from base processing are swallowed.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (Environment.Is64BitOperatingSystem == true)
                {
                    int code = 0;

                    if (IntPtr.Size == 8)
                    {
                        long param = m.WParam.ToInt64();

                        if (param > int.MaxValue || param < int.MinValue)
                        {
                            if (m.Msg == 0x20a)
                            {
                                code = 0x03;
                                m.Msg = 0x115;
                            }
                            IntPtr n = new IntPtr(code);
                            m.WParam = n;
                        }
                    }
                }

                base.WndProc(ref m);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Runs only while a drag is armed and has not left the grid. Each event can auto-scroll,
        /// rejects hovering over the dragged block or outside the allowed area, and draws a 2-pixel
        /// line under the hovered row. Below the last row it can draw the line at the client bottom
        /// instead. Lines are drawn straight onto the control, so Invalidate is what erases them.
        /// </summary>
        private void HandleDragOver(object sender, DragEventArgs e)
        {
            if (mouseDownHappened && !crossedBoundaries)
            {
                draggingContiunes = true;
                Point posClient = PointToClient(new Point(e.X, e.Y));
                HitTestInfo posMouse = HitTest(posClient.X, posClient.Y);

                // Adds 18 to ScrollPosition.Y when hovering at or above TopRow, and subtracts 18
                // when off the rows or at or below BottomRow. DragOver repeats while the pointer
                // rests, so scrolling continues until the pointer moves inward.
                if (posMouse.Row <= TopRow && posMouse.Row != -1)
                {
                    ScrollPosition = new Point(ScrollPosition.X, ScrollPosition.Y + 18);
                }
                else if (posMouse.Row == -1 || posMouse.Row >= BottomRow)
                {
                    ScrollPosition = new Point(ScrollPosition.X, ScrollPosition.Y - 18);
                }

                Console.WriteLine("2" + posMouse.Row + "= " + posMouse.Y);

                // Bottom of the row just above TopRow, subtracted from the hovered row's Bottom to
                // place the line relative to the first visible row. Example: if Rows[4].Bottom is
                // 90 with TopRow 5 and the hovered row's Bottom is 126, the line sits 36 pixels
                // down plus offsetY.
                int dummyRowHeight = 0;
                if (TopRow != 1)
                {
                    dummyRowHeight = Rows[TopRow - 1].Bottom;
                }

                if (highlightDropRow == -1)
                {
                    highlightDropRow = posMouse.Row;
                }

                if (posMouse.Row >= 0)
                {
                    DropRange = GetCellRange(posMouse.Row, posMouse.Column);
                    // Rejects the hovered cell when it contains the block's first cell or its row
                    // lies inside the block. Example: with DragRange rows 3–5, hovering over row 4
                    // sets the effect to None.
                    if (DropRange.Contains(DragRange.r1, DragRange.c1) || (DropRange.r1 >= DragRange.r1 && DropRange.r1 <= DragRange.r2))
                    {
                        e.Effect = DragDropEffects.None;
                        this.Invalidate();
                        return;
                    }

                    // A ListBox snapshot with a gap, such as rows 3, 4 and 6, shows no insertion
                    // line and refuses the drop effect.
                    if (AreSelectedInSameSequence())
                    {
                        // Invalidate before updating the row, so the repaint erases the line drawn
                        // under the previous row.
                        if (posMouse.Row != highlightDropRow)
                        {
                            this.Invalidate();
                            highlightDropRow = posMouse.Row;
                        }

                        if (IsValidHitTestInfo(posMouse))
                        {
                            e.Effect = DragDropEffects.All;
                            using (Graphics graph = this.CreateGraphics())
                            {
                                using (SolidBrush brush = new SolidBrush(Color.DarkBlue))
                                using (Pen p = new Pen(brush, 2))
                                {
                                    int bottom = Rows[posMouse.Row].Bottom;
                                    // Remainder of the scroll offset in 18-pixel steps; C# % keeps
                                    // the dividend's sign, so a Y of -40 gives -4.
                                    int offsetY = ScrollPosition.Y % 18;
                                    Point p1 = new Point(Left, Rows[posMouse.Row].Bottom - dummyRowHeight + offsetY);
                                    Point p2 = new Point(Right, Rows[posMouse.Row].Bottom - dummyRowHeight + offsetY);
                                    graph.DrawLine(p, p1, p2);
                                    int temp = this.RectangleToClient(this.ClientRectangle).Bottom;
                                }
                            }
                        }
                        else
                        {
                            this.Invalidate();
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                    else
                    {
                        this.Invalidate();
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                }
                else
                {
                    // Off the rows, a line is drawn only when SupportDraggingToLastRow is set and
                    // a vertical scrollbar is present; the line goes on the last pixel row of the
                    // client area.
                    bool hasVerticalScrollbar = HasVerticalScrollbar();
                    if (this.SupportDraggingToLastRow & hasVerticalScrollbar)
                    {
                        if (yPosition != posMouse.Y)
                        {
                            // to remove the last highlighted indication line
                            this.Invalidate();
                            yPosition = posMouse.Y;
                        }
                        using (Graphics graph = this.CreateGraphics())
                        {
                            using (SolidBrush brush = new SolidBrush(Color.DarkBlue))
                            using (Pen p = new Pen(brush, 2))
                            {
                                Point p1 = new Point(Left, ClientRectangle.Bottom - 1);
                                Point p2 = new Point(Right, ClientRectangle.Bottom - 1);
                                graph.DrawLine(p, p1, p2);
                            }
                        }
                    }
                }
            }
            else
            {
                // Not armed or already left: the previous line is erased and the drop is refused.
                this.Invalidate();
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// True when the hovered cell lies inside draggingAllowedCellRange and the whole dragged
        /// block lies within its rows. Example: with allowed rows 1–10, a block of rows 9–11 is
        /// invalid wherever it hovers.
        /// </summary>
        private bool IsValidHitTestInfo(HitTestInfo hti)
        {
            return (
                                hti.Row >= draggingAllowedCellRange.r1
                                && hti.Row <= draggingAllowedCellRange.r2
                                && hti.Column >= draggingAllowedCellRange.c1
                                && hti.Column <= draggingAllowedCellRange.c2)
                                &&
                                (DragRange.r1 >= draggingAllowedCellRange.r1
                                && DragRange.r2 <= draggingAllowedCellRange.r2)
                                && (hti.Column >= draggingAllowedCellRange.c1
                                && !(hti.Column > draggingAllowedCellRange.c2));
        }

        /// <summary>
        /// Infers a vertical scrollbar from the gap between outer and client width. Example: Bounds
        /// width 300, client width 283 and a system scrollbar width of 17 give true.
        /// </summary>
        internal bool HasVerticalScrollbar()
        {
            int sbWidth = SystemInformation.VerticalScrollBarWidth;
            Rectangle rc = this.Bounds;
            Rectangle clientArea = this.ClientRectangle;
            return rc.Width - clientArea.Width >= sbWidth;
        }

        /// <summary>
        /// Releasing any key clears both flags, not only the key that was released.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            CtrlKeyPressed = false;
            ShiftKeyPressed = false;
        }

        /// <summary>
        /// Both flags are reset first, so only the key pressed last counts: holding Ctrl and then
        /// pressing Shift leaves only ShiftKeyPressed set. The Ctrl+G test reads e.Control, not
        /// CtrlKeyPressed.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            CtrlKeyPressed = false;
            ShiftKeyPressed = false;
            if (e.KeyCode == Keys.ControlKey)
            {
                CtrlKeyPressed = true;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                ShiftKeyPressed = true;
            }
            if (e.KeyCode == Keys.G && e.Control)
            {
                OnMoveSelectedClose();
            }
        }

        /// <summary>
        /// Runs after HandleBeforeMouseDown has set DragRange. Non-left buttons are ignored. If
        /// DragRange was cleared to (-1, -1), the clicked cell becomes the drag source and the
        /// method stops, which arms a single-row drag. Otherwise a press inside the block re-marks
        /// the snapshot rows, or reselects DragRange, so the block stays selected for the drag.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            else
            {
                mouseMoveWithOutDragging = false;
            }
            HitTestInfo hti = this.HitTest(e.X, e.Y);
            int hitRow = hti.Row;
            if (this.SelectionMode == SelectionModeEnum.ListBox)
            {
                // Records whether this press falls below or above the snapshot block, for the
                // Shift trimming in HandleMouseUp.
                if (selectedRows != null && selectedRows.Count > 0)
                {
                    if (hitRow > selectedRows[selectedRows.Count - 1].Index)
                    {
                        shiftKeyPressedBelow = true;
                    }
                    else if (hitRow < selectedRows[0].Index)
                    {
                        shiftKeyPressedBelow = false;
                    }
                }
                // (-1, -1) marks "no drag source yet", which HandleBeforeMouseDown sets whenever a
                // press does not land on a multi-row selection.
                if (DragRange.r1 == -1 && DragRange.c1 == -1)
                {
                    DragRange = GetCellRange(hti.Row, hti.Column);
                    return;
                }
                if (hitRow >= DragRange.r1 && hitRow <= DragRange.r2)
                {
                    foreach (Row row in selectedRows)
                    {
                        row.Selected = true;
                    }
                }
            }
            else
            {
                if (DragRange.r1 == -1 && DragRange.c1 == -1)
                {
                    DragRange = GetCellRange(hti.Row, hti.Column);
                    return;
                }
                // IsValid guards against selecting a range whose bounds are still (-1, -1).
                if (hitRow >= DragRange.r1 && hitRow <= DragRange.r2 && DragRange.IsValid)
                {
                    this.Select(DragRange);
                }
            }
        }

        /// <summary>
        /// A non-left release only disarms the drag. For a left release that did not start a drag,
        /// the selection is finalised according to the selection mode and modifier keys. Every path
        /// ends with MouseDownHappened false, which detaches the drag handlers until the next left
        /// press.
        /// </summary>
        private void HandleMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                MouseDownHappened = false;
                return;
            }
            HitTestInfo hti = this.HitTest(e.X, e.Y);
            int hitRow = hti.Row;
            if (hitRow != -1)
            {
                if (this.SelectionMode == SelectionModeEnum.ListBox)
                {
                    if (!CtrlKeyPressed && !ShiftKeyPressed)
                    {
                        // A plain click on a selected block collapses it to the clicked row,
                        // unless the user was drag-selecting; only rows in the snapshot are
                        // touched.
                        if (hitRow != 0 && !mouseMoveWithOutDragging && selectedRows != null)
                        {
                            foreach (Row row in selectedRows)
                            {
                                if (row.Index != -1)
                                {
                                    if (row.Index == hitRow)
                                    {
                                        row.Selected = true;
                                    }
                                    else
                                    {
                                        row.Selected = false;
                                    }
                                }
                            }
                        }
                        AllowRowDragging = true;
                    }
                    else if (ShiftKeyPressed && AreSelectedInSameSequence() && HiTRowPresentInSelectedRows(hitRow))
                    {
                        if (shiftKeyPressedBelow)
                        {
                            foreach (Row row in selectedRows)
                            {
                                if (row.Index != -1 && row.Index > hitRow)
                                {
                                    row.Selected = false;
                                }
                            }
                        }
                        else
                        {
                            foreach (Row row in selectedRows)
                            {
                                if (row.Index != -1 && row.Index < hitRow)
                                {
                                    row.Selected = false;
                                }
                            }
                        }
                    }
                }
                else if (this.SelectionMode == SelectionModeEnum.CellRange)
                {
                    // In CellRange mode, a plain click on a single-column selection narrows it to
                    // the clicked cell; header clicks are ignored.
                    if (!CtrlKeyPressed && !ShiftKeyPressed && !mouseMoveWithOutDragging && selectedRange.c1 == selectedRange.c2 && hti.Row != 0)
                    {
                        this.Select(hti.Row, hti.Column);
                        AllowRowDragging = true;
                    }
                }
                else
                {
                    if (!mouseMoveWithOutDragging && hti.Row != 0)
                    {
                        this.Select(hti.Row, hti.Column);
                        AllowRowDragging = true;
                    }
                }
            }
            MouseDownHappened = false;
        }

        /// <summary>
        /// True when the index lies between the snapshot's first and last entries inclusive; gaps
        /// are not checked. Example: a snapshot of rows 2, 3 and 7 with index 5 gives true. A null
        /// or empty snapshot gives false.
        /// </summary>
        private bool HiTRowPresentInSelectedRows(int hitRowIndex)
        {
            bool hiTRowPresentInSelectedRows = false;
            if (selectedRows != null && selectedRows.Count > 0)
            {
                int topRowIndex = selectedRows[0].Index;
                int bottomRowIndex = selectedRows[selectedRows.Count - 1].Index;
                if (hitRowIndex >= topRowIndex && hitRowIndex <= bottomRowIndex)
                {
                    hiTRowPresentInSelectedRows = true;
                }
            }
            return hiTRowPresentInSelectedRows;
        }

        /// <summary>
        /// Accepts only data carrying a CellRange, which is what HandleMouseMove wraps; other data
        /// leaves the effect unchanged and only repaints.
        /// </summary>
        private void HandleDragEntetEvent(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CellRange)))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Converts the drop point to a target row. Row 0 maps to TopRow - 1, any nonzero scroll
        /// offset lowers the target by 1, and a drop off the rows targets BottomRow. Example: a
        /// drop on row 8 with ScrollPosition.Y not 0 gives currentIndex 7. A missing column falls
        /// back to column 1.
        /// </summary>
        void HandleDragDrop(object sender, DragEventArgs e)
        {
            Point posClient = this.PointToClient(new Point(e.X, e.Y));
            HitTestInfo posMouse = this.HitTest(posClient.X, posClient.Y);

            int currentIndex = 0;
            if (posMouse.Row != -1)
            {
                currentIndex = posMouse.Row;
                if (currentIndex == 0)
                {
                    currentIndex = TopRow - 1;
                }

                if (ScrollPosition.Y != 0)
                {
                    currentIndex--;
                }
            }
            else
            {
                currentIndex = BottomRow;
            }

            int column = posMouse.Column;
            if (column == -1)
            {
                column = 1;
            }

            DropRange = this.GetCellRange(currentIndex, column);
            // Drops are acted on only while armed and still inside; otherwise the grid repaints
            // and the drag is disarmed.
            if (DropRange.r1 > -1 && mouseDownHappened && !crossedBoundaries)
            {
                if (e.Data.GetDataPresent(typeof(CellRange)))
                {
                    // Each rejection repaints, raises DraggingStopped, resets the drag settings
                    // and disarms, in that order, so the next press starts clean.
                    if (DropRange.Contains(DragRange.r1, DragRange.c1) || (DropRange.r1 >= DragRange.r1 && DropRange.r1 <= DragRange.r2))
                    {
                        e.Effect = DragDropEffects.None;
                        this.Invalidate();
                        OnDraggingStopped();
                        InitDragOperationsSettings();
                        MouseDownHappened = false;
                        return;
                    }
                    else
                    {
                        if (DropRange.r1 < draggingAllowedCellRange.r1 || DropRange.r1 > draggingAllowedCellRange.r2 || DropRange.c1 < draggingAllowedCellRange.c1 || DropRange.c1 > draggingAllowedCellRange.c2)
                        {
                            e.Effect = DragDropEffects.None;
                            this.Invalidate();
                            OnDraggingStopped();
                            InitDragOperationsSettings();
                            MouseDownHappened = false;
                            return;
                        }
                    }

                    // A multi-row ListBox drag needs consecutive snapshot indices. Example: rows
                    // 4, 5 and 7 fail at 7, where 6 was expected.
                    if (DragRange.r1 != DragRange.r2 && SelectionMode == SelectionModeEnum.ListBox)
                    {
                        int index = selectedRows[0].Index;
                        foreach (Row item in selectedRows)
                        {
                            if (selectedRows.IndexOf(item) != 0)
                            {
                                index++;
                                if (item.Index != index)
                                {
                                    e.Effect = DragDropEffects.None;
                                    OnDraggingStopped();
                                    InitDragOperationsSettings();
                                    MouseDownHappened = false;
                                    return;
                                }
                            }
                        }
                    }

                    // Dropping onto the block's first or last row moves nothing and raises no
                    // events.
                    if (DragRange.r1 != currentIndex && DragRange.r2 != currentIndex && mouseDownHappened)
                    {
                        OnDraggingStarted();
                        // Block height in rows; DragRange rows 3–5 give 3.
                        int gap = DragRange.r2 - DragRange.r1 + 1;
                        int index = currentIndex;
                        List<int> draggingSelectedIndex = new List<int>();
                        int dragStartIndex = DragRange.r1;
                        int dragEndIndex = DragRange.r2;

                        string dragColumnID = "dragColumnID";
                        int localIndex = 1;
                        Dictionary<int, List<object>> rowsData = new Dictionary<int, List<object>>();

                        // Snapshots every non-header row before anything is overwritten, so
                        // DropAbove and DropBelow can read original values after rows change. Keys
                        // count from 1 and skip only row 0, so key k holds row k. Each list
                        // follows Cols order, so position i matches column index i, including the
                        // temporary column added here.
                        Cols.Add().Name = dragColumnID;
                        // this section is basically to add new column to the grid and insert data in it
                        foreach (Row row in this.Rows)
                        {
                            if (row.Index != 0)
                            {
                                row[dragColumnID] = localIndex;
                                List<object> rowData = new List<object>();
                                foreach (Column col in this.Cols)
                                {
                                    rowData.Add(row[col.Name]);
                                }
                                rowsData.Add(localIndex, rowData);
                                localIndex++;
                                row.Selected = false;
                            }
                        }

                        for (int iSelectedIndex = dragStartIndex; iSelectedIndex <= dragEndIndex; iSelectedIndex++)
                        {
                            draggingSelectedIndex.Add(iSelectedIndex);
                        }
                        int virtualTopRow = this.TopRow;
                        // A target beyond the block's end goes to DropBelow; any other target goes
                        // to DropAbove.
                        if ((DragRange.r1 < currentIndex) && (currentIndex > DragRange.r2))
                        {
                            DropBelow(gap, draggingSelectedIndex, dragStartIndex, currentIndex, rowsData);
                        }
                        else
                        {
                            DropAbove(dragEndIndex, gap, draggingSelectedIndex, currentIndex, rowsData);
                        }

                        // The temporary column is removed only after both rewrite passes, because
                        // their value lists include it.
                        this.Cols.Remove(dragColumnID);
                        MouseDownHappened = false;
                        OnDraggingEnded();
                        // After a drop on the last row, the view scrolls one row past the TopRow
                        // captured before the rewrite; a drop on row 0 scrolls back to the top.
                        if (currentIndex == this.Rows.Count - 1)
                        {
                            this.TopRow = virtualTopRow + 1;
                        }
                        else if (currentIndex == 0)
                        {
                            this.TopRow = 1;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                this.Invalidate();
                MouseDownHappened = false;
            }
        }


        /// <summary>
        /// Attached only while a drag is armed. A single-row source starts the drag when the
        /// pointer has moved more than 5 pixels, for example from (100,50) to (103,53), a total of
        /// 6. A cleared range (-1, -1) also has r1 equal to r2 but fails the &gt; -1 test, so
        /// nothing starts. DoDragDrop blocks until the drop completes.
        /// </summary>
        void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (AllowRowDragging)
                {
                    if (DragRange.r1 == DragRange.r2)
                    {
                        if (DragRange.r1 > -1 & DragRange.c1 > -1 &&
                            ((Math.Abs(mouseDownPoint.X - e.X) + Math.Abs(mouseDownPoint.Y - e.Y)) > 5))
                        {
                            if (mouseDownHappened)
                            {
                                DataObject data = new DataObject(DragRange);
                                DoDragDrop(data, DragDropEffects.All);
                            }
                            mouseMoveWithOutDragging = false;
                            return;
                        }
                    }
                    else if (DragRange.r1 > -1 & DragRange.c1 > -1 && DragRange.r2 > -1 & DragRange.c2 > -1)
                    {
                        // Before a multi-row drag, the snapshot rows or selectedRange are
                        // reselected, because pressing inside the block may have changed the
                        // grid's selection.
                        if (this.SelectionMode == SelectionModeEnum.ListBox)
                        {
                            if (selectedRows != null && selectedRows.Count > 1)
                            {
                                foreach (Row row in selectedRows)
                                {
                                    row.Selected = true;
                                }
                            }
                        }
                        else if (selectedRange.r1 > -1 && selectedRange.c1 > -1)
                        {
                            this.Select(selectedRange);
                        }

                        if ((Math.Abs(mouseDownPoint.X - e.X) + Math.Abs(mouseDownPoint.Y - e.Y)) > 5)
                        {
                            mouseMoveWithOutDragging = false;
                            if (mouseDownHappened)
                            {
                                DataObject data = new DataObject(DragRange);
                                DoDragDrop(data, DragDropEffects.All);
                            }
                            return;
                        }
                    }
                }
                else
                {
                    // A left-button move with dragging not allowed marks a drag-select for
                    // HandleMouseUp.
                    mouseMoveWithOutDragging = true;
                }
            }
        }

        /// <summary>
        /// Only left presses arm a drag. The method resets crossedBoundaries, stores the press
        /// point, clears AllowRowDragging and then works out DragRange from the selection before
        /// the press. In ListBox mode, a press on one of several selected rows allows the drag over
        /// their row span; all other ListBox presses leave DragRange at (-1, -1), so
        /// HandleMouseDown arms the clicked cell instead. CellRange mode uses the current
        /// Selection.
        /// </summary>
        void HandleBeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            //Added this condition just to avoid drag operation when right click done.
            if (e.Button == MouseButtons.Left)
            {
                MouseDownHappened = true;
                OnBeforeMouseDownStarted(e);
                crossedBoundaries = false;
                mouseDownPoint = new Point(e.X, e.Y);
                AllowRowDragging = false;

                Point posClient = this.PointToClient(new Point(e.X, e.Y));
                HitTestInfo posMouse = this.HitTest(e.X, e.Y);
                int row = posMouse.Row;
                int col = posMouse.Column;

                if (this.SelectionMode == SelectionModeEnum.ListBox)
                {
                    if (selectedRows != null && selectedRows.Count > 0)
                    {
                        List<int> selectedRowIndexs = new List<int>();
                        foreach (Row selItem in this.Rows.Selected)
                        {
                            selectedRowIndexs.Add(selItem.Index);
                        }

                        if (row != -1)
                        {
                            // A press on a selected row arms a block drag only when not every
                            // non-header row is selected.
                            if (selectedRowIndexs.Contains(row) && selectedRowIndexs.Count != this.Rows.Count - 1)
                            {
                                if (this.SelectionMode == SelectionModeEnum.ListBox)
                                {
                                    // Rows styled "PartialSelection" become fully selected, so
                                    // they join the snapshot and the dragged span.
                                    foreach (Row gridRow in this.Rows)
                                    {
                                        if (gridRow.Style != null && gridRow.Style.Name == "PartialSelection")
                                        {
                                            gridRow.Selected = true;
                                        }
                                    }
                                    int selectedRowsCount = this.Rows.Selected.Count;
                                    if (selectedRowsCount > 0)
                                    {
                                        selectedRows = new List<Row>();
                                        foreach (Row gridRow in this.Rows.Selected)
                                        {
                                            selectedRows.Add(gridRow);
                                        }

                                        // With Ctrl held, the pressed row is toggled in the
                                        // snapshot to match the selection change the press is
                                        // about to make.
                                        if (CtrlKeyPressed)
                                        {
                                            Row rowPassed = this.Rows[row];
                                            if (rowPassed.Selected)
                                            {
                                                selectedRows.Remove(rowPassed);
                                            }
                                            else
                                            {
                                                selectedRows.Add(rowPassed);
                                            }
                                        }

                                        // DragRange columns are set to Cols.Count, so in ListBox
                                        // mode only its row span matters to later checks. Example:
                                        // rows 4–6 selected and a press on row 5 in an allowed
                                        // column give DragRange rows 4–6.
                                        if (row >= this.Rows.Selected[0].Index && row <= this.Rows.Selected[selectedRowsCount - 1].Index && col >= draggingAllowedCellRange.c1 && col <= draggingAllowedCellRange.c2)
                                        {
                                            AllowRowDragging = true;
                                            DragRange = GetCellRange(this.Rows.Selected[0].Index, this.Cols.Count, this.Rows.Selected[selectedRowsCount - 1].Index, this.Cols.Count);
                                        }
                                    }
                                    // A single selected row falls back to (-1, -1), so
                                    // HandleMouseDown uses the clicked cell as the drag source.
                                    if (selectedRowsCount > 1)
                                    {
                                        DragRange = GetCellRange(this.Rows.Selected[0].Index, this.Cols.Count, this.Rows.Selected[selectedRowsCount - 1].Index, this.Cols.Count);
                                    }
                                    else
                                    {
                                        DragRange = GetCellRange(-1, -1);
                                    }
                                }
                            }
                            else
                            {
                                if (row != 0)
                                {
                                    // Ctrl-click on an unselected row only adds it to the
                                    // snapshot; Shift-click re-snapshots the current selection.
                                    // Either way DragRange ends at (-1, -1) for this press.
                                    if (CtrlKeyPressed && this.SelectionMode == SelectionModeEnum.ListBox)
                                    {
                                        Row rowPassed = this.Rows[row];
                                        if (!rowPassed.Selected)
                                        {
                                            selectedRows.Add(rowPassed);
                                        }
                                    }
                                    else
                                    {
                                        DragRange = GetCellRange(-1, -1);
                                        if (ShiftKeyPressed)
                                        {
                                            selectedRows = new List<Row>();
                                            foreach (Row gridRow in this.Rows.Selected)
                                            {
                                                selectedRows.Add(gridRow);
                                            }
                                        }
                                    }
                                }
                                DragRange = GetCellRange(-1, -1);
                            }
                        }
                        else
                        {
                            DragRange = GetCellRange(-1, -1);
                        }
                    }
                    else
                    {
                        // No snapshot yet: the current selection is captured and no block drag is
                        // armed.
                        selectedRows = new List<Row>();
                        foreach (Row gridRow in this.Rows.Selected)
                        {
                            selectedRows.Add(gridRow);
                        }
                        DragRange = GetCellRange(-1, -1);
                    }
                }
                else if (this.SelectionMode == SelectionModeEnum.CellRange)
                {
                    // A selection starting at the header row never arms a CellRange drag.
                    if (this.Selection.r1 != 0)
                    {
                        if (row >= draggingAllowedCellRange.r1 && row <= draggingAllowedCellRange.r2 && col >= draggingAllowedCellRange.c1 && col <= draggingAllowedCellRange.c2)
                        {
                            selectedRange = GetCellRange(-1, -1);
                            selectedRange = GetCellRange(this.Selection.r1, this.Selection.c1, this.Selection.r2, this.Selection.c2);
                            DragRange = selectedRange;
                            // Pressing inside the selected rows within the allowed columns allows
                            // the drag. Otherwise, unless the selection is exactly the pressed
                            // column, the clicked cell is selected.
                            if (row >= this.Selection.r1 && row <= this.Selection.r2 && col >= draggingAllowedCellRange.c1 && col <= draggingAllowedCellRange.c2)
                            {
                                AllowRowDragging = true;
                            }
                            else if (selectedRange.c1 != posMouse.Column || selectedRange.c2 != posMouse.Column)
                            {
                                this.Select(posMouse.Row, posMouse.Column);
                            }
                            return;
                        }
                        else
                        {
                            DragRange = GetCellRange(-1, -1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Erases any insertion line, disarms, which also detaches the drag handlers, and marks the
        /// drag as having left, so returning during the same drag has no effect until the next left
        /// press.
        /// </summary>
        void HandleDragLeave(object sender, EventArgs e)
        {
            this.Invalidate();
            MouseDownHappened = false;
            crossedBoundaries = true;
            OnDraggingStopped();
        }

        /// <summary>
        /// Places the block just below the target row, then shifts the displaced rows down by its
        /// height. Example: block rows 6–7 (gap 2) dropped on row 2 gives currentIndex 3. Rows 3–4
        /// receive the old rows 6–7, and rows 5–7 receive the old rows 3–5, giving the order 1, 2,
        /// 6, 7, 3, 4, 5. dragIndexes must list the block rows top to bottom.
        /// </summary>
        private void DropAbove(int dragEndIndex, int gap, List<int> dragIndexes, int currentIndex, Dictionary<int, List<object>> rowsData)
        {
            currentIndex += 1;
            List<object> cellData = null;
            rowsData.TryGetValue(currentIndex, out cellData);
            List<int> selectedRowIndexes = new List<int>();
            // following for loops are general one. 
            for (int index = 0; index < gap; index++)
            {
                selectedRowIndexes.Add(currentIndex + index);
            }
            for (int j = 0; j < selectedRowIndexes.Count; j++)
            {
                Row row = this.Rows[selectedRowIndexes[j]];
                if (this.SelectionMode == SelectionModeEnum.ListBox)
                {
                    row.Selected = true;
                }
                List<object> value;
                rowsData.TryGetValue(dragIndexes[j], out value);

                foreach (Column col in this.Cols)
                {
                    if (col.Name != "Order")
                    {
                        // value[col.Index] relies on the snapshot lists following Cols order; the
                        // "Order" column is left in place.
                        row[col.Index] = value[col.Index];
                    }
                }
            }
            // ListBox mode marks the moved rows selected in the loop above; CellRange mode selects
            // them across the allowed columns here.
            if (this.SelectionMode == SelectionModeEnum.CellRange)
            {
                this.Select(selectedRowIndexes[0], this.draggingAllowedCellRange.c1, selectedRowIndexes[selectedRowIndexes.Count - 1], this.draggingAllowedCellRange.c2);
            }

            int rowOffset = 0;
            for (int index = currentIndex + gap; index <= dragEndIndex; index++)
            {
                Row row = this.Rows[index];
                List<object> rowData = null;
                rowsData.TryGetValue(currentIndex + rowOffset, out rowData);
                foreach (Column col in this.Cols)
                {
                    if (col.Name != "Order")
                    {
                        row[col.Index] = rowData[col.Index];
                    }
                }
                rowOffset += 1;
            }
        }

        /// <summary>
        /// Places the block so it ends on the target row, then shifts the rows between up. Example:
        /// block rows 2–3 (gap 2) dropped on row 6 gives rows 5–6 the old rows 2–3. Row 4 gets old
        /// row 6, row 3 gets old row 5 and row 2 gets old row 4, giving the order 1, 4, 5, 6, 2, 3.
        /// </summary>
        private void DropBelow(int gap, List<int> dragIndexes, int dragStartIndex, int currentIndex, Dictionary<int, List<object>> rowsData)
        {
            List<object> cellData = null;
            rowsData.TryGetValue(currentIndex, out cellData);
            List<int> selectedRowIndexes = new List<int>();
            for (int index = 0; index < gap; index++)
            {
                selectedRowIndexes.Add(currentIndex - index);
            }
            // Reversed so the target rows run top to bottom, pairing each with dragIndexes in the
            // same order.
            selectedRowIndexes.Reverse();
            for (int j = 0; j < selectedRowIndexes.Count; j++)
            {
                Row row = this.Rows[selectedRowIndexes[j]]; ;
                if (this.SelectionMode == SelectionModeEnum.ListBox)
                {
                    row.Selected = true;
                }
                List<object> value = null;
                rowsData.TryGetValue(dragIndexes[j], out value);
                foreach (Column col in this.Cols)
                {
                    if (col.Name != "Order")
                    {
                        row[col.Index] = value[col.Index];
                    }
                }
            }
            if (this.SelectionMode == SelectionModeEnum.CellRange)
            {
                this.Select(selectedRowIndexes[0], this.draggingAllowedCellRange.c1, selectedRowIndexes[selectedRowIndexes.Count - 1], this.draggingAllowedCellRange.c2);
            }
            int rowOffset = 0;
            for (int index = currentIndex - gap; index >= dragStartIndex; index--)
            {
                Row row = this.Rows[index];
                List<object> rowData = null;
                rowsData.TryGetValue(currentIndex - rowOffset, out rowData);
                foreach (Column col in this.Cols)
                {
                    if (col.Name != "Order")
                    {
                        row[col.Index] = rowData[col.Index];
                    }
                }
                rowOffset += 1;
            }
        }

        /// <summary>
        /// In ListBox mode, true when the snapshot indices rise by exactly 1 in list order; for
        /// example 3, 4, 6 gives false. An empty or null snapshot gives true, as does any mode
        /// other than ListBox and CellRange.
        /// </summary>
        private bool AreSelectedInSameSequence()
        {
            bool arePreSelectedInSameSequence = true;
            if (this.SelectionMode == SelectionModeEnum.ListBox)
            {
                // A missing or empty list counts as being in sequence.
                if (selectedRows != null && selectedRows.Count > 0 && selectedRows[0] != null)
                {
                    int currentIndex = selectedRows[0].Index;
                    foreach (Row row in selectedRows)
                    {
                        if (selectedRows.IndexOf(row) != 0)
                        {
                            currentIndex++;
                            if (row.Index != currentIndex)
                            {
                                arePreSelectedInSameSequence = false;
                                break;
                            }
                        }
                    }
                }
            }
            else if (this.SelectionMode == SelectionModeEnum.CellRange)
            {
                int currentIndex = selectedRange.r1;
                for (int index = selectedRange.r1; index <= selectedRange.r2; index++)
                {
                    if (currentIndex != index)
                    {
                        arePreSelectedInSameSequence = false;
                        break;
                    }
                    else
                    {
                        currentIndex++;
                    }
                }
            }
            return arePreSelectedInSameSequence;
        }

        /// <summary>
        /// Switches built-in dragging and dropping off. Used at construction and after rejected
        /// drops; the handlers themselves are detached separately through MouseDownHappened.
        /// </summary>
        private void InitDragOperationsSettings()
        {
            this.AllowDragging = AllowDraggingEnum.None;
            this.DragMode = DragModeEnum.Manual;
            this.DropMode = DropModeEnum.None;
        }

        /// <summary>
        /// Manual drag and drop modes leave starting the drag to HandleMouseMove and handling the
        /// drop to HandleDragDrop.
        /// </summary>
        private void RegisterEvents()
        {
            this.AllowDragging = AllowDraggingEnum.Rows;
            this.DragMode = DragModeEnum.Manual;
            this.DropMode = DropModeEnum.Manual;
            this.DragEnter += HandleDragEntetEvent;
            this.DragDrop += HandleDragDrop;
            this.MouseMove += HandleMouseMove;
            this.DragOver += HandleDragOver;
        }

        /// <summary>
        /// Removing a handler that is not attached is a no-op for C# events, so this is harmless
        /// when called while already disarmed.
        /// </summary>
        private void UnRegisterEvents()
        {
            this.AllowDragging = AllowDraggingEnum.None;
            this.DragMode = DragModeEnum.Manual;
            this.DropMode = DropModeEnum.None;
            this.DragEnter -= HandleDragEntetEvent;
            this.DragDrop -= HandleDragDrop;
            this.MouseMove -= HandleMouseMove;
            this.DragOver -= HandleDragOver;
        }

        private void ClearSelectedRows()
        {
            if (selectedRows != null)
            {
                selectedRows.Clear();
                selectedRows = null;
            }
        }

        /// <summary>
        /// Rebuilds the snapshot from the grid's selected rows when it is null or non-empty; an
        /// existing empty list is left as it is.
        /// </summary>
        private void UpdateSelectedRows()
        {
            if (selectedRows == null || (selectedRows != null && selectedRows.Count > 0))
            {
                selectedRows = new List<Row>();
                foreach (Row row in this.Rows.Selected)
                {
                    selectedRows.Add(row);
                }
            }
        }

        /// <summary>
        /// Focusing on hover routes key events here, so Ctrl and Shift tracking and Ctrl+G work
        /// without a click first.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Focus();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Clearing to null first makes UpdateSelectedRows always rebuild, so after selection
        /// changes made in code the next press compares against the current selection.
        /// </summary>
        public void SynchronizeSelection()
        {
            ClearSelectedRows();
            UpdateSelectedRows();
        }

        #region Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the resources used by the component.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container; base disposal always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion

    }
}
