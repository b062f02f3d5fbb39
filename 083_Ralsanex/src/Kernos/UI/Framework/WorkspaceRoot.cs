using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Root of a form's workspace: the controller of the form's workspace builder, which takes the
    /// form's view registrations, and the zone activation manager of the form. A controller the
    /// root created leaves the builder with the root, so a builder reused for a new form takes its
    /// views again.
    /// </summary>
    public class WorkspaceRoot : IWorkspaceRoot, IViewActivationService, IRegisteredViewProviderService, IViewLoadedEventRaiser
    {
        private readonly IWorkspaceController m_controller;
        private readonly WorkspaceBuilder m_ownedBuilder;
        private ZoneActivationManager m_zoneActivationManager;
        private readonly HelpManager m_helpManager;

        public WorkspaceRoot(IWorkContext workContext, WorkspaceBuilder rootWorkspaceBuilder, Form form)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(rootWorkspaceBuilder, "rootWorkspaceBuilder");
            m_zoneActivationManager = new ZoneActivationManager(form);
            m_ownedBuilder = rootWorkspaceBuilder.Controller == null ? rootWorkspaceBuilder : null;
            m_controller = rootWorkspaceBuilder.Controller
                           ?? WorkspaceControllerFactory.Get(workContext).CreateWorkspaceController(workContext, rootWorkspaceBuilder, null, this);
            m_helpManager = new HelpManager(workContext, form, rootWorkspaceBuilder);
        }

        /// <summary>
        /// The help pages of the form's views; help shows the page of the view the form shows.
        /// </summary>
        public IHelpRegistrationService HelpRegistration
        {
            get { return m_helpManager; }
        }

        public IHelpActivationService HelpActivation
        {
            get { return m_helpManager; }
        }

        public IViewRegistrationService ViewRegistration
        {
            get { return m_controller; }
        }

        public IWorkspaceController Controller
        {
            get { return m_controller; }
        }

        public IViewActivationService ViewActivation
        {
            get { return this; }
        }

        /// <summary>
        /// Shows the view wherever it is registered under this root; a view registered nowhere is an error.
        /// </summary>
        public void LoadView(ViewID viewID)
        {
            Guard.ThrowIfParamNull(viewID, "viewID");
            Guard.ThrowIfFalse(m_controller.LoadView(viewID),
                new System.ArgumentException(string.Format("The view '{0}' is not registered or its workspace is not shown.", viewID), "viewID"));
        }

        public bool IsViewLoaded(ViewID viewID)
        {
            return viewID != null && WorkspaceController.IsViewLoaded(m_controller, viewID);
        }

        public IRegisteredViewProviderService RegisteredViewProvider
        {
            get { return this; }
        }

        public IRegisteredWorkspaceProviderService RegisteredWorkspaceProvider
        {
            get { return new RegisteredWorkspaceProvider(m_controller); }
        }

        public IViewInfoService ViewInformation
        {
            get { return new ViewInfoManager(this); }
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

        public IWorkspaceRegistrationService WorkspaceRegistration
        {
            get { return m_controller as IWorkspaceRegistrationService; }
        }

        public IList<ViewID> GetRegisteredViews()
        {
            List<ViewID> views = new List<ViewID>();
            CollectViews(m_controller, views);
            return views;
        }

        public IWorkspaceController GetAssociatedWorkspace(ViewID viewID)
        {
            WorkspaceController controller = m_controller as WorkspaceController;
            return controller != null ? controller.FindController(viewID) : (m_controller.Contains(viewID) ? m_controller : null);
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

        public IZoneActivationManager ZoneActivationManager
        {
            get { return m_zoneActivationManager; }
        }

        public void Dispose()
        {
            m_helpManager.Dispose();
            if (m_zoneActivationManager != null)
            {
                m_zoneActivationManager.Dispose();
                m_zoneActivationManager = null;
            }
            if (m_ownedBuilder != null && m_ownedBuilder.Controller == m_controller)
            {
                m_ownedBuilder.Controller = null;
            }
        }
    }

    /// <summary>
    /// The workspace controller factory registered by the application, or the framework's own
    /// controller when none is.
    /// </summary>
    internal static class WorkspaceControllerFactory
    {
        private sealed class DefaultFactory : IWorkspaceControllerFactory
        {
            public IWorkspaceController CreateWorkspaceController(IWorkContext workContext, WorkspaceBuilder workspaceBuilder,
                                                                  IViewLoadable parentViewLoader, IViewLoadedEventRaiser viewLoadedEventRaiser)
            {
                return new WorkspaceController(workContext, workspaceBuilder, parentViewLoader, viewLoadedEventRaiser);
            }
        }

        public static IWorkspaceControllerFactory Get(IWorkContext workContext)
        {
            for (IWorkContext context = workContext; context != null; context = context.Parent)
            {
                if (context.Services.IsRegistered<IWorkspaceControllerService>())
                {
                    return context.Services.GetService<IWorkspaceControllerService>().GetWorkspaceControllerFactory();
                }
            }
            return new DefaultFactory();
        }
    }
}
