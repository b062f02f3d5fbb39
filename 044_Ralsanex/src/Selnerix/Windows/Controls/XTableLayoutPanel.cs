using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
// Declared under the Kernos name of Windows.Controls, the one the tree names it by (this half is one namespace with it).
namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Table layout panel that draws its cell borders in BorderColor and passes arrow keys to a
    /// NavigableContainerManager.
    /// </summary>
    public class XTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
    {
        private NavigableContainerManager m_navigableContainerManager;

        private Color m_borderColor = RalsanexColors.WindowBackground;
        private Color m_selectedControlColor = Color.Empty;
        private bool m_customBorderColorEnabled = true;
        private System.Collections.Generic.List<Rectangle> m_cellBounds = new System.Collections.Generic.List<Rectangle>();

        private System.ComponentModel.IContainer components = null;

        public XTableLayoutPanel()
        {
            // Runs first so that components exists before anything else uses it.
            InitializeComponent();

            //Create the NavigableContainerManager
            m_navigableContainerManager = new NavigableContainerManager(this);

            //Enable double buffering for the panel
            this.SetStyle(ControlStyles.UserPaint, true);
            // With UserPaint, background and cells are drawn in WM_PAINT only and buffered, so the
            // border redraw does not flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Constructor for a container that holds other controls, exposing the peroperty
        /// SelectedControlColor.  This constructor registers itself with the designer's
        /// container, and if you then pass that container into the constructor for a container
        /// that it holds (for example, if you drop a DataEntryGroup inside a DataEntryForm)
        /// then both will be listed together in the tray and neither will become unavailable
        /// for display in the design-mode editor.
        /// </summary>
        public XTableLayoutPanel(IContainer container)
        {
            //Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Registration with the designer container comes first; the rest matches the
            // parameterless constructor.
            InitializeComponent();

            //Create the NavigableContainerManager
            m_navigableContainerManager = new NavigableContainerManager(this);
            //Enable double buffering for the panel
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }
        private void DrawCellBorders(Rectangle cellBorder, Graphics g)
        {
            Color borderColor = this.m_borderColor;

            // A zero-width pen always draws a single device pixel, whatever the Graphics
            // transform.
            using (Pen p = new Pen(borderColor, 0.0f))
            {
                p.Alignment = PenAlignment.Center;
                p.DashStyle = DashStyle.Solid;

                g.DrawRectangle(p, cellBorder);
            }
        }
        /// <summary>
        /// Intercepts the keeypad navigation arrow Keys 
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            //Override default functionality if KeypadClick functionality
            if (m_navigableContainerManager.ProcessDialogKey(keyData))
                return true;

            //No keypad navigation defined so allow the base control to process the arrow key
            return base.ProcessDialogKey(keyData);

        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A zero width or height is skipped because a Bitmap cannot be created with that size.
            if (this.CellBorderStyle == TableLayoutPanelCellBorderStyle.Single && CustomBorderColorEnabled && this.Width > 0 && this.Height > 0)
            {
                using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                {
                    using (Graphics overlay = Graphics.FromImage(bmp))
                    {
                        PaintEventArgs overlayE = new PaintEventArgs(overlay, e.ClipRectangle);
                        // Cleared first because base.OnPaintBackground raises OnCellPaint for each
                        // cell, which refills this list during the call.
                        m_cellBounds.Clear();
                        base.OnPaintBackground(overlayE);
                        // Custom borders are drawn after the base pass, so they cover the standard
                        // lines it painted.
                        foreach (Rectangle rect in m_cellBounds)
                        {
                            DrawCellBorders(rect, overlay);
                        }
                        // The whole frame is copied to the screen at once, so the standard and
                        // custom lines never show separately.
                        e.Graphics.DrawImage(bmp, 0, 0, this.Width, this.Height);
                    }
                }
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }
        protected override void OnCellPaint(TableLayoutCellPaintEventArgs e)
        {
            base.OnCellPaint(e);
            // Only records the rectangle; the drawing happens later in OnPaintBackground.
            if (this.CellBorderStyle == TableLayoutPanelCellBorderStyle.Single && CustomBorderColorEnabled)
            {
                Graphics g = e.Graphics;

                // Thinnest single pixel outline is used, per issue with Accessibility
                // Resource: "Cell Structure" section of http://msdn.microsoft.com/en-us/library/system.windows.forms.tablelayoutcellborderstyle.aspx
                int penWidth = 1;
                // Follow from original case, which is similar to DataGridView border/line alignment
                Rectangle newBorder = new Rectangle(e.CellBounds.X - (penWidth + 1) / 2, e.CellBounds.Y - (penWidth + 1) / 2, e.CellBounds.Width + (penWidth + 1) / 2, e.CellBounds.Height + (penWidth + 1) / 2);
                // With penWidth 1, the offset (1+1)/2 is 1, so a cell at (10,20,50,30) becomes
                // (9,19,51,31) and covers the shared grid line.
                m_cellBounds.Add(newBorder);
            }
        }

        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "242, 242, 242")]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                m_borderColor = value;
                // Repaints even when the colour has not changed.
                Invalidate();
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedControlColor
        {
            // Reads through to the manager so the value shown always matches the one it uses; the
            // field is the fallback once the manager is disposed.
            get
            {
                if (m_navigableContainerManager != null)
                {
                    m_selectedControlColor = m_navigableContainerManager.SelectedControlColor;
                }
                return m_selectedControlColor;
            }
            set
            {
                // Stored both in the manager and locally so the value survives the manager being
                // released in Dispose.
                if (m_navigableContainerManager != null)
                {
                    m_navigableContainerManager.SelectedControlColor = value;
                }
                m_selectedControlColor = value;
            }
        }

        /// <summary>
        /// Specifies if drawing black for the inner cell border should be suppressed.
        /// </summary>
        /// <value>
        /// True if the default drawing for the inner cell border, any black color, 
        /// should be suppressed; otherwise, false. The default is true.
        /// </value>
        /// <remarks>
        /// For future consideration, this property has similar meaning to a custom BorderColorEnabled property 
        /// on the XDataGridView.
        /// </remarks>
        [Category("Appearance"), Browsable(true), DefaultValue(true)]
        public bool CustomBorderColorEnabled
        {
            get { return m_customBorderColorEnabled; }
            set
            {
                // Invalidates only on a real change, to avoid needless repaints.
                if (m_customBorderColorEnabled != value)
                {
                    m_customBorderColorEnabled = value;
                    Invalidate();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_navigableContainerManager != null)
                {
                    m_navigableContainerManager.Dispose();
                    // Set to null so that SelectedControlColor falls back to its cached field
                    // after disposal.
                    m_navigableContainerManager = null;
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion Component Designer generated code
    }
}
