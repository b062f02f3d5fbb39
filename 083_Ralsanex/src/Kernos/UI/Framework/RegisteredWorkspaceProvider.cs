using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The workspaces under a root controller: the root itself and every registered view whose
    /// builder is a workspace builder with a controller, at any depth.
    /// </summary>
    internal sealed class RegisteredWorkspaceProvider : IRegisteredWorkspaceProviderService
    {
        private readonly IWorkspaceController m_rootController;

        public RegisteredWorkspaceProvider(IWorkspaceController rootController)
        {
            Guard.ThrowIfParamNull(rootController, "rootController");
            m_rootController = rootController;
        }

        public IList<ViewID> GetRegisteredWorkspaces()
        {
            List<ViewID> workspaces = new List<ViewID>();
            Collect(m_rootController, workspaces);
            return workspaces;
        }

        /// <summary>
        /// The controller of the workspace with the given ID, or null when no such workspace is registered.
        /// </summary>
        public IWorkspaceController GetController(ViewID workspaceID)
        {
            return Find(m_rootController, workspaceID);
        }

        private static void Collect(IWorkspaceController controller, List<ViewID> workspaces)
        {
            workspaces.Add(controller.WorkspaceID);
            foreach (ViewID id in controller.RegisteredViews)
            {
                WorkspaceBuilder child = controller.GetViewBuilder(id) as WorkspaceBuilder;
                if (child != null && child.Controller != null)
                {
                    Collect(child.Controller, workspaces);
                }
            }
        }

        private static IWorkspaceController Find(IWorkspaceController controller, ViewID workspaceID)
        {
            if (controller.WorkspaceID == workspaceID)
            {
                return controller;
            }
            foreach (ViewID id in controller.RegisteredViews)
            {
                WorkspaceBuilder child = controller.GetViewBuilder(id) as WorkspaceBuilder;
                IWorkspaceController found = child == null || child.Controller == null ? null : Find(child.Controller, workspaceID);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
