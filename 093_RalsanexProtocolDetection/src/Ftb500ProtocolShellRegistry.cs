/*
 * Reads four folder paths (data, config, help and common files) from one fixed key under
 * HKEY_LOCAL_MACHINE, opened read-only, and does so only for three accepted platform model names.
 * Any other name makes the constructor throw PlatformNotSupportedException. The properties stay
 * publicly settable, so callers can overwrite what was read.
 */
using System;
using Ralsanex.Protocol.DetectionTypes;
using Microsoft.Win32;

namespace Ralsanex.Protocol.Detection
{
    internal class Ftb500ProtocolShellRegistry : IFtb500ProtocolShellRegistry
    {
        #region IFtb500ProtocolShellRegistry Members

        public string DataPath
        { get; set; }

        public string ConfigPath
        { get; set; }

        public string HelpPath
        { get; set; }

        public string CommonFilesPath
        { get; set; }

        #endregion

        #region Constructors

        public Ftb500ProtocolShellRegistry(string platformModelName)
        {
            switch (platformModelName)
            {
                case "FTB-500":
                case "IQS-605P":
                case "IQS-610P":
                    {

                        RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DORLEREX\Shell\1.0", false);
                        // A missing key is not an error: all four paths then stay null.
                        if (baseKey != null)
                        {
                            try
                            {
                            // GetValue without a default returns null for an absent value, and the
                            // cast throws InvalidCastException if a value is stored as a
                            // non-string type.
                            DataPath = (string)baseKey.GetValue("DataPath");
                            ConfigPath = (string)baseKey.GetValue("ConfigPath");
                            HelpPath = (string)baseKey.GetValue("HelpPath");
                            CommonFilesPath = (string)baseKey.GetValue("CommonFilesPath");
                            }
                            finally
                            {
                                baseKey.Close();
                            }
                        }
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("The specified platform is not supported by this class!");
            }
        }
        #endregion
    }
}
