using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// This class includes functions to show list of products to user's selected workspace.
    /// </summary>
    internal interface IProductsInstalled
    {

        /// <summary>
        /// Returns the products installed in the current workspace.
        /// </summary>
        ProductInformation[] GetCurrentProducts();

        /// <summary>
        /// This function fetches name of Current workspace to user.
        /// </summary>
        string GetCurrentToolBox();

        /// <summary>
        /// Returns the version number of the current workspace.
        /// </summary>
        int GetCurrentToolBoxVersion();

    }
}
