/*
 * Contract for importing a configuration from a file named by the caller.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public interface IConfigurationImport
    {
        void ImportConfiguration(string confFileName);

    }
}
