namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A tool bar item that runs its action when pressed.
    /// </summary>
    public interface IActionExecutingToolBarItem : IToolBarItem
    {
        Ralsanex.Kernos.Framework.Core.Action Action { get; set; }
    }
}
