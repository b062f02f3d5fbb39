using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>Data of one tick of a continuous marker move: how many steps to move.</summary>
    public class CursorTimerEventArgs : EventArgs
    {
        public CursorTimerEventArgs(int step)
        {
            this.Step = step;
        }

        public int Step { get; private set; }
    }
}
