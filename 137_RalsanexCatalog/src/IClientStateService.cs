namespace Ralsanex.Catalog
{
    /// <summary>
    /// Hands out the display state of topic elements, the start item, menu items and status items
    /// (the UI shell registers the implementation).
    /// </summary>
    public interface IClientStateService
    {
        ITopicElementState GetTopicElementState(ITopicElement topicElement);
        IStartItemState GetStartItemState();
        IMenuItemState GetMenuItemState(MenuItem menuItem);
        IStatusItemState GetStatusItemState(StatusItem statusItem);
    }
}
