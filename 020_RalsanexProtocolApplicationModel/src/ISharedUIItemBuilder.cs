namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// A builder of a shared UI item, held by an item manager without knowing the item type.
    /// </summary>
    public interface ISharedUIItemBuilder {
    }

    /// <summary>
    /// The builder typed by the item it builds and the item's configuration.
    /// </summary>
    public interface ISharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration> : ISharedUIItemBuilder
        where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
        where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration {
    }
}
