using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The size of one cell of the tool bar's grid, in pixels.
    /// </summary>
    public interface IToolBarLayoutConfigurationService
    {
        Size GridCellSize { get; set; }
    }
}
