using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Services.Presentation.UI
{

    /// <summary>
    /// the basic grid class. it puts a grid on the screen and comes with a cells list which are created based on the number of cells you desire.
    /// 
    /// </summary>
    public abstract class GridControl : System.Windows.Forms.UserControl
    {
        // Variables
        private CellClickedEventHandler cellClickedHandler;

        protected Size m_gridSize = new Size(2, 2);
        protected Color m_gridColor = SystemColors.ControlLightLight;
        protected bool m_drawGrid = false;
        protected Color m_selectedColor = SystemColors.Highlight;
        protected Color m_borderColor = SystemColors.ControlDarkDark;
        protected string m_informationString = "Not Scanned";

        protected GridCellsList m_cellsList;
        protected bool m_displayCells = false;
        protected bool m_displayCellsStrings = false;
        protected GridCell m_mouseDownCell = null;
        protected System.Drawing.Size m_cellsStringSize;
        protected CellsDirection m_cellsDirection;
        protected int m_baseUnit;

        /// <summary>
        /// Derived classes paint every cell here. It runs first, so grid lines, the border and the
        /// caption are drawn over the cells.
        /// </summary>
        protected abstract void DrawCells(Graphics g);

        public virtual event CellClickedEventHandler CellClicked
        {
            // Synchronized accessors lock the instance so concurrent subscribe and unsubscribe do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add 
            { 
                cellClickedHandler += value; 						
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            { 
                cellClickedHandler -= value; 						
            }
        }

        // Constructor
        public GridControl()
        {
        }

        // Properties
        /// <summary>
        /// Gets or sets the number of cells high and wide.
        /// </summary>
        [
        DefaultValue("2,2"),
        Description("Gets or sets the number of cells high and wide.")
        ]
        public Size CellsGridSize
        {
            get
            {
                return m_gridSize;
            }
            set
            {
                // Non-positive dimensions are ignored and the previous size is kept, but a repaint
                // is still requested, because the cell arithmetic divides by both dimensions.
                if (value.Height > 0 && value.Width > 0)
                {
                    m_gridSize = value;
                }

                GridControl_SizeChanged(null, null);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of selected cells.
        /// </summary>
        [
        DefaultValue("SteelBlue"),
        Description("Gets or sets the color of selected cells.")
        ]
        public Color CellsSelectedColor
        {
            get
            {
                return m_selectedColor;
            }
            set
            {
                m_selectedColor = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Gets or sets the color for the grid's lines.
        /// </summary>
        [
        DefaultValue("ControlLightLight"),
        Description("Gets or sets the color for the grid's lines.")
        ]
        public Color GridColor
        {
            get
            {
                return m_gridColor;
            }
            set
            {
                m_gridColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color for the grid's lines.
        /// </summary>
        [
        DefaultValue("ControlDarkDark"),
        Description("Gets or sets the color for the grid's lines.")
        ]
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the flag that enables/disables grid drawing.
        /// </summary>
        [
        DefaultValue(false),
        Description("Gets or sets the flag that enables/disables grid drawing.")
        ]
        public bool GridDraw
        {
            get
            {
                return m_drawGrid;
            }
            set
            {
                m_drawGrid = value;
                Invalidate();
            }
        }
       
        /// <summary>
        /// Gets or sets the state of selection toggle.
        /// </summary>
        [                    
        DefaultValue(false),
        Description("Gets or sets the state of selection toggle.")
        ]
        public bool ToggleSelection
        {
            get
            {
                // ToggleSelection and MultipleSelection forward to the cells list, so it must be
                // assigned before these properties are used.
                return m_cellsList.ToggleSelection;
            }
            set
            {
                m_cellsList.ToggleSelection = value;
            }
        }
      
        /// <summary>
        /// Gets or sets the state of multiple selection.
        /// </summary>
        [
        DefaultValue(false),
        Description("Gets or sets the state of multiple selection.")
        ]
        public bool MultipleSelection
        {
            get
            {
                return m_cellsList.MultipleSelection;
            }
            set
            {
                m_cellsList.MultipleSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets the information text of the control.
        /// </summary>
        [
        DefaultValue("Not Scanned"),
        Description("Gets or sets the information text of the control.")
        ]
        public String InformationString
        {
            get
            {
                return m_informationString;
            }
            set
            {
                m_informationString = value;
                Invalidate();
            }
        }
           
        public bool DisplayCells
        {
            get
            {
                return m_displayCells;
            }
            set
            {
                m_displayCells = value;
                Invalidate();
            }
        }

        public GridCellsList CellsList
        {
            get
            {
                return m_cellsList;
            }
            set
            {
                m_cellsList = value;
            }
        }

        public bool DisplayCellsStrings
        {
            get
            {
                return m_displayCellsStrings;
            }
            set
            {
                // The repaint happens only on an actual change.
                if (value != m_displayCellsStrings)
                {
                    m_displayCellsStrings = value;
                    Invalidate();
                }
            }
        }

        public CellsDirection Direction
        {
            get
            {
                return m_cellsDirection;
            }
            set
            {
                if (value != m_cellsDirection)
                {
                    m_cellsDirection = value;
                    Invalidate();
                }
            }
        }

        public int BaseUnit
        {
            get
            {
                return m_baseUnit;
            }
            set
            {
                // Changing BaseUnit does not trigger a repaint.
                if (value != m_baseUnit)
                {
                    m_baseUnit = value;
                }
            }

        }
        // Functions
        public virtual void InitializeComponent()
        {
            this.Name = "GridControl";

            this.Move += new EventHandler(GridControl_SizeChanged);
            this.Resize += new EventHandler(GridControl_SizeChanged);
            this.SizeChanged += new EventHandler(GridControl_SizeChanged);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
                // Paints with an empty clip rectangle are skipped, so no bitmap is allocated for
                // them.
                if (e.ClipRectangle.Width > 0)
                {
                    if (e.ClipRectangle.Height > 0)
                    {
                        // The whole control is composed on an off-screen bitmap and copied in one
                        // DrawImage call. Layer order matters: cells first, then grid lines, then
                        // the border, then the caption on top.
                        Bitmap b = new Bitmap(this.Width, this.Height);
                        Graphics g = Graphics.FromImage((Image)b);

                        DrawCells(g);

                        if (m_drawGrid)
                        {
                            DrawGrid(g);
                        }

                        DrawBorder(g);

                        DrawInformationString(g);

                        // Draw on the screen.
                        e.Graphics.DrawImage(b, 0, 0);

                        // Memory management.
                        b.Dispose();
                        g.Dispose();
                    }
                }
            
        }
        /// <summary>
        /// draws a string in the middle of the control
        /// </summary>
        /// <param name="g"></param>
        protected void DrawInformationString(Graphics g)
        {
            Matrix matrix = new Matrix();

            // Measure the length 
            SizeF measure = g.MeasureString(m_informationString, this.Font);
            if (measure.Width <= 0)
            {
                matrix.Dispose();
                return;
            }
            SolidBrush b = new SolidBrush(this.ForeColor);

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;

            // Set the rendering engine 
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Position the string in the control.
            matrix.Scale((float)Width / measure.Width / 2, ((float)Width / measure.Width) / 2, MatrixOrder.Append);
            // The scale is applied first and the translation appended after, so the centred text
            // is scaled about its own origin and then moved to the control's midpoint.
            matrix.Translate((float)(Width / 2), (float)(Height / 2), MatrixOrder.Append);

            // Transform the graphics2D object.
            g.Transform = matrix;

            // Drawing at (0,0) with centre alignment puts the string's centre on the translated
            // origin, which is the control centre.
            g.DrawString(m_informationString, this.Font, b, 0, 0, sFormat);

            // Reset the transform.            
            g.ResetTransform();

            // Memory management.
            sFormat.Dispose();
            matrix.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// draws a border around the control. there is no size control so it cannot be expanded.
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawBorder(Graphics g)
        {
            // Create a Pen.
            Pen borderPen = new Pen(m_borderColor, 2);

            // Draw a border around the scan area.            
            ControlPaint.DrawBorder(g, this.ClientRectangle, BorderColor, ButtonBorderStyle.Outset);

            // Memory management.
            borderPen.Dispose();
        }

        /// <summary>
        /// draws grid lines in the control dividing it into equal cell like spaces
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawGrid(Graphics g)
        {
            // Create a pen to draw lines.
            Pen gPen = new Pen(m_gridColor);

            if (m_drawGrid)
            {

                // Draw the verticals.
                for (float i = 0; i < m_gridSize.Width; i++)
                {
                    // Lines are drawn at the left or top edge of each column or row, starting at
                    // 0. The far edge is left to the border.
                    g.DrawLine(gPen, i * ((float)Width / (float)m_gridSize.Width), 0, i * ((float)Width / (float)m_gridSize.Width), Height);
                }

                for (float i = 0; i < m_gridSize.Height; i++)
                {
                    g.DrawLine(gPen, 0, i * ((float)Height / (float)m_gridSize.Height), Width, i * ((float)Height / (float)m_gridSize.Height));
                }
            }

            // Memory management.
            gPen.Dispose();
        }

        /// <summary>
        /// this function fills sa cell (drawn as a graphicspath) in the currently selected color. called by DrawCells.
        /// if the cell is selected toggle then the fill color will be the selected color, else the fill color will be the "control" color
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cellPath"></param>
        protected void FillCell(Graphics g, GraphicsPath cellPath)
        {
            FillCell(g, cellPath, CellsSelectedColor);
        }
        protected void FillCell(Graphics g, GraphicsPath cellPath, Color color)
        {
            using (SolidBrush fillBrush = new SolidBrush(color))
            {
                g.FillPath(fillBrush, cellPath);
            }

        }
        /// <summary>
        /// this function colors the cell border depending on the set color
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cellPath"></param>
        protected void DrawCellBorder(Graphics g, GraphicsPath cellPath)
        {
            // Draw the cell's border
            using (Pen cellPen = new Pen(GridColor))
            {
                g.DrawPath(cellPen, cellPath);
            }
        }

        /// <summary>
        /// this function draws a cell's string in a cell in the middle of the cell. it takes into consideration if the string is supposed to be rotated.
        /// if the control has an on mouse over on the cell with a fill. the string will be colored in accordance to that cell's fill color
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cell"></param>
        protected void DrawCellString(Graphics g, GridCell cell)
        {
            DrawCellString(g, cell, this.ForeColor);
        }
        protected virtual void DrawCellString(Graphics g, GridCell cell, Color textColor)
        {

            StringFormat sFormat = new StringFormat();

            // Set string format.
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;

            if (cell != null)
            {
                // The cell decides its own text direction, which lets labels be rotated per cell.
                cell.SetStringFormatDirection(sFormat);
            }
            // Set the rendering engine 
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The cell's text is laid out in the rectangle for its zero-based Location, whichever
            // direction is set.
            if (cell != null)
            {
                using (SolidBrush textBrush = new SolidBrush(textColor))
                {
                    g.DrawString(cell.Text, this.Font, textBrush, GetRectangleFromLocation(cell.Location), sFormat);
                }
            }

            // Reset the transform.            
            g.ResetTransform();

            sFormat.Dispose();
        }

        /// <summary>
        /// this function calculates the location of a given cell, and is used to determine if the intended region to be filled is already taken up by a cell.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public virtual RectangleF GetRectangleFromLocation(int location)
        {            
            // Cell size is fractional, so cells tile the client area exactly. For example, Width
            // 100 over 3 columns gives 33.33 per column instead of leaving a 1-pixel strip.
            float cellsWidth = (float)Width / CellsGridSize.Width;
            float cellsHeight = (float)Height / CellsGridSize.Height;

            int height = 0, width = 0;
            // Location is a zero-based index into the grid. Horizontal fills row by row, so in a
            // 4x3 grid location 6 is column 2, row 1. Vertical fills column by column, so location
            // 6 is column 2, row 0.
            if (m_cellsDirection == CellsDirection.Horizontal)
            {
                width = location % CellsGridSize.Width;
                height = location / CellsGridSize.Width;
            }
            else
            {
                height = location % CellsGridSize.Height;
                width = location / CellsGridSize.Height;
            }
            return new RectangleF(cellsWidth * width, cellsHeight * height, cellsWidth, cellsHeight);
        }
        /// <summary>
        /// called by clientmousedown. returns the cell which is within the supplied point.
        /// </summary>
        /// <param name="clickLocation"></param>
        /// <returns></returns>
        protected GridCell GetCellFromScreen(PointF clickLocation)
        {
            // The click is mapped to a row and column with truncating division. Points past the
            // right or bottom edge produce an index outside the grid.
            int height = (int)(clickLocation.Y / ((float)Height / CellsGridSize.Height));
            int width = (int)(clickLocation.X / ((float)Width / CellsGridSize.Width));
            int location = 0;
            if (m_cellsDirection == CellsDirection.Horizontal)
            {
                // The result is one greater than the zero-based index used by
                // GetRectangleFromLocation. In a 4-wide horizontal grid, a click in row 1, column
                // 2 asks the list for cell 7.
                location = height * CellsGridSize.Width + width + 1;
            }
            else
            {
                location = width * CellsGridSize.Height + height + 1;
            }
            return m_cellsList.GetCell(location);
        }

        /// <summary>
        /// this is a local calculation for getting the coordinates of a given cell. only used for cell drawing.
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        protected GraphicsPath GetCellPath(GridCell cell)
        {
            float cellsWidth = (float)Width / CellsGridSize.Width;
            float cellsHeight = (float)Height / CellsGridSize.Height;

            ArrayList cellOutlinePoints = new ArrayList();
            if (m_cellsDirection == CellsDirection.Horizontal)
            {
                getCellPointsHorizontal(cell, cellsWidth, cellsHeight, ref cellOutlinePoints);
            }
            else
                getCellPointsVertical(cell, cellsWidth, cellsHeight, ref cellOutlinePoints);

            // 4. path
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            // AddLines needs a typed PointF array, so the untyped ArrayList entries are unboxed
            // one by one.
            PointF[] points = new PointF[cellOutlinePoints.Count];
            for (int i = 0; i < cellOutlinePoints.Count; i++)
            {
                points[i] = (PointF)cellOutlinePoints[i];

            }
            path.AddLines(points);


            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// a local function that calculates the coordinates for a given cell based on its chosen direction
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="cellsWidth"></param>
        /// <param name="cellsHeight"></param>
        /// <param name="cellOutlinePoints"></param>
        private void getCellPointsHorizontal(GridCell cell, float cellsWidth, float cellsHeight, ref ArrayList cellOutlinePoints)
        {
            // 1. Calculate vertices
            int locationWidth = cell.Location % CellsGridSize.Width;
            int locationHeight = cell.Location / CellsGridSize.Width;

            // The end position (Location + Size) is the first slot after the cell. Its column and
            // row give where a wrapped cell ends on a later row.
            int toLocationWidth = (cell.Location + cell.Size) % CellsGridSize.Width;
            int toLocationHeight = (cell.Location + cell.Size) / CellsGridSize.Width;

            cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth), cellsHeight * locationHeight));

            // if this is not the end...
            if (locationWidth + cell.Size <= CellsGridSize.Width)
            {
                cellOutlinePoints.Add(new PointF((locationWidth + cell.Size) * cellsWidth, cellsHeight * locationHeight));
                cellOutlinePoints.Add(new PointF((locationWidth + cell.Size) * cellsWidth, cellsHeight * (locationHeight + 1)));
                cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth), cellsHeight * (locationHeight + 1)));
            }
            else
            {
                // When the cell runs past the end of the row, the outline becomes a polygon. It
                // goes from the start along the rest of the first row to the right edge, then down
                // to the row where the cell ends.
                cellOutlinePoints.Add(new PointF(Width, cellsHeight * locationHeight));

                int cellHeight = (toLocationHeight - locationHeight);
                cellOutlinePoints.Add(new PointF(Width, cellsHeight * (locationHeight + cellHeight)));

                // If the cell ends exactly on a row boundary, the bottom edge runs across the full
                // width. The notch back to the start column is added only when the cell did not
                // start at column 0.
                if (toLocationWidth % CellsGridSize.Width == 0)
                {
                    cellOutlinePoints.Add(new PointF(0, cellsHeight * (locationHeight + cellHeight)));
                    cellOutlinePoints.Add(new PointF(0, cellsHeight * (locationHeight + 1)));
                    if (locationWidth != 0)
                    {
                        cellOutlinePoints.Add(new PointF(locationWidth * cellsWidth, cellsHeight * (locationHeight + 1)));
                    }
                }
                else
                {
                    // If the cell ends mid-row, the outline steps in at the end column, covers the
                    // partial last row, and then returns along the left edge to the bottom of the
                    // first row.
                    cellOutlinePoints.Add(new PointF(((cell.Location + cell.Size) % CellsGridSize.Width) * cellsWidth, cellsHeight * (locationHeight + cellHeight)));
                    cellOutlinePoints.Add(new PointF(((cell.Location + cell.Size) % CellsGridSize.Width) * cellsWidth, cellsHeight * (locationHeight + cellHeight + 1)));
                    cellOutlinePoints.Add(new PointF(0, cellsHeight * (locationHeight + cellHeight + 1)));
                    cellOutlinePoints.Add(new PointF(0, cellsHeight * (locationHeight + 1)));
                    cellOutlinePoints.Add(new PointF(cellsWidth * ((cell.Location % CellsGridSize.Width)), cellsHeight * (locationHeight + 1)));
                }

            }
        }

        /// <summary>
        /// a local function that calculates the coordinates for a given cell based on its chosen direction
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="cellsWidth"></param>
        /// <param name="cellsHeight"></param>
        /// <param name="cellOutlinePoints"></param>
        private void getCellPointsVertical(GridCell cell, float cellsWidth, float cellsHeight, ref ArrayList cellOutlinePoints)
        {
            // 1. Calculate vertices
            int locationWidth = cell.Location / CellsGridSize.Height;
            int locationHeight = cell.Location % CellsGridSize.Height;

            int toLocationWidth = (cell.Location + cell.Size) / CellsGridSize.Height;
            int toLocationHeight = (cell.Location + cell.Size) % CellsGridSize.Height;

            // In vertical direction a cell never spans into the next column; the end column is
            // pinned to the start column. For example, with Height 4, a cell at location 2 of size
            // 3 is drawn from row 2 down to row 5 in column 0, extending below the grid.
            if (locationWidth != toLocationWidth)
            {
                toLocationWidth = locationWidth;
            }

            // left 
            cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth), cellsHeight * locationHeight));
            // bottom
            cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth), cellsHeight * ((locationHeight + cell.Size))));
            // right
            cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth + 1), cellsHeight * (locationHeight + cell.Size)));
            // top
            cellOutlinePoints.Add(new PointF(cellsWidth * (locationWidth + 1), cellsHeight * (locationHeight)));

        }

        protected void GridControl_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        public enum CellsDirection : int
        { 
            Horizontal,
            Vertical
        }

    }

}
