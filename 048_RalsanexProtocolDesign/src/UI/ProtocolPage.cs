using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Specific Page for Protocol, common base for all xui specific page for medias 
    /// </summary>
    /// <remarks>
    /// - [Pattern] Template method (GOF) - Implement some of the methods declared by Page and calls abstract operations that 
    /// subclasses (OrganizerPage, ResultListPage) override.
    /// </remarks>
    [ToolboxItem(false)]
    public class ProtocolPage : NavigableZonePage, IApplicationView<IApplicationUIFactory>, 
        IApplicationViewItemContainer<IApplicationUIFactory>,
        IProtocolPageDependenciesProvider, IApplicationViewContent, IApplicationViewEvents
    {
        /// <summary>
        /// Taken from the services when the view is created, so registering controls before
        /// OnCreateView fails on a null.
        /// </summary>
        IAvsControlRegistration m_controlRegistration;
        readonly System.Collections.Generic.List<IAvsControlRegistrationEntry>
            m_registeredControls;

        bool m_isConnected;
        IModelDistributionManager m_modelDistributionManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolPage"/> class.
        /// </summary>
        [SuppressMessage ("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here.")]
        public ProtocolPage()
        {
            // Runs before the list below is created, so anything it does must not touch registered
            // controls.
            InitializeControls();
            m_registeredControls = new System.Collections.Generic.List<IAvsControlRegistrationEntry>();
        }

        #region Service
        /// <summary>
        /// Gets the page model Provider.
        /// </summary>
        /// <value>The page model provider.</value>
        public IPageModelProvider PageModelProvider { get; private set; }

        /// <summary>
        /// Set or Get a Model Distribution Order component.
        /// </summary>
        protected IModelDistributionOrder ModelDistributionOrder
        {
            get
            {
                // Thrown before models are connected or after they are disconnected; the message
                // text stands in for the parameter name.
                Guard.ThrowIfParamNull(m_modelDistributionManager, "No MDM yet !!! Models are not connected !!!");
                return m_modelDistributionManager;
            }
        }

        /// <summary>
        /// Gets the exception handler service.
        /// </summary>
        /// <value>The exception handler service.</value>
        protected IClientExceptionHandlerService ClientExceptionHandler { get; private set; }
        #endregion

        /// <summary>
        /// Register a control for automation.
        /// </summary>
        /// <param name="control">The control to register.</param>
        protected void RegisterControl(IAvsControlRegistrationEntry control)
        {
            // When automation registration is off nothing is added, so unregistering later has
            // nothing to do.
            if (m_controlRegistration.Enabled)
            {
                control.Register(m_controlRegistration);
                m_registeredControls.Add(control);
            }
        }

        /// <summary>
        /// Unregister all controls.
        /// </summary>
        void UnregisterControlsForAutomation()
        {
            foreach (IAvsControlRegistrationEntry entry in m_registeredControls)
            {
                // Entries are removed with the same registration object used to add them.
                entry.Unregister(m_controlRegistration);
            }
            m_registeredControls.Clear();
        }

        #region Page methods

        /// <summary>
        /// Show the specified view.
        /// </summary>
        /// <param name="displayInfo">Control information.</param>
        public sealed override void ShowView(IViewInfo displayInfo)
        {
            // The subclass hook runs first so its setup is in place before automation registration
            // and events.
            OnApplicationShowView(displayInfo);

            // Begin and End bracket all registrations for this page; an exception in between
            // leaves the batch open.
            m_controlRegistration.BeginRegistration();
            RegisterControlsForAutomation();
            m_controlRegistration.EndRegistration();

            // Events are hooked before the base show so handlers are ready when the view becomes
            // visible.
            RegisterForEvents();

            base.ShowView(displayInfo);
            // Listeners hear about the show only after the base has shown the page.
            OnShow();
            OnShowViewCompleted(displayInfo);
        }

        /// <summary>
        /// Hide the view.
        /// </summary>
        public sealed override void HideView()
        {
            // Listeners are told before anything is hidden, so the page is still in its shown
            // state for them.
            OnHide();
            OnApplicationHideView();

            base.HideView();

            // Events stay hooked until the base has hidden the view.
            UnregisterForEvents();
            m_controlRegistration.BeginUnregistration();
            UnregisterControlsForAutomation();
            m_controlRegistration.EndUnregistration();
        }

        /// <summary>
        /// Create the view.
        /// </summary>
        /// <param name="id">The view ID.</param>
        /// <param name="tag">The view tag.</param>
        public sealed override void OnCreateView(ViewID id, object tag)
        {
            // The subclass hook runs before the base creates the view, so the services below are
            // not yet read and using them there fails.
            OnApplicationCreateView(id, tag);

            base.OnCreateView(id, tag);
            // These services must be read before OnInitializeView, which subclasses may use to
            // register controls.
            m_controlRegistration = WorkContext.Services.GetService<IAvsControlRegistration>();
            ClientExceptionHandler = WorkContext.Services.GetService<IClientExceptionHandlerService>();

            OnInitializeView();
            // Strings load after initialization so the controls they label already exist.
            LoadStrings();
        }

        /// <summary>
        /// Destroy the view from memory.
        /// </summary>
        public sealed override void DestroyView()
        {
            // Teardown runs the opposite way to show: events, then automation controls, then
            // listeners and hooks, and the base last.
            UnregisterForEvents();
            m_controlRegistration.BeginUnregistration();
            UnregisterControlsForAutomation();
            m_controlRegistration.EndUnregistration();

            // Listeners are told of the close while the base view still exists.
            OnClose();
            OnApplicationDestroyView();
            base.DestroyView();
        }

        #region Virtual Methods

        /// <summary>
        /// Load strings.
        /// </summary>
        [CoverageExclude]
        protected virtual void LoadStrings()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called on Initialize view.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnInitializeView()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Register controls for automation.
        /// </summary>
        [CoverageExclude]
        protected virtual void RegisterControlsForAutomation()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Register for events.
        /// </summary>
        [CoverageExclude]
        protected virtual void RegisterForEvents()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Unregister for events.
        /// </summary>
        [CoverageExclude]
        protected virtual void UnregisterForEvents()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called when the View is created before its initialization.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="tag">A user tag.</param>
        [CoverageExclude]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called before showing the view.
        /// </summary>
        /// <param name="displayInfo">The view info.</param>
        [CoverageExclude]
        protected virtual void OnApplicationShowView(IViewInfo displayInfo)
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called after the ShowView is completed.
        /// </summary>
        /// <param name="info">The view info.</param>
        protected virtual void OnShowViewCompleted(IViewInfo info)
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called when the View is hide.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnApplicationHideView()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called when the View is destroyed.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnApplicationDestroyView()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Connect the model.
        /// </summary>
        /// <param name="modelProvider">The model provider.</param>
        [CoverageExclude]
        protected virtual void OnApplicationConnectModels(IPageModelProvider modelProvider)
        {
            // Do nothing by default
        }

        /// <summary>
        /// Disconnect the model.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnApplicationDisconnectModels()
        {
            // Do nothing by default
        }
        #endregion

        #endregion

        #region IApplicationViewEvents Members

        /// <summary>
        /// Occurs when [view hiding].
        /// </summary>
        public event EventHandler ViewHiding;

        /// <summary>
        /// Occurs when [view closing].
        /// </summary>
        public event EventHandler ViewClosing;

        /// <summary>
        /// Occurs when [view showing].
        /// </summary>
        public event EventHandler ViewShowing;
        #endregion

        #region IApplicationViewItemContainer Members
        /// <summary>
        /// Transforms the control to an ApplicationViewItem
        /// </summary>
        /// <param name="factory">Factory to create the different ApplicationViewItems</param>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Clone the content of the Page to another page
        /// </summary>
        public void UnwrapControlsFromViewItems()
        {
            OnUnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Wraps the controls in view items.
        /// </summary>
        /// <param name="factory">Factory to create the different ApplicationViewItems.</param>
        [CoverageExclude]
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Do nothing by default
        }

        /// <summary>
        /// Called when [unwrap controls from view items].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnUnwrapControlsFromViewItems()
        {
            // Do nothing by default
        }

        void OnHide()
        {
            // The null check avoids a NullReferenceException when nobody subscribed.
            if (null != ViewHiding)
            {
                ViewHiding(this, EventArgs.Empty);
            }
        }

        void OnClose()
        {
            if (null != ViewClosing)
            {
                ViewClosing(this, EventArgs.Empty);
            }
        }

        void OnShow()
        {
            if (null != ViewShowing)
            {
                ViewShowing(this, EventArgs.Empty);
            }
        }
        #endregion

        #region IPageModelDependencies Members
        /// <summary>
        /// Connects the model.
        /// </summary>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="modelProvider"/> or <paramref name="modelDistributionManagerFactory"/> is <c>null</c>.</exception>
        void IProtocolPageDependenciesProvider.ConnectModels(IPageModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");

            // A new distribution manager is made on every connect, replacing any earlier one.
            m_modelDistributionManager = modelDistributionManagerFactory.CreateModelDistributionManager();
            ((IModelDistributionController)m_modelDistributionManager).BeginConnectModels(GetType());
            // The provider is set before the hook, so subclasses can read PageModelProvider while
            // connecting.
            PageModelProvider = modelProvider;
            OnApplicationConnectModels(modelProvider);
            ((IModelDistributionController)m_modelDistributionManager).EndConnectModels();
            // The page is marked connected only after the whole connect step completes; if the
            // hook throws it stays unconnected.
            m_isConnected = true;
        }

        /// <summary>
        /// Disconnects the model.
        /// </summary>
        void IProtocolPageDependenciesProvider.DisconnectModels()
        {
            // Cleared first so the page reads as disconnected during teardown.
            m_isConnected = false;
            ((IModelDistributionController)m_modelDistributionManager).DisconnectModels();
            OnApplicationDisconnectModels();
            PageModelProvider = null;
            // Cleared last, so ModelDistributionOrder throws from this point on.
            m_modelDistributionManager = null;
        }

        /// <summary>
        /// Gets a value indicating whether the model is in a "connected" state.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; <c>false</c> otherwise.</value>
        bool IProtocolPageDependenciesProvider.IsConnected
        {
            get { return m_isConnected; }
        }
        #endregion

        #region Initialize Controls
        void InitializeControls()
        {
        }
        #endregion
    }
}
