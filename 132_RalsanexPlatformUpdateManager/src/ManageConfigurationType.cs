/*
 * Four ways of handling a configuration: load, create, edit or export it.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum ManageConfigurationType
    {
        LoadConfiguration,
        CreateConfiguration,
        EditConfiguration,
        ExportConfiguration
    }
}
