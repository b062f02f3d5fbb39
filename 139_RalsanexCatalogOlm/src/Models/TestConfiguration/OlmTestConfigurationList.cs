/*
 * Keeps OLM test configurations in a dictionary keyed by each configuration's metadata ID,
 * together with a list of names recorded as already extracted. For serialization the dictionary is
 * written as a flat array, and on load it is rebuilt from each entry's MetadataID.
 * UpdateConfigsAccordinglyToTheDisk brings the dictionary in line with the configuration files in
 * the setup directory. It drops entries that are no longer up to date and refreshes compatibility
 * for the rest. It then loads each file whose name is not yet a key, and deletes any file that
 * fails with an unexpected exception.
 */
namespace Ralsanex.Catalog.Olm.Models.TestConfiguration
{
    using Ralsanex.Kernos;
    using Ralsanex.Otdr.Globalization.Properties;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    public class OlmTestConfigurationList : ISerializableInfo
    {
        /// <summary>
        /// Keys are always the MetadataID of the stored configuration's metadata, and the load and
        /// disk-sync paths rely on this.
        /// </summary>
        public Dictionary<string, OlmTestConfiguration> OlmTestConfigurations { get; private set; }

        public OlmTestConfigurationList()
        {
            OlmTestConfigurations = new Dictionary<string, OlmTestConfiguration>();

            ConfigurationsAlreadyExtracted = new List<string>();
        }

        /// <summary>
        /// Saved and restored alongside the configurations, and reset to empty when it cannot be
        /// read back.
        /// </summary>
        public List<string> ConfigurationsAlreadyExtracted { get; set; }

        protected OlmTestConfigurationList(
            ISerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Starts as an empty array so that a failed read leaves the dictionary empty rather
            // than null.
            var configs = new OlmTestConfiguration[0];

            try
            {
                configs = (OlmTestConfiguration[])info.GetValue("ConfigsList", typeof(OlmTestConfiguration[]));
                // If only this key is missing, the configurations read on the line above are kept
                // and only this list falls back to empty.
                this.ConfigurationsAlreadyExtracted = new List<string>((string[])info.GetValue("ConfigurationsAlreadyExtracted", typeof(string[])));
            }
            catch (SerializationException)
            {
                this.ConfigurationsAlreadyExtracted = new List<string>();
            }

            OlmTestConfigurations = new Dictionary<string, OlmTestConfiguration>();
            foreach (var olmConfig in configs)
            {
                // Entries with a null or empty ID are dropped. Because Dictionary.Add throws
                // ArgumentException on a repeated key, duplicate IDs in the stream cannot both be
                // stored.
                if (!string.IsNullOrEmpty(olmConfig.MetaData.MetadataID))
                {
                    OlmTestConfigurations.Add(olmConfig.MetaData.MetadataID, olmConfig);
                }
            }
        }

        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Only values are written, in the dictionary's enumeration order. The keys are not
            // needed because the constructor recovers them from MetaData.MetadataID.
            var configs = new OlmTestConfiguration[OlmTestConfigurations.Count];
            for (var i = 0; i < OlmTestConfigurations.Count; ++i)
            {
                configs[i] = OlmTestConfigurations.ElementAt(i).Value;
            }

            info.AddValue("ConfigsList", configs);
            info.AddValue("ConfigurationsAlreadyExtracted", this.ConfigurationsAlreadyExtracted.ToArray());
        }

        public Dictionary<string, OlmTestConfiguration> GetAvailableConfigurations()
        {
            // Returns a new dictionary holding only entries whose Available flag is set. The
            // configuration objects themselves are shared with this list, not copied.
            return this.OlmTestConfigurations.Where(c => c.Value.Available).ToDictionary(x => x.Key, x => x.Value);
        }

        public bool UpdateConfigsAccordinglyToTheDisk()
        {
            var hasDeletedFilesOrErrors = false;

            // Clean up acc. to the directory
            //  - Delete all files which do not exist anymore
            //  - Add all files which are new (but check validity/versions/etc)
            //  - Update editabilty.
            var fileArrayOnTheDisk = Directory.GetFiles(OlmTestConfiguration.SetupPath.Value, Resources.INVARIANT_SYMBOL_ASTERISK + Resources.INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT);
            // Keys are collected here and removed after the loop, because removing from the
            // dictionary while enumerating Values would throw.
            var configsNotUptodateAnymore = new List<string>();

            // Check for deleted/modified/bad version etc. configs
            foreach (var config in this.OlmTestConfigurations.Values)
            {
                if (!config.IsOlmTestConfigurationIsUptodate())
                {
                    configsNotUptodateAnymore.Add(config.MetaData.MetadataID);
                    continue;
                }

                // Make sure it is still compatible accordingly to instrument module and options.
                config.RefreshCompatibilityAccordinglyToTheModuleAndOption(false);
            }

            // Remove the configs which are not up to date anymore from the Olm Config list
            foreach (var keyToRemove in configsNotUptodateAnymore)
            {
                this.OlmTestConfigurations.Remove(keyToRemove);
            }

            // Adding the new config files into the Olm Config list
            foreach (var jsonFile in fileArrayOnTheDisk)
            {
                // The file name without its extension is the key, so "abc" plus the config
                // extension maps to key "abc".
                var metadataID = Path.GetFileNameWithoutExtension(jsonFile);
                // Existing keys are skipped. A configuration removed above as out of date is
                // reloaded here if its file is still in the directory.
                if (!this.OlmTestConfigurations.ContainsKey(metadataID))
                {
                    try
                    {
                        var newOlmTestConfig = new OlmTestConfiguration(metadataID);
                        this.OlmTestConfigurations.Add(metadataID, newOlmTestConfig);
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    catch (Exception)
                    {
                        // Any other failure removes a possible entry for this key, deletes the
                        // file and makes the method return true. ArgumentException and
                        // UnauthorizedAccessException above leave the file in place without
                        // setting the flag.
                        if (this.OlmTestConfigurations.ContainsKey(metadataID))
                        {
                            this.OlmTestConfigurations.Remove(metadataID);
                        }

                        DeleteCorruptedOrUnwantedFile(jsonFile);
                        hasDeletedFilesOrErrors = true;
                    }
                }
            }

            // True only when at least one file was deleted after a load failure; removing stale
            // entries alone does not set it.
            return hasDeletedFilesOrErrors;
        }

        /// <summary>
        /// Replaces the file's attributes with Archive alone, which clears read-only, so that
        /// File.Delete is not refused on that account. Each step swallows its own errors, so the
        /// delete is still tried if the attribute change fails.
        /// </summary>
        public static void DeleteCorruptedOrUnwantedFile(string filePath)
        {
            try
            {
                var file = new FileInfo(filePath);
                file.Attributes = FileAttributes.Archive;
            }
            catch (Exception)
            {
            }

            try
            {
                File.Delete(filePath);
            }
            catch (Exception)
            {
            }
        }
    }
}
