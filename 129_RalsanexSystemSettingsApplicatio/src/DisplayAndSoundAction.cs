/*
 * An action that, when executed, makes the work context's MainView fire its display-and-sound
 * request, passing null, the work context cast to IContext, and the action itself as arguments.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    public class DisplayAndSoundAction : Action
    {
        private IWorkContext workContext;

        internal DisplayAndSoundAction(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        public override void Execute()
        {
            MainView.Get(workContext).FireDisplayAndSoundRequested(null, (Ralsanex.Cfw.IContext)workContext, this);
        }
    }
}
