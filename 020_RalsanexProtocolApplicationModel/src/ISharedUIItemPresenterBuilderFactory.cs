/*
 * Declares a factory for shared UI item presenter builders, each returned as an
 * ISharedUIItemPresenterBuilder whose CreatePresenter takes the shared UI item. The plain
 * overloads name a presenter and a view interface, optionally with a model provider type and its
 * name. The Parametrized overloads add a layout parameter provider type and optional names. No
 * overload takes a ViewID, and no type argument here has a new() constraint.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ISharedUIItemPresenterBuilderFactory {

        ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TIView : class, IApplicationViewContent;

        ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>(string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;


        /// <summary>
        /// Parametrized form without a model provider: only presenter, layout parameter provider
        /// and view types.
        /// </summary>
        ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>(string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// With a model provider type, TLayoutParamProvider sits between TModelProvider and TIView.
        /// </summary>
        ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Takes only the layout parameter provider name. Unlike the page and report factories,
        /// this interface lets callers name that provider without naming the model provider.
        /// </summary>
        ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Both names, model provider first; they are two adjacent strings, so the compiler does
        /// not check their order.
        /// </summary>
        ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(string modelProviderName, string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;
    }
}
