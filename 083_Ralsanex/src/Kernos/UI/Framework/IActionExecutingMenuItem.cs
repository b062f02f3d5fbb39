namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A menu item that runs an action when clicked, as the menu item service hands it out.
    /// </summary>
    public interface IActionExecutingMenuItem : Controls.IMenuItem
    {
    }
}
