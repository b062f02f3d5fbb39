using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Optical.Model
{
    /// <summary>
    /// Provides methods to serialize <typeparamref name="TConfig"/> to the file system
    /// </summary>
    /// <typeparam name="TConfig">Type of the configuration to serialize</typeparam>
    public class ConfigurationStorage<TConfig> : MarshalByRefObject where TConfig : class, ISerializableInfo
    {
        /// <summary>
        /// Reads and writes configurations through this formatter in both directions.
        /// </summary>
        private readonly ConfigurationFormatter _formatter;

        public ConfigurationStorage()
        {
            _formatter = new ConfigurationFormatter();
        }

        /// <summary>
        /// Load a configuration from a file
        /// </summary>
        /// <param name="configurationFilePath">The full path to the configuration file</param>
        /// <returns>The configuration or null if it could not be loaded</returns>
        public TConfig LoadConfiguration(string configurationFilePath)
        {
            // Every load failure returns null rather than throwing, so callers must check for
            // null.
            if (string.IsNullOrEmpty(configurationFilePath))
            {
                return null;
            }
            else if (!File.Exists(configurationFilePath))
            {
                return null;
            }

            try
            {
                using (var fileStream = new FileStream(configurationFilePath, FileMode.Open, FileAccess.Read))
                {
                    return LoadConfiguration(fileStream);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Load a configuration from a stream
        /// </summary>
        /// <param name="configurationStream">Configuration data stream</param>
        /// <returns>The configuration or null if it could not be loaded</returns>
        public TConfig LoadConfiguration(Stream configurationStream)
        {
            try
            {
                return (TConfig)_formatter.Deserialize(configurationStream);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Save a configuration to the file system
        /// </summary>
        /// <param name="configuration">The configuration to save</param>
        /// <param name="configurationFilePath">The configuration file path</param>
        /// <remarks>Save is made using a temporary save file, then a rename</remarks>
        public void SaveConfiguration(TConfig configuration, string configurationFilePath)
        {
            // A bare file name has no folder and is rejected here, as are null and empty paths.
            var configurationFolder = Path.GetDirectoryName(configurationFilePath);
            if (string.IsNullOrEmpty(configurationFolder))
            {
                throw new Exception("ConfigurationStorage path cannot be null");
            }

            // Writing to a temporary file first keeps the previous file intact if serialisation
            // fails.
            var temporarySaveFile = Path.Combine(configurationFolder, Guid.NewGuid().ToString());
            try
            {
                if (!Directory.Exists(configurationFolder))
                {
                    Directory.CreateDirectory(configurationFolder);
                }

                // Grants the Users group full control so other accounts can rewrite the file;
                // failures are ignored.
                TryChangeDirectorySecurity(configurationFolder);
          
                using (var tempFileStream = new FileStream(temporarySaveFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    _formatter.Serialize(tempFileStream, configuration);
                }

                // File.Move fails when the target exists, so the old file is removed first.
                TryDelete(configurationFilePath);
                File.Move(temporarySaveFile, configurationFilePath);
            }
            finally
            {
                // Clears the temporary file left by a failed save; after a successful move it no
                // longer exists.
                TryDelete(temporarySaveFile);
            }
        }

        /// <summary>
        /// Deletion errors are swallowed; a file still present later makes File.Move throw.
        /// </summary>
        private void TryDelete(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
            }
        }

        private void TryChangeDirectorySecurity(string directory)
        {
            try
            {
                var directorySecurity = new DirectorySecurity(directory, AccessControlSections.All);
                var permission = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                directorySecurity.AddAccessRule(permission);
                Directory.SetAccessControl(directory, directorySecurity);
            }
            catch
            {
            }
        }
    }
}
