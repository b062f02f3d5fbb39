using System.Linq;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Used to parse the available softwares from the central location path.
    /// </summary>
    public interface IXMLProductInformationReader
    {

        /// <summary>
        /// Reads product files under path. When checkCompliance is true, only compliant products
        /// are returned.
        /// </summary>
        IProductInformation[] GetUpdateProducts(string path, bool checkCompliance);
       
        IProductInformation[] GetNewProductsInfo(string path, bool checkCompliance);

        IBaseLineInformation GetCurrentBaselineInfo();

        IProductInformation[] GetAllProducts(string path, bool checkCompliance);
    }
}
