/*
 * Lists software products, packs the chosen ones into an export package at a destination, and
 * unpacks or adds files to archives.
 */
namespace UpdateManager.Definitions
{   
    public interface IExportProduct
    {
        IProductInformation[] GetAllSoftwareProduct();
        ExportProductResult CreateExportPackage(string Destination, IProductInformation[] productInformation);
        void UncompressExport(string PackagePath);
        void AddToArchive(string zipFileName, string fileToAdd);
    }
}
