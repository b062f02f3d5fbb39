using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>Data of a marker's selection change: whether it is now selected.</summary>
    public class CursorSelectedEventArgs : EventArgs
    {
        public CursorSelectedEventArgs(bool selected)
        {
            this.Selected = selected;
        }

        public bool Selected { get; private set; }
    }
}
