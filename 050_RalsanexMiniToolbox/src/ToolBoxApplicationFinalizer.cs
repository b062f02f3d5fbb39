using System.Windows.Forms;

using Ralsanex.Cfw;
using Ralsanex.Cfw.Misc;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.NotificationServices;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.MiniToolbox.Views;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Shutdown callbacks; only the step before framework termination does any work.
    /// </summary>
    public class ToolBoxApplicationFinalizer : IApplicationTermination
    {
        /////////////////////////////////////////////////
        // Members of IApplicationTermination
        #region Members of IApplicationTermination

        /// <summary> 
        /// Callback executor called after application extensions are unloaded. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPostApplicationExtensionUnloaded(IWorkContext workContext)
        {
        }

        /// <summary> 
        /// Callback executor called after framework is terminated. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPostFrameworkTermination(IWorkContext workContext)
        {
        }

        /// <summary> 
        /// Callback executor called before application extensions are unloaded. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPreApplicationExtensionsUnloading(IWorkContext workContext)
        {
        }

        /// <summary> 
        /// Callback executor called before closing the framework forms and 
        /// terminating it. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        public void OnPreFrameworkTermination(IWorkContext workContext)
        {
            MainView lView = MainView.Get(workContext);

            if (lView.AppLauncher != null)
            {
                lView.AppLauncher.Dispose();
            }

            IMainFormService mMainFormSvc = workContext.Services.GetService<IMainFormService>();
            lView.FireApplicationClosing(null, (IContext)workContext, mMainFormSvc.GetMainForm());
        }

        #endregion
    }
}
