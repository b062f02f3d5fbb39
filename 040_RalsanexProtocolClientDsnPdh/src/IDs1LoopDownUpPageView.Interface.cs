/*
 * A loop down/up page view with two text items: progress and result.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopDownUpPageView : IApplicationViewContent
    {
        ITextViewItem Progress { get; }
        ITextViewItem Result { get; }
    }
}
