/*
 * Resolves a view id to its workspace through the registered view provider service and returns the
 * first view there that is of the requested control type.
 */
using Ralsanex.Cfw;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.MiniToolbox
{
    public static class WorkspaceView
    {
        public static ViewType GetView<ViewType>(ViewID viewId, IContext context)
            where ViewType : System.Windows.Forms.Control
        {
            // This overload only casts to the work-context interface, so it throws
            // InvalidCastException when the context does not implement it.
            return GetView<ViewType>(viewId, (Kernos.Framework.Core.IWorkContext)context);
        }

         public static ViewType GetView<ViewType>(ViewID viewId, Kernos.Framework.Core.IWorkContext workContext)
            where ViewType : System.Windows.Forms.Control
        {
            IRegisteredViewProviderService viewProvider = workContext.Services.GetService<IRegisteredViewProviderService>();
            IWorkspaceController workspace = viewProvider.GetAssociatedWorkspace(viewId);
            // Returns null both when the controller has no live workspace and when none of the
            // workspace's views is of the requested type.
            if (workspace.Workspace != null)
            {
                foreach (object view in workspace.Workspace.Views)
                {
                    ViewType concreteType = view as ViewType;
                    if (concreteType != null)
                    {
                        return concreteType;
                    }
                }
            }
            return null;
        }
    }
}
