/*
 * Panel whose background is a horizontal linear gradient, from a start color at the left edge to
 * an end color at the right edge. Setting either color invalidates the panel, so the next paint
 * uses it. Each background paint renders the gradient into an off-screen bitmap the size of the
 * panel, then copies that bitmap onto the client area.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public partial class  GradientStrip : Panel
    {
        private NavigableContainerManager m_navigableContainerManager;
        private Color m_gradientStartColor = Color.FromArgb(205, 220, 235);
        private Color m_gradientEndColor = RalsanexColors.WindowBackground;

        public GradientStrip()
        {
            InitializeComponent();
            m_navigableContainerManager = new NavigableContainerManager(this);
        }

        public Color GradientStartColor
        {
            get
            {
                return m_gradientStartColor;
            }
            set
            {
                m_gradientStartColor = value;
                Invalidate();
            }
        }

        public Color GradientEndColor
        {
            get
            {
                return m_gradientEndColor;
            }
            set
            {
                m_gradientEndColor = value;
                Invalidate();
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A Bitmap cannot be created with a zero width or height, so when the panel is
            // collapsed the background is simply not painted.
            if (Width > 0 && Height > 0)
            {
                using (Bitmap gB = new Bitmap(Width, Height))
                using (Graphics g = Graphics.FromImage(gB))
                {
                    DrawGradient(g);
                    e.Graphics.DrawImage(gB, ClientRectangle);
                }
            }
        }

        private void DrawGradient(Graphics graphics)
        {
            DrawBackground(graphics);
        }

        private void DrawBackground(Graphics graphics)
        {
            // Clearing to white first means any transparency in the gradient colors blends with
            // white instead of with the new bitmap's empty pixels.
            graphics.Clear(Color.White);
            Rectangle rc = new Rectangle(0, 0, Width, Height);
            Color startColor = m_gradientStartColor;
            Color endColor = m_gradientEndColor;
            Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rc, startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            graphics.FillRectangle(brush, rc);
            brush.Dispose();
        }
    }
}
