using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// An item of the side bar's page folder, which runs its action when chosen; its look in its
    /// normal, hovered and selected states.
    /// </summary>
    public interface IActionExecutingPageFolderItem
    {
        string Text { get; set; }
        bool Enabled { get; set; }
        Font Font { get; set; }
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
        Color HoverBackColor1 { get; set; }
        Color HoverBackColor2 { get; set; }
        Color SelectedBackColor { get; set; }
        Color SelectedBackColor2 { get; set; }
        Image Image { get; set; }
        ContentAlignment ImageAlign { get; set; }
        ContentAlignment TextAlign { get; set; }
        object Tag { get; set; }
        Ralsanex.Kernos.Framework.Core.Action Action { get; set; }
    }
}
