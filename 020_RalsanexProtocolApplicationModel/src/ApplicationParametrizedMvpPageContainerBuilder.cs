/*
 * Combines the page container constraint with the layout-parametrized MVP builder. TPage must
 * implement IApplicationPageContainer over TIFactoryProvider, and everything else is inherited
 * unchanged. Each constructor only forwards, filling any missing model or layout provider name
 * with string.Empty so that provider is resolved by type alone. The zone variants pass a manager
 * and priority down, so the created page must then be a NavigableZonePage.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <typeparam name="TPage">Type of associated IApplicationPage.</typeparam>
    /// <typeparam name="TPresenter">Presenter type.</typeparam>
    /// <typeparam name="TModelProvider">Model provider type</typeparam>
    /// <typeparam name="TLayoutParamProvider">Layout Param Provider type</typeparam>
    /// <typeparam name="TIView">Definition view type.</typeparam>
    /// <typeparam name="TIFactoryProvider">The type of the IApplicationControlFactoryProvider.</typeparam>
    internal class ApplicationParametrizedMvpPageContainerBuilder
       <
           TPage, 
           TPresenter,
           TModelProvider, 
           TLayoutParamProvider,
           TIView, 
           TIFactoryProvider
       > 
       : 
       ApplicationParametrizedMvpPageBuilder
       <
          TPage,
          TPresenter, 
          TModelProvider,
          TLayoutParamProvider,
          TIView
       >
        where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TLayoutParamProvider : class, ILayoutParameterProvider
        where TIView : class, IApplicationViewContent
        where TIFactoryProvider : class, IApplicationControlFactoryProvider
    {
        #region Constructor

        /// <summary>
        /// Both names empty, no zone manager: both providers are resolved by type alone.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID)
            : this(workContext, viewID, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Only the layout name defaults to empty; a null model provider name is rejected further
        /// down.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName)
            : this(workContext, viewID, modelProviderName, string.Empty)
        {
        }

        /// <summary>
        /// Forwards both names unchanged; the base rejects a null layout provider name.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, string layoutParamProviderName)
            : base(workContext, viewID, modelProviderName, layoutParamProviderName)
        {
        }

        /// <summary>
        /// Both names empty, with a zone manager that the page builder base rejects when null.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, string.Empty, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        /// <summary>
        /// The layout name defaults to empty while the zone manager and priority are forwarded.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, modelProviderName, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        /// <summary>
        /// Full form that every zone constructor here ends in; it forwards all six arguments to the
        /// base.
        /// </summary>
        public ApplicationParametrizedMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workContext, viewID, modelProviderName, layoutParamProviderName, zoneActivationManager, zonePriority)
        {
        }
        #endregion
    }
}
