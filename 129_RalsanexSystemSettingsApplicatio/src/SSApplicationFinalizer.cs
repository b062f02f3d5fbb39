using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// Shutdown callbacks; the application has nothing to release at any of them (its closing
    /// check runs in SSApplication.OnFormClosing).
    /// </summary>
    public class SSApplicationFinalizer : IApplicationTermination
    {
        public void OnPreApplicationExtensionsUnloading(IWorkContext workContext)
        {
        }

        public void OnPostApplicationExtensionUnloaded(IWorkContext workContext)
        {
        }

        public void OnPreFrameworkTermination(IWorkContext workContext)
        {
        }

        public void OnPostFrameworkTermination(IWorkContext workContext)
        {
        }
    }
}
