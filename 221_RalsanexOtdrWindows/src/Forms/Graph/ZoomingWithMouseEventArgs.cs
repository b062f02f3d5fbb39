using System;
using System.Drawing;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>Data of a zoom dragged with the mouse, before it applies: the rectangle (pixels), which a handler may change.</summary>
    public class ZoomingWithMouseEventArgs : EventArgs
    {
        public ZoomingWithMouseEventArgs(Rectangle targetRectangle)
        {
            this.TargetRectangle = targetRectangle;
        }

        public Rectangle TargetRectangle { get; set; }
    }
}
