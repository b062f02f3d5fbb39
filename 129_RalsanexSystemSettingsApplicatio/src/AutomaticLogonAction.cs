/*
 * An action that, when executed, looks up the MainView of its work context and fires the automatic
 * logon request, passing null, the work context as IContext, and itself.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class AutomaticLogonAction : Action
    {
        private IWorkContext workContext;

        internal AutomaticLogonAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireAutomaticLogonRequested(null, (Ralsanex.Cfw.IContext)workContext, this);
        }
    }
}
