/*
 * Extends the MVP report section builder with a layout parameter provider. While presenter
 * arguments are built, it resolves TLayoutParamProvider from the container, by name when a name
 * was given. The provider is added under the presenter constructor parameter that matches it. On
 * view destruction the provider is released after the presenter and model provider, then a further
 * subclass hook runs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    internal class ApplicationParametrizedMvpReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TLayoutParamProvider, TIView>
        : ApplicationMvpReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TIView>
        where TReportSection : class, IApplicationReportSection, TIView, new()
        where TPresenter : class,IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TLayoutParamProvider : class, ILayoutParameterProvider
        where TIView : class, IApplicationViewContent
    {
        #region Attributes

        /// <summary>
        /// Empty means the default registration; the constructor rejects null.
        /// </summary>
        private readonly string m_layoutParamProviderName;

        /// <summary>
        /// Kept so that the same instance can be released when the view is destroyed.
        /// </summary>
        private TLayoutParamProvider m_layoutParamProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Both names are empty, so default registrations are used for the model provider and the
        /// layout parameter provider.
        /// </summary>
        public ApplicationParametrizedMvpReportSectionBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker)
            : this(workContext, viewID, userInputBlocker, string.Empty, string.Empty)
        { }

        public ApplicationParametrizedMvpReportSectionBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName)
            : this(workContext, viewID, userInputBlocker, modelProviderName, string.Empty)
        { }

        public ApplicationParametrizedMvpReportSectionBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName,
            string layoutParamProviderName )
            : base(workContext, viewID, userInputBlocker, modelProviderName)
        {
            Guard.ThrowIfParamNull(
                layoutParamProviderName,
                "layoutParamProviderName"
            );

            m_layoutParamProviderName = layoutParamProviderName;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called by the base after the view and model provider are added. The provider is resolved
        /// and kept either way, but it is added only if TPresenter has a matching constructor
        /// parameter.
        /// </summary>
        protected sealed override void OnCreatePresenterArguements(ref System.Collections.Hashtable parameters)
        {
            m_layoutParamProvider = GetLayoutParamProvider();

            ApplicationBuilderHelper.AddParameter<TPresenter>(
                ref parameters,
                typeof(TLayoutParamProvider),
                m_layoutParamProvider
            );
        }
        
        /// <summary>
        /// The base calls this after releasing the presenter and model provider, so the layout
        /// parameter provider is released last.
        /// </summary>
        protected sealed override void OnApplicationMvpViewDestroyed()
        {
            WorkContext.Container().Release(m_layoutParamProvider);
            m_layoutParamProvider = null;

            OnApplicationParametrizedMvpViewDestroyed();
        }
        #endregion
        private TLayoutParamProvider GetLayoutParamProvider()
        {
            if (!string.IsNullOrEmpty(m_layoutParamProviderName))
            {
                return WorkContext.Container().Resolve<TLayoutParamProvider>(
                    m_layoutParamProviderName
                )
                                    ;
            }
            return WorkContext.Container(
            )
                .Resolve<TLayoutParamProvider>();
        }


        #region Virtual Methods

        /// <summary>
        /// Last hook in the destruction chain; it runs after every provider has been released.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationParametrizedMvpViewDestroyed()
        { }
        #endregion
    }
}
