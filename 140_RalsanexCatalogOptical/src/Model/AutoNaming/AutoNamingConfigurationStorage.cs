/*
 * Binds ConfigurationStorage to AutoNamingConfiguration for loading and saving auto-naming
 * settings files.
 */
namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    public class AutoNamingConfigurationStorage : ConfigurationStorage<AutoNamingConfiguration>
    {
    }
}
