/*
 * Service returning the factory that creates workspace controllers.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IWorkspaceControllerService
    {
        IWorkspaceControllerFactory GetWorkspaceControllerFactory();
    }
}
