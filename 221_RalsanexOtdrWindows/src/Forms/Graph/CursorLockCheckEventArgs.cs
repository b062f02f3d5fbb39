using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Data of a marker move asked for (by mouse or keys), before the lock rules of the markers
    /// decide where each selected marker goes.
    /// </summary>
    [CLSCompliant(false)]
    public class CursorLockCheckEventArgs : EventArgs
    {
        public CursorTool Cursor { get; set; }

        public double NewValue { get; set; }
    }
}
