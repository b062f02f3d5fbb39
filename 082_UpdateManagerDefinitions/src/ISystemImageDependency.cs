/*
 * Pairs a required system image version with a system upgrade version.
 */
namespace UpdateManager.Definitions
{
    public interface ISystemImageDependency
    {
        IProductVersion SystemImageVersion { get; set; }

        IProductVersion SystemUpgradeVersion { get; set; }
    }
}
