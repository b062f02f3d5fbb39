/*
 * Cursor over the inclusive frame range first..last that moves one frame per MoveNext, starting
 * again after construction or Reset.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// Represents cursor compound by a range of indexes.
    /// </summary>
    public class FrameRange : IFrameCursor
    {
        private readonly int first;
        private readonly int last;
        private int current;

        public FrameRange(int first, int last)
        {
            this.first = first;
            this.last = last;
            // -1 means "before the first frame", so Current reads -1 until the first MoveNext.
            this.current = -1;
        }

        public int Current
        {
            get { return this.current; }
        }

        public int First
        {
            get { return this.first; }
        }

        public int Last
        {
            get { return this.last; }
        }

        public bool MoveNext()
        {
            // Example with first 3 and last 5: successive calls give 3, 4 and 5, then false, and
            // Current stays 5 until Reset.
            if (this.current == this.last)
            {
                return false;
            }

            this.current = this.current == -1 ? this.first : this.current + 1;
            return true;
        }

        public void Reset()
        {
            this.current = -1;
        }

        public bool Includes(int frame)
        {
            return frame >= first && frame <= last;
        }
    }
}
