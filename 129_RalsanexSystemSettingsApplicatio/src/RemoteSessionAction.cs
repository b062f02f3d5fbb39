/*
 * An action that, when executed, gets the MainView bound to its work context and fires the remote
 * session request, passing null, the context as IContext, and itself.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class RemoteSessionAction : Action
    {
        private IWorkContext workContext;

        internal RemoteSessionAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireRemoteSessionRequested(null, (Ralsanex.Cfw.IContext)workContext, this);
        }
    }
}
