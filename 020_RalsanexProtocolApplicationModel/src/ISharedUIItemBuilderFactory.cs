/*
 * Creates a builder typed by both a shared UI item and its configuration. The item must implement
 * ISharedUIItem over that configuration type, which ties the two type arguments together.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;

    using Ralsanex.Protocol.Application.UI;

    public interface ISharedUIItemBuilderFactory {

        ISharedUIItemBuilder<TSharedUItem, TSharedUIItemConfiguration> CreateSharedUIItemBuilder<TSharedUItem, TSharedUIItemConfiguration>()
            where TSharedUItem : class, ISharedUIItem<TSharedUIItemConfiguration>
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration;
    }
}
