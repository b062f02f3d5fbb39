/*
 * Handler signature for configuration import requests, used by the RequestImportConfiguration
 * event.
 */
using UpdateManager.Definitions;
using UpdateManager.Automation;


namespace Ralsanex.Platform.UpdateManager.Services
{
    public delegate void ImportConfigurationHandler(object sender, ImportConfigurationEventArgs e);


}
