using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// Turns the product's features on when the account's plan or the trial allows them, and off (read-only
    /// measurements, activation messages in the plug-ins) when it does not.
    /// </summary>
    internal static class ProductManager
    {
        internal static void EnableDisableProductFeature(bool isProductActivated)
        {
            var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            if (featureController != null)
            {
                featureController.IstrialExpired = !isProductActivated;
            }
        }
    }
}
