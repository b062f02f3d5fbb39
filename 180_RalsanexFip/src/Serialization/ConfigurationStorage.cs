/*
 * Loads and saves TConfig objects through ConfigurationFormatter, from a file path or a
 * caller-owned stream. The load methods never throw: an empty path, a missing file, or any
 * deserialization or cast failure returns null. A file save first writes a GUID-named file in the
 * target directory, then deletes the old file and moves the new one into its place. A
 * serialization failure therefore leaves the previous file as it was. Deriving from
 * MarshalByRefObject lets other AppDomains use an instance through a proxy.
 */
using Ralsanex.Kernos;
using System;
using System.IO;

namespace Ralsanex.Fip.Serialization
{
    public class ConfigurationStorage<TConfig> : MarshalByRefObject where TConfig : class, ISerializableInfo
    {
        private readonly ConfigurationFormatter _formatter;

        public ConfigurationStorage()
        {
            _formatter = new ConfigurationFormatter();
        }

        public TConfig LoadConfiguration(String configurationFilePath)
        {
            // TConfig is constrained to class, so this starts as null.
            var config = default(TConfig);

            if (string.IsNullOrEmpty(configurationFilePath))
                return config;

            if (!File.Exists(configurationFilePath))
                return config;

            try
            {
                using (var fileStream = new FileStream(configurationFilePath, FileMode.Open, FileAccess.Read))
                    config = (TConfig)_formatter.Deserialize(fileStream);
            }
            catch (Exception) { config = null; }

            return config;
        }

        /// <summary>
        /// The stream is neither disposed nor rewound, and stays positioned wherever
        /// deserialization stopped.
        /// </summary>
        public TConfig LoadConfiguration(Stream stream)
        {
            var config = default(TConfig);

            try
            {
                config = (TConfig)_formatter.Deserialize(stream);
            }
            catch (Exception) { config = null; }

            return config;
        }

        public void SaveConfiguration(TConfig configuration, String configurationFilePath)
        {
            // A bare file name such as "config.bin" gives an empty directory, so it throws here
            // before any file is touched.
            var configurationDir = Path.GetDirectoryName(configurationFilePath);
            
            if (string.IsNullOrEmpty(configurationDir))
                throw new Exception("ConfigurationStorage path cannot be null");

            var localPath = Path.Combine(configurationDir, Guid.NewGuid().ToString());

            try
            {
                if (!Directory.Exists(configurationDir))
                    Directory.CreateDirectory(configurationDir);

                using (var fileStream = new FileStream(localPath, FileMode.Create, FileAccess.ReadWrite))
                    _formatter.Serialize(fileStream, configuration);

                // File.Move fails when the destination exists, so the old file is removed first.
                // Deleting a missing file does not throw.
                File.Delete(configurationFilePath);

                File.Move(localPath, configurationFilePath);
            }
            catch (IOException) { throw; }
            catch (Exception) { throw; }
            finally
            {
				// Removes the temporary file when serialization or the move failed. After a
				// successful move it no longer exists.
				if (File.Exists(localPath))
					File.Delete(localPath);
            }
        }

        public void SaveConfiguration(TConfig configuration, Stream stream)
        {
            try
            {
                _formatter.Serialize(stream, configuration);
            }
            catch (IOException) { throw; }
            catch (Exception) { throw; }
        }
    }
}
