/*
 * Shows drop-down elements as a grid of clickable controls, sized to the widest text and filled
 * row by row. Assigning the element collection rebuilds the grid. The rebuild reads the column
 * count and minimum width at that moment, so set those first. Two maps link the grid together:
 * control to element is used to report clicks, and cell position to control is used by the arrow
 * and Return keys. Both clicks and Return raise DropDownElementClick with the matching element.
 * Arrow keys move focus and wrap at the edges, skipping the empty cells of a partial last row.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Selnerix.Windows.Controls
{
    internal class XComboButtonDropDownWindow : UserControl
    {
        #region Constants
        /// <summary>
        /// The minimum height of each individual drop down element.
        /// </summary>
        const int DropDownElementMinimumHeight = 32;
        /// <summary>
        /// Four pixels on every side, so Horizontal is 8 and Left, Right and Top are each 4.
        /// </summary>
        private readonly Padding DropDownElementPadding = new Padding(4);

        /// <summary>
        /// The minimum width of each individual drop down element.
        /// </summary>
        const int DropDownElementMinimumWidth = 80;

        /// <summary>
        /// Lower bound on the window width at the next rebuild, even for narrow elements.
        /// </summary>
        private int m_minimumWidth = 100;
        #endregion Constants

        #region Owned Variables
        /// <summary>
        /// The components contained within this XComboBoxDropDownWindow.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The XComboButtonDropDownElements contained within this XComboBoxDropDownWindow.
        /// </summary>
        private XComboButtonDropDownElements m_xComboButtonDropDownElements;
        /// <summary>
        /// Maps each generated control back to its element when the control is clicked.
        /// </summary>
        private Dictionary<Control, IXComboButtonDropDownElement> m_controlToDropDownElementMap;

        /// <summary>
        /// Maps a grid cell (column, row) to its control; only cells that hold an element have an
        /// entry.
        /// </summary>
        private Dictionary<DropDownElementPosition, Control> m_elementPositionToControlMap;
        #endregion Owned Variables

        #region Class Business Logic
        /// <summary>
        /// The number of columns within the drop down.
        /// </summary>
        private int m_dropDownElementsColumnCount;

        /// <summary>
        /// The position of the <see cref="IXComboButtonDropDownElement"/> that currently has focus.
        /// </summary>
        private DropDownElementPosition m_currentElementPosition;
        #endregion Class Business Logic

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only the designer container is disposed here; the element controls are children
                // in Controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XComboBoxDropDownWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "XComboButtonDropDownWindow";
            this.Size = new System.Drawing.Size(462, 306);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when a drop down element is clicked.
        /// </summary>
        public event ComboButtonDropDownElementClickEventHandler DropDownElementClick;
        #endregion Events

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XComboButtonDropDownWindow"/> class.
        /// </summary>
        public XComboButtonDropDownWindow() : this(1) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="XComboButtonDropDownWindow"/> class.
        /// </summary>
        /// <param name="dropDownElementsColumnCount">The number of columns within the drop down.</param>
        public XComboButtonDropDownWindow(int dropDownElementsColumnCount)
        {
            m_controlToDropDownElementMap = new Dictionary<Control, IXComboButtonDropDownElement>();
            m_elementPositionToControlMap = new Dictionary<DropDownElementPosition, Control>();
            // Focus starts on the top-left cell.
            m_currentElementPosition = new DropDownElementPosition(0, 0);

            // The row count divides the element count by this value, so it is expected to be at
            // least 1.
            m_dropDownElementsColumnCount = dropDownElementsColumnCount;

            InitializeComponent();
        }
        /// <summary>
        /// Gets or sets the XComboButtonDropDownElements contained within this XComboBoxDropDownWindow.
        /// </summary>
        /// <value></value>
        public XComboButtonDropDownElements XComboButtonDropDownElements
        {
            get
            {
                return m_xComboButtonDropDownElements;
            }
            set
            {
                m_xComboButtonDropDownElements = value;
                // Assigning a collection, even the same one, clears and rebuilds every element
                // control.
                CreateAndOrganizeButtons();
            }
        }

        /// <summary>
        /// Gets or sets the number of columns within the drop down.
        /// </summary>
        /// <value></value>
        public int DropDownElementsColumnCount
        {
            get
            {
                return m_dropDownElementsColumnCount;
            }
            set
            {
                // Takes effect only when the elements are next assigned; the current layout is
                // kept until then.
                m_dropDownElementsColumnCount = value;
            }
        }

        public int MinimumWidth
        {
            get { return m_minimumWidth; }
            set { m_minimumWidth = value; }
        }
        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Lays out the grid. With 5 elements, 2 columns and a widest text of 120 x 15, each cell
        /// is 128 x 32. That gives 3 rows and a window of 268 x 112.
        /// </summary>
        private void CreateAndOrganizeButtons()
        {
            // Controls.Clear does not dispose the removed controls, so the old ones are disposed
            // through the map keys.
            this.Controls.Clear();
            foreach (Control control in m_controlToDropDownElementMap.Keys)
                control.Dispose();
            m_controlToDropDownElementMap.Clear();
            m_elementPositionToControlMap.Clear();

            if ((m_xComboButtonDropDownElements != null) && (m_xComboButtonDropDownElements.Count > 0))
            {
                // Get the largest item
                int maximumWidth, maximumHeight;
                GetLargestDropDownText(this.XComboButtonDropDownElements, out maximumWidth, out maximumHeight);

                // Find the actual width of the drop down element, based on the largest drop down text.
                int actualDropDownElementWidth = maximumWidth + DropDownElementPadding.Horizontal;
                // Height is never below 32, even when text is shorter; the padding is added only
                // to the width.
                int actualDropDownElementHeight = Math.Max(DropDownElementMinimumHeight, maximumHeight);

                // Determine the number of columns
                int dropDownElementColumnCount = m_dropDownElementsColumnCount;

                // Determine the number of rows, based on the number of elements and the column count
                int dropDownElementRowCount = (int)Math.Ceiling((float)m_xComboButtonDropDownElements.Count / (float)m_dropDownElementsColumnCount);

                // Resize window
                this.Size = new Size(
                    Math.Max(actualDropDownElementWidth * dropDownElementColumnCount + (dropDownElementColumnCount + 1) * this.DropDownElementPadding.Left, m_minimumWidth),
                    dropDownElementRowCount * actualDropDownElementHeight + (dropDownElementRowCount + 1) * DropDownElementPadding.Top);

                // Stretch drop down elements for a single column case
                if (dropDownElementColumnCount == 1)
                    actualDropDownElementWidth = Math.Max(actualDropDownElementWidth, this.Size.Width - DropDownElementPadding.Left * 2);

                Point currentDropDownElementLocation = new Point(DropDownElementPadding.Left, DropDownElementPadding.Top);

                DropDownElementPosition elementPosition = new DropDownElementPosition(0, 0);
                int dropDownElementCounter = 0;

                for (int row = 0; row < dropDownElementRowCount; row++)
                {
                    // Row 2 in the example sits at 4 + 2*32 + 2*4 = 76.
                    currentDropDownElementLocation.Y = DropDownElementPadding.Top + row * actualDropDownElementHeight + row * DropDownElementPadding.Top;
                    for (int column = 0; column < dropDownElementColumnCount; column++)
                    {
                        // Column 1 in the example sits at 4 + 128 + 4 = 136.
                        currentDropDownElementLocation.X = DropDownElementPadding.Right + column * actualDropDownElementWidth + column * DropDownElementPadding.Right;

                        XComboButtonDropDownElementControl newControl = new XComboButtonDropDownElementControl();
                        // Once elements run out, the rest of the row is left empty; only the last
                        // row can be partial.
                        if (dropDownElementCounter >= m_xComboButtonDropDownElements.Count)
                            break;
                        IXComboButtonDropDownElement xComboButtonDropDownElement = m_xComboButtonDropDownElements[dropDownElementCounter++];

                        newControl.Size = new Size(actualDropDownElementWidth, actualDropDownElementHeight);
                        newControl.AutoSize = false;
                        // A fixed size with no auto sizing or scaling keeps the computed grid from
                        // being changed by the control.
                        newControl.AutoScaleMode = AutoScaleMode.None;

                        newControl.Location = currentDropDownElementLocation; 
                        newControl.Text = xComboButtonDropDownElement.Text;
                        newControl.Font = xComboButtonDropDownElement.Font;
                        newControl.Image = xComboButtonDropDownElement.Image;
                        newControl.BackColor = SystemColors.Window;
                        newControl.Click += new EventHandler(ElementControlClick);
                        // Taken out of tab order; movement between elements is handled by
                        // ProcessDialogKey.
                        newControl.TabStop = false;

                        this.Controls.Add(newControl);
                        m_controlToDropDownElementMap.Add(newControl, xComboButtonDropDownElement);

                        elementPosition.X = column;
                        elementPosition.Y = row;
                        // The position is a struct, so the dictionary keeps its own copy and the
                        // same variable can be reused for the next cell.
                        m_elementPositionToControlMap.Add(elementPosition, newControl);
                    }
                }
                // Falls back to the first cell when the current position is not in the new grid,
                // so the lookup in SetFocus always finds a control.
                if (!m_elementPositionToControlMap.ContainsKey(m_currentElementPosition))
                    m_currentElementPosition = new DropDownElementPosition(0, 0);
                SetFocus(m_currentElementPosition);
            }
        }

        private void SetFocus(DropDownElementPosition elementPosition)
        {
            // Throws if the cell has no control, so callers only pass positions that are in the
            // map.
            m_elementPositionToControlMap[elementPosition].Focus();
            m_elementPositionToControlMap[elementPosition].Select();
        }

        private void ElementControlClick(object sender, EventArgs e)
        {
            // The map holds only generated controls, so the sender is looked up directly.
            if (sender != null)
                OnDropDownElementClick(m_controlToDropDownElementMap[(Control)sender]);
        }

        private void GetLargestDropDownText(XComboButtonDropDownElements xComboButtonDropDownElements,
            out int width, out int height)
        {
            // Width starts at 80, so it never falls below the minimum element width; height starts
            // at 0.
            width = DropDownElementMinimumWidth;
            height = 0;
            // Measured sizes are truncated to whole pixels before the maximum is taken.
            foreach (IXComboButtonDropDownElement xComboButtonDropDownElement in m_xComboButtonDropDownElements)
            {
                SizeF sizeOfString = MeasureDropDownElementText(xComboButtonDropDownElement);
                int elementWidth = (int)sizeOfString.Width;
                int elementHeight = (int)sizeOfString.Height;
                width = Math.Max(width, elementWidth);
                height = Math.Max(height, elementHeight);
            }
        }

        private SizeF MeasureDropDownElementText(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            SizeF sizeOfString;
            using (Graphics g = this.CreateGraphics())
            {
                sizeOfString = g.MeasureString(xComboButtonDropDownElement.Text, xComboButtonDropDownElement.Font);
                if (xComboButtonDropDownElement.Image != null)
                    sizeOfString.Width += sizeOfString.Height;
            }
            return sizeOfString;
        }
        #endregion

        #region Overrides

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible &&
                (m_xComboButtonDropDownElements != null) && (m_xComboButtonDropDownElements.Count > 0))
            {
                // Each time the window is shown, focus returns to the top-left cell.
                m_currentElementPosition.X = 0;
                m_currentElementPosition.Y = 0;
                SetFocus(m_currentElementPosition);
            }
            base.OnVisibleChanged(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With no elements there is no grid, so all keys go to the default handling.
            if ((m_xComboButtonDropDownElements == null) || (m_xComboButtonDropDownElements.Count == 0))
                return base.ProcessDialogKey(keyData);

            bool keyWasProcessed = false;

            int dropDownElementsColumnCount = m_dropDownElementsColumnCount;
            // Recomputed from the current column count, using the same rounding as the layout.
            int dropDownElementsRowCount = (int)Math.Ceiling((float)m_xComboButtonDropDownElements.Count / (float)m_dropDownElementsColumnCount);

            switch (keyData)
            {
                case Keys.Down:
                    // Steps down and wraps to row 0, repeating past empty cells. The current cell
                    // always exists, so the walk ends at the latest back where it began. With 5
                    // elements in 2 columns, Down from (1,1) skips (1,2) and lands on (1,0).
                    do
                    {
                        m_currentElementPosition.Y++;
                        if (m_currentElementPosition.Y >= dropDownElementsRowCount)
                            m_currentElementPosition.Y = 0;
                    }
                    while (!this.m_elementPositionToControlMap.ContainsKey(m_currentElementPosition));
                    SetFocus(m_currentElementPosition);
                    keyWasProcessed = true;
                    break;
                case Keys.Up:
                    do
                    {
                        // Steps up and wraps to the last row, skipping empty cells the same way as
                        // Down.
                        m_currentElementPosition.Y--;
                        if (m_currentElementPosition.Y < 0)
                            m_currentElementPosition.Y = dropDownElementsRowCount - 1;
                    }
                    while (!this.m_elementPositionToControlMap.ContainsKey(m_currentElementPosition));
                    SetFocus(m_currentElementPosition);
                    keyWasProcessed = true;
                    break;
                case Keys.Right:
                    do
                    {
                        // Steps right and wraps to column 0; from (0,2) in the example, (1,2) is
                        // empty, so focus returns to (0,2).
                        m_currentElementPosition.X++;
                        if (m_currentElementPosition.X >= dropDownElementsColumnCount)
                            m_currentElementPosition.X = 0;
                    }
                    while (!this.m_elementPositionToControlMap.ContainsKey(m_currentElementPosition));
                    SetFocus(m_currentElementPosition);
                    keyWasProcessed = true;
                    break;
                case Keys.Left:
                    do
                    {
                        // Steps left and wraps to the last column, skipping empty cells.
                        m_currentElementPosition.X--;
                        if (m_currentElementPosition.X < 0)
                            m_currentElementPosition.X = dropDownElementsColumnCount - 1;
                    }
                    while (!this.m_elementPositionToControlMap.ContainsKey(m_currentElementPosition));
                    SetFocus(m_currentElementPosition);
                    keyWasProcessed = true;
                    break;
                case Keys.Return:
                    // Reports the focused cell's element through the same path as a mouse click.
                    OnDropDownElementClick(m_controlToDropDownElementMap[m_elementPositionToControlMap[m_currentElementPosition]]);
                    keyWasProcessed = true;
                    break;
            }
            // True marks the key as handled, so the base class does not also act on it.
            if (keyWasProcessed)
                return true;
            return base.ProcessDialogKey(keyData);
        }
        #endregion Overrides

        #region Events - Raising Events
        /// <summary>
        /// Raises the <see cref="DropDownElementClick"/> event.
        /// </summary>
        /// <param name="xComboButtonDropDownElement">An <see cref="IXComboButtonDropDownElement"/> containing event data.</param>
        protected void OnDropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            if (DropDownElementClick != null)
                DropDownElementClick(xComboButtonDropDownElement);
        }
        #endregion Events - Raising Events

        #region Structures
        /// <summary>
        /// A mutable value type, so the fields of m_currentElementPosition can be changed in place.
        /// As a dictionary key it is compared by its X and Y values.
        /// </summary>
        private struct DropDownElementPosition
        {
            public int X;
            public int Y;
            public DropDownElementPosition(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }
        #endregion
    }
}
