using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Start-up hooks, called by the main application in this order: before the framework
    /// services exist, before the application extensions load, after they have loaded, and once
    /// the framework is initialised.
    /// </summary>
    public interface IApplicationInitialization
    {
        void OnPreFrameworkInitalization(IWorkContext workContext);
        void OnPreApplicationExtensionsLoading(IWorkContext workContext);
        void OnPostApplicationExtensionsLoaded(IWorkContext workContext);
        void OnPostFrameworkInitialization(IWorkContext workContext);
    }
}
