/*
 * Lists registered workspace IDs and returns the controller for a given workspace ID.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IRegisteredWorkspaceProviderService
    {
        IList<ViewID> GetRegisteredWorkspaces();

        IWorkspaceController GetController( ViewID workspaceID );
    }
}
