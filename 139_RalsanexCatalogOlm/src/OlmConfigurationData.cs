/*
 * Holds a named configuration file as raw bytes, with a subclass that parses those bytes into
 * OlmData on first access and keeps the parsed result.
 */
using System;
using Ralsanex.Otdr.Filter;
using System.IO;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    public class ConfigurationData
    {
        public ConfigurationData(string type, string name, byte[] file)
        {
            // Only name and file are validated, so type may be null or empty. The byte array is
            // stored by reference, so later changes by the caller show through File.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name");
            }

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            Type = type;
            Name = name;
            File = file;
        }

        public string Type { get; private set; }

        public string Name { get; private set; }

        public byte[] File { get; private set; }
    }

    public class DefaultConfigurationData : ConfigurationData
    {
        private OlmData defaultOlmSetupData;

        public DefaultConfigurationData(string type, string name, byte[] file)
            : base(type, name, file)
        {
        }

        public OlmData DefaultOlmSetupData
        {
            get
            {
                // The bytes are parsed once and then cached. A parse failure surfaces on the first
                // read of this property, and a null result would be parsed again on the next read.
                return this.defaultOlmSetupData ?? (this.defaultOlmSetupData = OlmStorage.Load(new MemoryStream(File)));
            }
        }
    }
}
