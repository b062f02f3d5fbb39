namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    /// <summary>
    /// The configuration storage of TestFlow mode, registered under the storage service's type; it stores the
    /// configuration as the storage service does.
    /// </summary>
    public class ConfigurationStorageTestFlowService : ConfigurationStorageService
    {
    }
}
