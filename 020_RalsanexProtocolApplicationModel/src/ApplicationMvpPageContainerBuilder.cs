/*
 * Specializes the MVP page builder for pages that implement IApplicationPageContainer over
 * TIFactoryProvider. It adds no behaviour, only the tighter TPage constraint and constructors that
 * forward to the base. Constructors without a model provider name pass string.Empty, so
 * TModelProvider is resolved by type alone. The zone variants hand the activation manager and
 * priority down, so the base then requires the created page to be a NavigableZonePage.
 */
using System;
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
    /// <typeparam name="TIView">Definition view type.</typeparam>
    /// <typeparam name="TIFactoryProvider">The type of the IApplicationControlFactoryProvider.</typeparam>
    internal class ApplicationMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>
        :
        ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>
        where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
        where TIFactoryProvider : class, IApplicationControlFactoryProvider
    {
        #region Constructor

        /// <summary>
        /// Forwards with an empty model provider name and no zone activation manager.
        /// </summary>
        public ApplicationMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID)
            : this(workContext, viewID, string.Empty)
        {
        }

        public ApplicationMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName)
            : base(workContext, viewID, modelProviderName)
        {
        }

        /// <summary>
        /// Same as above, but with a zone activation manager, which the base rejects when null.
        /// </summary>
        public ApplicationMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        /// <summary>
        /// A null model provider name is rejected by the base constructor.
        /// </summary>
        public ApplicationMvpPageContainerBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workContext, viewID, modelProviderName, zoneActivationManager, zonePriority)
        {
        }
        #endregion
    }
}
