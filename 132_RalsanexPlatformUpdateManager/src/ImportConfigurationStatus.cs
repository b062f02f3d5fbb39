/*
 * Holds two pieces of import state, an enabled flag and a configuration file name, which can be
 * read and written through properties. The parameterless constructor and Reset both leave it
 * disabled with an empty name, so a reset object matches a freshly made one.
 */
namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Class to save import configruation status if enable import
    /// </summary>
    public class ImportConfigurationStatus
    {
        /// <summary>
        /// Backing flag for IsImportConfigurationEnabled; it is false unless set by the
        /// two-argument constructor or the property.
        /// </summary>
        bool isImportConfig;
        string m_configName;
        #region Constructors

        public ImportConfigurationStatus(bool enableImportConfig, string configName)
        {
            isImportConfig = enableImportConfig;
            m_configName = configName;
        }

        public ImportConfigurationStatus()
            : this(false, string.Empty)
        {
        }

        #endregion

        #region Reset Properties

        /// <summary>
        /// Function to set the status of Import Configuration
        /// </summary>
        public void Reset()
        {
            isImportConfig = false;
            m_configName = string.Empty;
        }
        #endregion

        #region Properties

        public string ConfigFileName
        {
            get { return m_configName; }
            set { m_configName = value; }
        }

        public bool IsImportConfigurationEnabled
        {
            get { return isImportConfig; }
            set { isImportConfig = value; }
        }
        #endregion
    }
}
