/*
 * Cursor that stands on one fixed frame: Current is the given frame, MoveNext always succeeds and
 * Reset does nothing.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// Represents cursor with only one index.
    /// </summary>
    public class FrameIndex : IFrameCursor
    {
        private readonly int current = -1;

        public FrameIndex(int frame)
        {
            this.current = frame;
        }

        public int Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            // It never reports an end, so a pair built from two of these never ends on its own.
            return true;
        }

        public void Reset()
        {
        }

        public bool Includes(int frame)
        {
            return frame == this.current;
        }
    }
}
