/*
 * Extends the MVP page builder with a layout parameter provider that lives alongside the
 * presenter. While the base builds presenter arguments, TLayoutParamProvider is resolved by name
 * or by type and added under typeof(TLayoutParamProvider). When the state leaves
 * activated-and-shown it is released. The base releases the presenter and model provider before
 * calling OnUpdatePresenterConnections, so the layout provider is released last. View destruction
 * is passed on to OnApplicationParametrizedMvpViewDestroyed as the next hook down.
 */
using System;
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Builder capable of instanciating an application page.
    /// </summary>
    /// <typeparam name="TPage">Type of associated IApplicationPage.</typeparam>
    /// <typeparam name="TPresenter">Presenter type.</typeparam>
    /// <typeparam name="TModelProvider">Model provider type</typeparam>
    /// <typeparam name="TLayoutParamProvider">Layout parameter provider</typeparam>
    /// <typeparam name="TIView">Definition view type.</typeparam>
    internal class ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TLayoutParamProvider, TIView>
        : ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>
        where TPage : class, IApplicationPage, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TLayoutParamProvider : class, ILayoutParameterProvider
        where TIView : class, IApplicationViewContent
    {
        #region Fields

        /// <summary>
        /// An empty name selects an unnamed resolve; the constructors reject null.
        /// </summary>
        private readonly string m_layoutParamProviderName;
        /// <summary>
        /// Set each time a presenter is built and nulled when it is released, so teardown knows
        /// what to give back.
        /// </summary>
        private TLayoutParamProvider m_layoutParamProvider;

        #endregion
        /// <summary>
        /// Both provider names empty: model and layout providers are each resolved by type alone.
        /// </summary>
        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID)
            : this(workContext, viewID, string.Empty, string.Empty)
        {
        }

        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName)
            : this(workContext, viewID, modelProviderName, string.Empty)
        {
        }

        /// <summary>
        /// The model provider name is checked by the base; this constructor checks only the layout
        /// name.
        /// </summary>
        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, string layoutParamProviderName)
            : base(workContext, viewID, modelProviderName)
        {
            Guard.ThrowIfParamNull(layoutParamProviderName, "layoutParamProviderName");

            m_layoutParamProviderName = layoutParamProviderName;
        }

        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, string.Empty, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, modelProviderName, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        /// <summary>
        /// The zone manager and priority go to the base, which makes the page builder require a
        /// NavigableZonePage.
        /// </summary>
        public ApplicationParametrizedMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workContext, viewID, modelProviderName, zoneActivationManager, zonePriority)
        {
            Guard.ThrowIfParamNull(layoutParamProviderName, "layoutParamProviderName");

            m_layoutParamProviderName = layoutParamProviderName;
        }

        /// <summary>
        /// Called from the base's CreatePresenterArguments after the page and model provider
        /// entries are added, so all three reach the presenter resolve.
        /// </summary>
        protected sealed override void OnCreatePresenterArguements(ref Hashtable parameters)
        {
            m_layoutParamProvider = GetLayoutParamProvider();
            
            ApplicationBuilderHelper.AddParameter<TPresenter>(ref parameters, typeof(TLayoutParamProvider), m_layoutParamProvider);
        }

        protected sealed override void OnUpdatePresenterConnections(bool isActivated, bool isViewShown)
        {
            // The inverse of the base's creation condition: any state other than activated and
            // shown means no presenter.
            if (!isActivated || !isViewShown)
            {
                // This hook also runs on states where no presenter was ever built, such as
                // Activate while hidden, so the provider may be null.
                if (m_layoutParamProvider != null)
                {
                    WorkContext.Container().Release(m_layoutParamProvider);
                    m_layoutParamProvider = null;
                }
            }
        }

        /// <summary>
        /// This method is mean to call method for cleaning specific to the architecture creates with
        /// the builder.
        /// </summary>
        protected sealed override void OnApplicationMvpViewDestroyed()
        {
            OnApplicationParametrizedMvpViewDestroyed();
        }


        #region Util methods

        private TLayoutParamProvider GetLayoutParamProvider()
        {
            // Example: with "" the unnamed TLayoutParamProvider is resolved; with a name the
            // component registered under it is resolved.
            if (string.IsNullOrEmpty(m_layoutParamProviderName))
            {
                return WorkContext.Container().Resolve<TLayoutParamProvider>();
            }

            return WorkContext.Container().Resolve<TLayoutParamProvider>(m_layoutParamProviderName);
        }
        #endregion

        #region Protected overridable
        [CoverageExclude]
        protected virtual void OnApplicationParametrizedMvpViewDestroyed()
        {
        }
        #endregion
    }
}
