/*
 * A workspace form view whose only addition is a title bar text item.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1LoopCodeWorkspaceFormView : IApplicationViewContent
    {
        ITextViewItem TitleBarText { get; }
    }
}
