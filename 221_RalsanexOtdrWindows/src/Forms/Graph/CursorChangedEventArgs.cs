using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>Data of a marker moved: its new position, in axis values.</summary>
    public class CursorChangedEventArgs : EventArgs
    {
        public CursorChangedEventArgs(double xValue, double yValue)
        {
            this.XValue = xValue;
            this.YValue = yValue;
        }

        public double XValue { get; private set; }

        public double YValue { get; private set; }
    }
}
