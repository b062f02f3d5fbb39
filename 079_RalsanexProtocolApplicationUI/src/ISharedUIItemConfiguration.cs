namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The configuration a shared UI item (tool bar, side bar, page folder item...) is applied.
    /// </summary>
    public interface ISharedUIItemConfiguration
    {
    }
}
