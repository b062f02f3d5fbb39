using System.Drawing;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The injection level of a trace (the level of the signal launched into the fiber, in dB), with
    /// the colour and width (pixels) it is shown with and whether it is shown.
    /// </summary>
    public class InjectionLevel
    {
        public InjectionLevel()
        {
            this.Value = double.NaN;
            this.Color = Color.Lime;
            this.Width = 1;
        }

        public bool Visible { get; set; }

        public double Value { get; set; }

        public Color Color { get; set; }

        public int Width { get; set; }

        /// <summary>The range the injection level is expected in (dB), as the MXP exports (203, 205) set it.</summary>
        public double MinValue { get; set; } = double.NaN;

        public double MaxValue { get; set; } = double.NaN;
    }
}
