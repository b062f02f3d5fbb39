/*
 * Paints a panel filled with a chosen color, outlined in the fore color, with its caption set
 * vertically and turned upside down so it reads bottom to top. Each paint draws into an off-screen
 * bitmap, then copies it to the screen in one call; setting either property invalidates the
 * control so it repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class InterfacePanel : System.Windows.Forms.UserControl
	{
        // Variables
        private Color m_interfacePanelColor = SystemColors.Control;
        private String m_interfacePanelString = "Interface";

        /// <summary>
        /// Gets or sets the interface panel back color
        /// </summary>
        [
        DefaultValue("Interface"),
        Description("Gets or sets the interface panel back color")
        ]
        public Color InterfacePanelBackColor
        {
            get
            {
                return m_interfacePanelColor;
            }
            set
            {
                m_interfacePanelColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the interface panel string
        /// </summary>
        [
        DefaultValue("Interface"),
        Description("Gets or sets the interface panel string")
        ]
        public String InterfacePanelString
        {
            get
            {
                return m_interfacePanelString;
            }
            set
            {
                m_interfacePanelString = value;
                Invalidate();
            }
        }
        
        #region Constructor, InitializeComponent

        public InterfacePanel()
		{
            // Together these flags make the control paint itself entirely in its Paint handler,
            // with double buffering to reduce flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();

        }

        /// <summary>
        /// The default 32 by 368 size gives a tall, narrow strip that fits the vertical caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "InterfacePanel";            
            this.Size = new System.Drawing.Size(32, 368);           
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SmartModePanel_Paint);

		}

        #endregion    

        #region Event Handlers

        private void SmartModePanel_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            Graphics graphic = Graphics.FromImage(bitmap);

            // All drawing goes to the bitmap first, so the screen only receives the finished
            // image.
            DrawInterfacePanel(graphic);
            // Draw on the screen.
            e.Graphics.DrawImage(bitmap, 0, 0);

            // Memory management.
            bitmap.Dispose();
            graphic.Dispose();
        }

        #endregion

        #region Utility functions

        private void DrawInterfacePanel(Graphics g)
        {
            Pen pen = new Pen(this.ForeColor);
            RectangleF rect = new RectangleF(0, 0, Width, Height);
            SolidBrush brush = new SolidBrush(m_interfacePanelColor);
            g.FillRectangle(brush, rect);
            
            // One is subtracted because a one-pixel pen draws the right and bottom edges at the
            // given coordinate, which would otherwise fall just outside the bitmap.
            g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            DrawInterfaceString(g);
            
            // Memory management.
            pen.Dispose();
            brush.Dispose();
        }

        private void DrawInterfaceString(Graphics g)
        {
            RectangleF rect = new RectangleF(0, 0, Width, Height);
            SolidBrush brush = new SolidBrush(this.ForeColor);
            Matrix matrix = new Matrix();                        
            // Vertical direction runs the text top to bottom; the 180 degree rotation below then
            // makes it read bottom to top.
            StringFormat sFormat = new StringFormat(StringFormatFlags.DirectionVertical);

            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;

            // Rotating about the origin maps (x, y) to (-x, -y), and the translation moves the
            // rectangle back into view: for a 32 by 368 panel, (0, 0) lands at (34, 368) and (32,
            // 368) at (2, 0), a shift of two pixels to the right.
            matrix.Rotate(180.0f, MatrixOrder.Append);            
            matrix.Translate(rect.Width + 2.0f, rect.Height, MatrixOrder.Append);

            // Transform the graphics2D object.
            g.Transform = matrix;
                       
            g.DrawString(m_interfacePanelString, this.Font, brush, rect, sFormat);            

            // Reset the transform.  
            g.ResetTransform();

            // Memory management.
            brush.Dispose();
	        matrix.Dispose();
            sFormat.Dispose();
        }

        #endregion
    }
}
