/*
 * An action that, when executed, looks up the MainView of its work context and fires the about
 * request, passing null, the work context cast to IContext, and itself.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class AboutAction : Action
    {
        private IWorkContext workContext;

        internal AboutAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireAboutRequested(null, (Ralsanex.Cfw.IContext)workContext, this);
        }
    }
}
