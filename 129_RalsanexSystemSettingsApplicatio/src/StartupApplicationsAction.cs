/*
 * An action that, when executed, makes the work context's MainView fire its startup applications
 * request, passing null, the context cast to IContext, and the action itself.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class StartupApplicationsAction : Action
    {
        private IWorkContext workContext;

        internal StartupApplicationsAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireStartupApplicationsRequested(null, (Ralsanex.Cfw.IContext)workContext, this);
        }
    }
}
