namespace Ralsanex.Kernos.UI.Framework
{
    public interface IWorkspaceControllerFactory
    {
        IWorkspaceController CreateWorkspaceController(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder workspaceBuilder,
                                                       IViewLoadable parentViewLoader, IViewLoadedEventRaiser viewLoadedEventRaiser);
    }
}
