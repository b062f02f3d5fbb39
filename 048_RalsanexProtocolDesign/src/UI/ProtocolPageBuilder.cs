/*
 * Builds a ProtocolPage for a navigable zone and ties the page's lifetime to its model connection.
 * When the view is initialized, the builder keeps the page, connects its models through
 * IProtocolPageDependenciesProvider and wraps its controls. When the view closes, it unwraps the
 * controls, disconnects and forgets the page. Connect and disconnect can also be driven through
 * IProtocolPageBuilder, and both do nothing while no page is held. Activation is a separate flag
 * that this code only records.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Design.UI
{
    public class ProtocolPageBuilder<TPage> : NavigableZonePageBuilder<TPage>, IProtocolPageBuilder
        where TPage : ProtocolPage, new()
    {
        /// <summary>
        /// Set and cleared only by Activate and Deactivate, and read only by IsActivated.
        /// </summary>
        private bool m_isActivated;

        private TPage m_page;

        private readonly IModelDistributionManagerFactory m_modelDistributionManagerFactory;

        public ProtocolPageBuilder(IWorkContext workContext, ViewID id, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager,
                                   int zonePriority)
            : this(workContext, id, false, null, pageModelProvider, zoneActivationManager, zonePriority)
        {
        }

        public ProtocolPageBuilder(IWorkContext workContext, ViewID id, bool keepAlive, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager,
                                   int zonePriority)
            : this(workContext, id, keepAlive, null, pageModelProvider, zoneActivationManager, zonePriority)
        {
        }

        public ProtocolPageBuilder(IWorkContext workContext, ViewID id, bool keepAlive, object viewTag, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager,
                                    int zonePriority)
            : base(workContext, id, zoneActivationManager, zonePriority, keepAlive, viewTag)
        {
            Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");
            PageModelProvider = pageModelProvider;
            // Resolved once at construction and passed to the page on each connect.
            m_modelDistributionManagerFactory = WorkContext.Services.GetService<IModelDistributionManagerFactory>();
        }

        private IPageModelProvider PageModelProvider { get; set; }

        protected sealed override void OnInitializeView(TPage page)
        {
            base.OnInitializeView(page);
            
            // The page must be stored before ConnectModels runs, because ConnectModels does
            // nothing while m_page is null.
            m_page = page;
            ConnectModels(PageModelProvider);
            
            m_page.WrapControlsInViewItems(WorkContext.Services.GetService<IApplicationUIFactory>());
            m_page.ViewClosing += OnViewClosing;
        }

        private void OnViewClosing(object sender, System.EventArgs e)
        {
            // Unsubscribing stops a closed page from calling back into this builder. Disconnect
            // must run before m_page is cleared, since DisconnectModels is skipped when no page is
            // held.
            m_page.UnwrapControlsFromViewItems();
            m_page.ViewClosing -= OnViewClosing;
            DisconnectModels();
            m_page = null;
        }

        private void ConnectModels(IPageModelProvider modelProvider)
        {
            if (m_page != null)
            {
                // Rejects connecting a page that is already connected. The page must implement
                // IProtocolPageDependenciesProvider, otherwise the cast throws
                // InvalidCastException.
                Guard.ThrowIfTrue(IsConnected, new System.ApplicationException("Should NOT be already connected !!!"));
                Guard.ThrowIfParamNull(modelProvider, "modelProvider");
                var pageWithModelConnectionSetter = ((IProtocolPageDependenciesProvider)m_page);
                pageWithModelConnectionSetter.ConnectModels(modelProvider, m_modelDistributionManagerFactory);
            }
        }

        private void DisconnectModels()
        {
            if (m_page != null)
            {
                // Mirrors the connect check by rejecting a disconnect of a page that is not
                // connected.
                Guard.ThrowIfFalse(IsConnected, new System.ApplicationException("Should NOT be already dis-connected !!!"));
                var pageWithModelConnectionSetter = ((IProtocolPageDependenciesProvider)m_page);
                pageWithModelConnectionSetter.DisconnectModels();
            }
        }

        public void Activate()
        {
            m_isActivated = true;
        }

        public void Deactivate()
        {
            m_isActivated = false;
        }

        public bool IsActivated
        {
            get { return m_isActivated; }
        }

        void IProtocolPageBuilder.ConnectModels(IPageModelProvider modelProvider)
        {
            ConnectModels(modelProvider);
        }

        void IProtocolPageBuilder.DisconnectModels()
        {
            DisconnectModels();
        }


        public bool IsConnected
        {
            get
            {
                // Without a page nothing is connected, so this reports false instead of asking the
                // page.
                if (m_page != null) return ((IProtocolPageDependenciesProvider)m_page).IsConnected;
                else return false;
            }
        }
    }
}
