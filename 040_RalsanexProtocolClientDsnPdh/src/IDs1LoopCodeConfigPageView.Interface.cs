/*
 * A loop-code configuration page built from three groups of ten text items: code names, loop-up
 * entries and loop-down entries. Each group is numbered 1 to 10, so the same number appears once
 * in each group.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopCodeConfigPageView : IApplicationViewContent
    {
        /// <summary>
        /// Numbering starts at 1, so code that indexes from a zero-based array must add one; for
        /// example, index 0 maps to CodeName1 and index 9 maps to CodeName10.
        /// </summary>
        ITextViewItem CodeName1 { get; }

        ITextViewItem CodeName2 { get; }

        ITextViewItem CodeName3 { get; }

        ITextViewItem CodeName4 { get; }

        ITextViewItem CodeName5 { get; }

        ITextViewItem CodeName6 { get; }

        ITextViewItem CodeName7 { get; }

        ITextViewItem CodeName8 { get; }

        ITextViewItem CodeName9 { get; }

        ITextViewItem CodeName10 { get; }

        /// <summary>
        /// Loop-up entries, numbered 1 to 10 like the code names.
        /// </summary>
        ITextViewItem LoopUpEntry1 { get; }

        ITextViewItem LoopUpEntry2 { get; }

        ITextViewItem LoopUpEntry3 { get; }

        ITextViewItem LoopUpEntry4 { get; }

        ITextViewItem LoopUpEntry5 { get; }

        ITextViewItem LoopUpEntry6 { get; }

        ITextViewItem LoopUpEntry7 { get; }

        ITextViewItem LoopUpEntry8 { get; }

        ITextViewItem LoopUpEntry9 { get; }

        ITextViewItem LoopUpEntry10 { get; }

        /// <summary>
        /// Loop-down entries, numbered 1 to 10 in the same way.
        /// </summary>
        ITextViewItem LoopDownEntry1 { get; }

        ITextViewItem LoopDownEntry2 { get; }

        ITextViewItem LoopDownEntry3 { get; }

        ITextViewItem LoopDownEntry4 { get; }

        ITextViewItem LoopDownEntry5 { get; }

        ITextViewItem LoopDownEntry6 { get; }

        ITextViewItem LoopDownEntry7 { get; }

        ITextViewItem LoopDownEntry8 { get; }

        ITextViewItem LoopDownEntry9 { get; }

        ITextViewItem LoopDownEntry10 { get; }
    }
}
