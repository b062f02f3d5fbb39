/*
 * Two-level configuration for shared UI item builders: the base interface accepts a presenter
 * builder, and the generic one adds a typed item configuration restricted to
 * ISharedUIItemConfiguration classes.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Protocol.Application.UI;

    public interface ISharedUIItemBuilderConfiguration {

        void SetPresenterBuilder(ISharedUIItemPresenterBuilder presenterBuilder);
    }

    public interface ISharedUIItemBuilderConfiguration<TSharedUIItemConfiguration> : ISharedUIItemBuilderConfiguration
        where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration {

        void SetItemConfiguration(TSharedUIItemConfiguration itemConfiguration);
    }
}
