using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The main form's primary workspace: a controller for its builder, which every page and
    /// workspace of the application is registered under, and the main form's zone activation
    /// manager.
    /// </summary>
    public class PrimaryApplicationWorkspaceService : IDisposablePawService, IViewActivationService, IRegisteredViewProviderService, IViewLoadedEventRaiser
    {
        private readonly WorkspaceController m_controller;
        private ZoneActivationManager m_zoneActivationManager;

        public PrimaryApplicationWorkspaceService(IWorkContext workContext, WorkspaceBuilder primaryApplicationWorkspaceBuilder, Form form)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(primaryApplicationWorkspaceBuilder, "primaryApplicationWorkspaceBuilder");
            m_zoneActivationManager = new ZoneActivationManager(form);
            m_controller = primaryApplicationWorkspaceBuilder.Controller as WorkspaceController;
            if (m_controller == null)
            {
                IWorkspaceController controller = WorkspaceControllerFactory.Get(workContext).CreateWorkspaceController(workContext, primaryApplicationWorkspaceBuilder, null, this);
                // A factory may wrap the framework's controller (the Catalog's shell, 138, does); the framework's
                // controller then stands in the builder.
                m_controller = controller as WorkspaceController ?? (WorkspaceController)primaryApplicationWorkspaceBuilder.Controller;
            }
        }

        public IViewRegistrationService ViewRegistration
        {
            get { return m_controller; }
        }

        public IWorkspaceRegistrationService WorkspaceRegistration
        {
            get { return m_controller; }
        }

        public IViewActivationService ViewActivation
        {
            get { return this; }
        }

        public IZoneActivationManager ZoneActivationManager
        {
            get { return m_zoneActivationManager; }
        }

        public IRegisteredWorkspaceProviderService RegisteredWorkspaceProvider
        {
            get { return new RegisteredWorkspaceProvider(m_controller); }
        }

        public IViewInfoService ViewInformation
        {
            get { return new ViewInfoManager(this); }
        }

        public IRegisteredViewProviderService RegisteredViewProvider
        {
            get { return this; }
        }

        public event EventHandler<ViewLoadedEventArgs> ViewLoaded;

        void IViewLoadedEventRaiser.OnViewLoaded(ViewID id)
        {
            EventHandler<ViewLoadedEventArgs> handler = ViewLoaded;
            if (handler != null)
            {
                handler(this, new ViewLoadedEventArgs(id));
            }
        }

        /// <summary>
        /// Shows the view wherever it is registered; a view registered nowhere is an error.
        /// </summary>
        public void LoadView(ViewID viewID)
        {
            Guard.ThrowIfParamNull(viewID, "viewID");
            Guard.ThrowIfFalse(m_controller.LoadView(viewID),
                new ArgumentException(string.Format("The view '{0}' is not registered or its workspace is not shown.", viewID), "viewID"));
        }

        public bool IsViewLoaded(ViewID viewID)
        {
            return viewID != null && WorkspaceController.IsViewLoaded(m_controller, viewID);
        }

        public IList<ViewID> GetRegisteredViews()
        {
            List<ViewID> views = new List<ViewID>();
            CollectViews(m_controller, views);
            return views;
        }

        public IWorkspaceController GetAssociatedWorkspace(ViewID viewID)
        {
            return m_controller.FindController(viewID);
        }

        public IViewInformable GetViewInformer(ViewID viewID)
        {
            return m_controller;
        }

        private static void CollectViews(IWorkspaceController controller, List<ViewID> views)
        {
            foreach (ViewID id in controller.RegisteredViews)
            {
                views.Add(id);
                WorkspaceBuilder child = controller.GetViewBuilder(id) as WorkspaceBuilder;
                if (child != null && child.Controller != null)
                {
                    CollectViews(child.Controller, views);
                }
            }
        }

        public void Dispose()
        {
            if (m_zoneActivationManager != null)
            {
                m_zoneActivationManager.Dispose();
                m_zoneActivationManager = null;
            }
        }
    }
}
