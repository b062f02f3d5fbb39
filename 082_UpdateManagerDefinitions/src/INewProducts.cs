/*
 * Finds baselines and new software products, taking a compliance-check flag and, for products, a
 * baseline version and a get-all switch.
 */
namespace UpdateManager.Definitions
{
    public interface INewProducts
    {
        IBaseLineInformation[] GetAllBaseLineInformation(bool checkCompliance);

        IBaseLineInformation[] GetBaseLinesNewProducts();

        IProductInformation[] GetAllSoftwareProductNew(bool getAll, int baseLineVersion, bool checkCompliance);

        bool GetIsProductCompatible();

    }
}
