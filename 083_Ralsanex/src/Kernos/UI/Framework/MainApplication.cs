using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The host with the framework's own factory, in a work context of its own; given a work
    /// context (an application loaded into another host), it runs in a child of that context.
    /// </summary>
    public class MainApplication : MainApplicationBase<ApplicationFactory>, IMainApplication
    {
        public MainApplication(ApplicationInfo applicationInfo)
            : base(new WorkContext<ServicesFactory>(), applicationInfo, null, null)
        {
        }

        public MainApplication(ApplicationInfo applicationInfo, IMainFormConfiguration mainFormConfiguration)
            : base(new WorkContext<ServicesFactory>(), applicationInfo, mainFormConfiguration, null, null)
        {
        }

        public MainApplication(IWorkContext parentWorkContext, ApplicationInfo applicationInfo)
            : base(new WorkContext<ServicesFactory>(parentWorkContext), applicationInfo, null, null)
        {
        }

        /// <summary>
        /// Runs in the given work context itself (not a child of it), with the caller's hooks
        /// around framework initialization and termination.
        /// </summary>
        public MainApplication(IWorkContext workContext, ApplicationInfo applicationInfo,
                               IApplicationInitialization initialization, IApplicationTermination termination,
                               IMainFormConfiguration mainFormConfiguration)
            : base(workContext, applicationInfo, mainFormConfiguration, initialization, termination)
        {
        }
    }
}
