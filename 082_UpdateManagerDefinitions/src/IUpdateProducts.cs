/*
 * Finds baselines and product updates, and compares two versions to decide whether one is higher
 * than the other.
 */
namespace UpdateManager.Definitions
{
    public interface IUpdateProducts
    {
        bool IsVersionHigher(IProductVersion ProductVersion1,IProductVersion ProductVersion2);
        IBaseLineInformation[] GetAllBaseLine(bool checkCompliance);

        IBaseLineInformation[] GetBaseLinesForUpdates();
      
        IProductInformation[] GetAllSoftwareProductUpdates(bool getAll, int baseLineVersion, bool checkCompliance);
    }
}
