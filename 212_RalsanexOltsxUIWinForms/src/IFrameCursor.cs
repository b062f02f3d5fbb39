namespace Ralsanex.Oltsx.UI.WinForms
{
    /// <summary>
    /// Frames of one of the two sequences of a FrameCursorPair (FrameIndex, FrameRange).
    /// </summary>
    public interface IFrameCursor
    {
        int Current { get; }

        bool MoveNext();

        void Reset();

        bool Includes(int frame);
    }
}
