/*
 * Keeps OLM preferences in memory and persists them to a single configuration file in the
 * application data folder. Preferences starts as defaults. Load replaces it with the file's
 * contents and falls back to fresh defaults when loading fails or yields null. Save and Delete
 * write or remove the file and ignore any exception, so callers get no sign of failure.
 */
using System;
using System.IO;
using Ralsanex.Platform.Kernel.Utils;

namespace Ralsanex.Catalog.Olm
{
    internal class OlmPreferencesService : IOlmPreferencesService
    {
        #region Fields

        /// <summary>
        /// A fixed path under the legacy-aware application data folder, shared by Save, Load and
        /// Delete.
        /// </summary>
        private readonly String configurationFilePath = Path.Combine(EnvironmentHelper.GetLegacyAwareApplicationDataFolderPath(), "Ralsanex\\iOLM\\iOLMExtension.cfgiolm");

        #endregion

        #region Constructor

        internal OlmPreferencesService()
        {
            this.Preferences = new OlmPreferences();
        }

        #endregion

        #region IOlmPreferences Members

        /// <summary>
        /// Gets or sets the preferences.
        /// </summary>
        public OlmPreferences Preferences { get; private set; }

        /// <summary>
        /// Save all the variables of the preferences.
        /// </summary>
        public void Save()
        {
            try
            {
                ConfigurationUtil.Save(this.configurationFilePath, this.Preferences);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delete all the variables of the preferences.
        /// </summary>
        public void Delete()
        {
            try
            {
                ConfigurationUtil.Delete(this.configurationFilePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load all the variables of the preferences.
        /// </summary>
        public void Load()
        {
            // A failed load is handled like a missing file, so Preferences is never left null
            // after Load returns.
            try
            {
                this.Preferences = (OlmPreferences)ConfigurationUtil.Load(this.configurationFilePath);
            }
            catch
            {
                this.Preferences = null;
            }

            if (this.Preferences == null)
            {
                this.Preferences = new OlmPreferences();
            }
        }

        #endregion
    }
}
