/*
 * Service returning the factory that creates workspace roots.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IWorkspaceRootService
    {
        IWorkspaceRootFactory GetWorkspaceRootFactory();
    }
}
