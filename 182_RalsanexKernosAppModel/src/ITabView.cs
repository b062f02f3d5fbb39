namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A view hosted in a tab: told whether its tab is the selected one.
    /// </summary>
    public interface ITabView
    {
        bool IsSelectedTab { get; set; }
    }
}
