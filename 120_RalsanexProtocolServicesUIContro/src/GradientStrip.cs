/*
 * Panel whose background is a horizontal gradient, going from GradientStartColor at the left edge
 * to GradientEndColor at the right. Changing either color invalidates the panel, and the next
 * background paint draws the gradient onto an off-screen bitmap the size of the panel, then copies
 * that bitmap into the client area. The base background painting is not called. The panel also
 * creates a NavigableContainerManager bound to itself and frees its component container when
 * disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.Services.UI.Controls
{
  public partial class GradientStrip : System.Windows.Forms.Panel
  {
    #region NON-DESIGNER MEMBERS
        private Color m_gradientStartColor = Color.FromArgb(205, 220, 235);
        private Color m_gradientEndColor = RalsanexColors.WindowBackground;
    #endregion

    #region NON-DESIGNER CONSTRUCTORS

        public GradientStrip()
        {
            InitializeComponent();
            m_navigableContainerManager = new NavigableContainerManager(this);
        }
    #endregion

    #region NON-DESIGNER METHODS

        public Color GradientStartColor
        {
            get { return m_gradientStartColor; }
            set
            {
                m_gradientStartColor = value;
                Invalidate();
            }
        }

        public Color GradientEndColor
        {
            get { return m_gradientEndColor; }
            set
            {
                m_gradientEndColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A zero width or height is skipped because neither the Bitmap nor the gradient brush can
        /// be built with an empty size.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
    {
      // Only paint when the panel has a visible area.
      if (Width > 0 && Height > 0)
      {
        // Create a cache bitmap, and a graphics object for it.
        Bitmap surface = new Bitmap(Width, Height);

        try
        {
          Graphics blockBackground = Graphics.FromImage(surface);
          try
          {
            // Draw the gradient.
            DrawGradient(blockBackground);

            // Draw the cached bitmap on the panel
            e.Graphics.DrawImage(surface, ClientRectangle);
          }
          finally
          {
            if (blockBackground != null)
              blockBackground.Dispose();
          }
        }
        finally
        {
          if (surface != null)
            surface.Dispose();
        }
      }
    }

    #endregion

    #region NON-DESIGNER FUNCTIONS
   private void DrawGradient(Graphics graphics)
   {
       DrawBackground(graphics);
   }

   private void DrawBackground(Graphics graphics)
   {
       // The gradient covers the whole area, so this white shows through only where a gradient
       // color has alpha below 255.
       graphics.Clear(Color.White);

       Rectangle drawingArea = new Rectangle(0, 0, Width, Height);

       Color start = m_gradientStartColor;

       Color end = m_gradientEndColor;

       System.Drawing.Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(drawingArea, start, end, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
        
       graphics.FillRectangle(brush, drawingArea);

       //dispose of brush object to prevent GDI resource leak
       brush.Dispose();
   }

    #endregion

    private NavigableContainerManager m_navigableContainerManager;

    /// <summary>
    /// Frees the component container made in InitializeComponent, and only on an explicit dispose,
    /// not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
  }
}
