/*
 * Lists registered view IDs and, for one view, returns its associated workspace controller and
 * view-info informer.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IRegisteredViewProviderService
    {
        IList<ViewID> GetRegisteredViews();

        IWorkspaceController GetAssociatedWorkspace( ViewID viewID );
        IViewInformable GetViewInformer( ViewID viewID );
    }
}
