/*
 * Creates presenter builders for shared UI items. Each method selects a
 * SharedUIItemPresenterBuilder or SharedUIItemParametrizedPresenterBuilder from its generic
 * arguments and passes the stored work context, plus any provider names, to the new builder. No
 * state other than the context is kept, so each call returns a new builder.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    public class SharedUIItemPresenterBuilderFactory : ISharedUIItemPresenterBuilderFactory
    {
        private IWorkContext WorkContext { get; set; }

        /// <summary>
        /// The context is stored without a null check and handed on to every builder created later.
        /// </summary>
        public SharedUIItemPresenterBuilderFactory(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        /// <summary>
        /// Simplest variant: it names only a presenter and a view type, with no model provider.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemPresenterBuilder<TPresenter, TIView>(WorkContext);
        }

        /// <summary>
        /// Adds a model provider type but no name, so the provider is identified only by
        /// TModelProvider.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>(WorkContext);
        }

        /// <summary>
        /// Same builder type as the previous method, with the model provider name forwarded
        /// unchanged.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>(string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>(WorkContext, modelProviderName);
        }

        /// <summary>
        /// Parametrized builder with a layout parameter provider but no model provider. The
        /// three-type-argument SharedUIItemParametrizedPresenterBuilder is distinct from the
        /// four-argument one below.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>(WorkContext);
        }

        /// <summary>
        /// Layout-parameter-only variant with the provider named. The single string here is the
        /// layout parameter provider name, not a model provider name.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>(string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemParametrizedPresenterBuilder<TPresenter, TLayoutParamProvider, TIView>(WorkContext, layoutParamProviderName);
        }

        /// <summary>
        /// Parametrized builder with both a model provider and a layout parameter provider, given
        /// only by type.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(WorkContext);
        }

        /// <summary>
        /// Names only the layout parameter provider; the model provider is still found by type
        /// alone.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(WorkContext, layoutParamProviderName);
        }

        /// <summary>
        /// Names both providers, model provider first, and forwards them in that order.
        /// </summary>
        public ISharedUIItemPresenterBuilder CreateSharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(string modelProviderName, string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TLayoutParamProvider : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent
        {
            return new SharedUIItemParametrizedPresenterBuilder<TPresenter, TModelProvider, TLayoutParamProvider, TIView>(WorkContext, modelProviderName, layoutParamProviderName);
        }
    }
}
