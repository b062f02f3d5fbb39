/*
 * Carries a configuration file name to RequestImportConfiguration handlers.
 * AppGlobalSettingService.Fire_ImportConfiguration creates it, and the public setter lets a
 * handler replace the name.
 */
using System;

namespace Ralsanex.Platform.UpdateManager.Services
{
    public class ImportConfigurationEventArgs : EventArgs
    {
        private string m_configFile;

        public ImportConfigurationEventArgs(string configFileName)
        {
            m_configFile = configFileName;
            m_configFile.Replace(".umc", string.Empty);
        }

        public string ConfigurationFile
        {
            get { return m_configFile; }
            set { m_configFile = value; }
        }
    }
}
