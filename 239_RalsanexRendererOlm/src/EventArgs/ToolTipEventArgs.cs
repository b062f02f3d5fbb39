/*
 * Event data with tooltip text and a position; LinkView shows the tooltip relative to itself,
 * ScaleY(20) pixels above that point.
 */
namespace Ralsanex.Renderer.Olm.EventArgs
{
    using System;

    public class ToolTipEventArgs
        : EventArgs
    {
        public ToolTipEventArgs(string text, int x, int y)
        {
            this.Text = text;
            this.X = x;
            this.Y = y;
        }

        public string Text { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }
    }
}
