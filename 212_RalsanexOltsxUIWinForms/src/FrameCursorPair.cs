/*
 * Steps two frame cursors in lockstep, so each step gives a pair of frame numbers, Frame1 and
 * Frame2, that are shown together. Construction resets both cursors, and MoveNext advances both
 * until either one runs out.
 */
namespace Ralsanex.Oltsx.UI.WinForms
{
    public class FrameCursorPair
    {
        private readonly IFrameCursor cursor1;
        private readonly IFrameCursor cursor2;
        private readonly bool hasOnlyOneFrame;

        public FrameCursorPair(IFrameCursor cursor1, IFrameCursor cursor2)
        {
            this.cursor1 = cursor1;
            this.cursor2 = cursor2;

            // True only when both cursors are single fixed indexes, so the pair yields the same
            // two frames at every step.
            this.hasOnlyOneFrame = this.cursor1 is FrameIndex && this.cursor2 is FrameIndex;

            this.Reset();
        }

        public int Frame1
        {
            get { return this.cursor1.Current; }
        }

        public int Frame2
        {
            get { return this.cursor2.Current; }
        }

        public IFrameCursor Cursor1
        {
            get { return this.cursor1; }
        }

        public IFrameCursor Cursor2
        {
            get { return this.cursor2; }
        }

        public bool HasOnlyOneFrame
        {
            get { return this.hasOnlyOneFrame; }
        }

        public bool MoveNext()
        {
            // The && short-circuits: once cursor1 reports its end, cursor2 is not advanced on that
            // call.
            return this.cursor1.MoveNext() && this.cursor2.MoveNext();
        }

        public void Reset()
        {
            this.cursor1.Reset();
            this.cursor2.Reset();
        }
    }
}
