namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// An item of the main form's tool bar.
    /// </summary>
    public interface IToolBarItem
    {
        ToolBarItemID ID { get; }
        string Text { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        Controls.ImageAndTextRelation ImageTextRelation { get; set; }
    }
}
