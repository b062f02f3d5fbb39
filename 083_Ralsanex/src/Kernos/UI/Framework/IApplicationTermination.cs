using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shut-down hooks, called by the main application around unloading the application
    /// extensions and releasing the framework services.
    /// </summary>
    public interface IApplicationTermination
    {
        void OnPreApplicationExtensionsUnloading(IWorkContext workContext);
        void OnPostApplicationExtensionUnloaded(IWorkContext workContext);
        void OnPreFrameworkTermination(IWorkContext workContext);
        void OnPostFrameworkTermination(IWorkContext workContext);
    }
}
