using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Adds items to the main form's tool bar at a cell of its grid, each running its action when
    /// pressed and drawn with the image of its state.
    /// </summary>
    public interface IToolBarBuilderService
    {
        ToolBarItemID Add(string name, string text, GridPosition position, Image normalImage, Image pressedImage,
                          Image disabledImage, Image hoverImage, Ralsanex.Kernos.Framework.Core.Action action);
        ToolBarItemID Add(string name, string text, GridPosition position, Image image, Ralsanex.Kernos.Framework.Core.Action action);
        void Remove(ToolBarItemID id);
    }
}
