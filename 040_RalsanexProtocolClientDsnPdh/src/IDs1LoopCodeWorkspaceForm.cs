using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Workspace form of the DS1 loop-up and loop-down results, closed by its Close button.
    /// </summary>
    public interface IDs1LoopCodeWorkspaceForm : ICloseWorkspaceForm, IDs1LoopCodeWorkspaceFormView
    {
        /// <summary>
        /// The title bar text: the one both the close view and the loop code view name.
        /// </summary>
        new ITextViewItem TitleBarText { get; }
    }
}
