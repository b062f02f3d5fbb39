namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// An item of the main form's menu bar.
    /// </summary>
    public interface IMenuItem
    {
        MenuItemID ID { get; }
        string Text { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}
