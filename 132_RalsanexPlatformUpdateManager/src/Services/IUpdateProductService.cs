using UpdateManager.Definitions;
using System.ServiceProcess;

namespace Ralsanex.Platform.UpdateManager.Services
{
    /// <summary>
    /// This class includes a function to notify the main for selected product.
    /// </summary>
    internal interface IUpdateProductService
    {

        /// <summary>
        /// Returns a message built for the given target.
        /// </summary>
        string GetMessage(string msgto);


        /// <summary>
        /// Index of the product that was selected.
        /// </summary>
        int GetIndex
        {
            get;
        }

    }
}
