using Ralsanex.Cfw;
using Ralsanex.Cfw.UI;

namespace Ralsanex.MiniToolbox.Managers
{
    /// <summary>
    /// The manager of the toolbox's main view in the CFW view repository; the view itself does the
    /// platform's work, so activation has nothing more to do.
    /// </summary>
    public class PlatformManager : UIManager
    {
        public PlatformManager(IContext context)
            : base("PlatformManager", context)
        {
        }

        protected override void ActivateManager(UIView uiView)
        {
        }

        protected override void DeactivateManager(UIView uiView)
        {
        }
    }
}
