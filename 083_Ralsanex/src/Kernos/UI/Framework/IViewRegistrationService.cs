/*
 * Adds view builders with their info, optionally under a workspace, and removes views by ID.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IViewRegistrationService
    {
        void Add( IViewBuilder viewBuilder, IViewInfo viewInfo );
        void Add( IViewBuilder viewBuilder, IViewInfo viewInfo, ViewID workspaceID );

        void Remove( ViewID viewID );
    }
}
