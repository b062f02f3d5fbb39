/*
 * Holds one configured product entry: its baseline name and version, SPON, SPSN, GUID, package
 * path and product version.
 */
namespace UpdateManager.Definitions
{
    public interface IProductConfiguration
    {
        string BaseLine { get; set; }
        int BaseLineVersion { get; set; }
        string SPON { get; set; }

        string SPSN { get; set; }
        string GUID { get; set; }
        string ProductPath { get; set; }
        IProductVersion ProductVersion { get; set; }

 
    }
}
