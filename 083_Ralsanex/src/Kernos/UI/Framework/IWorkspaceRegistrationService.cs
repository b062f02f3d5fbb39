/*
 * Adds workspace builders with their info, optionally nested under a parent workspace ID, and
 * removes workspaces by ID.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IWorkspaceRegistrationService
    {
        void Add( WorkspaceBuilder workspaceBuilder, IViewInfo viewInfo );
        void Add( WorkspaceBuilder workspaceBuilder, IViewInfo viewInfo, ViewID parentWorkspaceID );

        void Remove( ViewID workspaceID );
    }
}
