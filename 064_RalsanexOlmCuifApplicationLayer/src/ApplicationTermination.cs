/*
 * Fulfils the framework's termination contract with four empty hooks, so no work is added at any
 * stage of shutdown, whether before or after application extensions unload or the framework
 * terminates.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{

    /// <summary>
    /// Class ApplicationTermination.
    /// </summary>
    public class ApplicationTermination : IApplicationTermination
    {
        #region Methods (4)

        // Public Methods (4) 

        public void OnPostApplicationExtensionUnloaded(IWorkContext workContext)
        {
        }

        public void OnPostFrameworkTermination(IWorkContext workContext)
        {
        }

        public void OnPreApplicationExtensionsUnloading(IWorkContext workContext)
        {
        }

        public void OnPreFrameworkTermination(IWorkContext workContext)
        {
        }

        #endregion Methods
    }
}
