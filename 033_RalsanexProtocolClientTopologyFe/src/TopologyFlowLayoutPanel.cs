using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    /// <summary>
    /// The flow panel that holds the topology buttons of TopologySelectionAppControl, painted with a vertical
    /// gradient from GradientStartColor to GradientEndColor over its top GradientHeight pixels.
    /// </summary>
    // Declared nowhere; written from the designer of TopologySelectionAppControl.
    public class TopologyFlowLayoutPanel : FlowLayoutPanel
    {
        public TopologyFlowLayoutPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Color GradientStartColor { get; set; }

        public Color GradientEndColor { get; set; }

        public int GradientHeight { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            int height = System.Math.Min(GradientHeight, Height);
            if (height <= 0 || Width <= 0)
            {
                return;
            }

            var bounds = new Rectangle(0, 0, Width, height);
            using (var brush = new LinearGradientBrush(bounds, GradientStartColor, GradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
        }
    }
}
