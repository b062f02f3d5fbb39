/*
 * Finds a shell install path from the registry key named by the path provider's ShellRegistryPath:
 * it opens the first subkey listed under that key and reads its InstallPath1 value. InstallPath1
 * is reset to the empty string first, so a missing key, a key with no subkeys or an absent value
 * all leave it empty rather than null.
 */
using System.Xml.Schema;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    public class ProtocolShellRegistry : IProtocolShellRegistry
    {
        #region Constants

        private const string INSTALL_PATH_VALUE = "InstallPath1";

        #endregion

        #region Non-public properties

        private string ShellRegistryPath
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public ProtocolShellRegistry(IProtocolProductRegistryPathProvider productRegistryPathProvider)
        {
            ShellRegistryPath = productRegistryPathProvider.ShellRegistryPath;
            Initialize();
        }

        #endregion

        #region Initialization

        private void Initialize()
        {
            //Open the root registry key
            Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ShellRegistryPath, false);

            // set the shell registry values to nothing! (If we can't get them then they will be nothing!)
            InstallPath1 = string.Empty;

            try
            {
            // Only the first name GetSubKeyNames returns is used; any further subkeys are ignored.
            if (baseKey != null && baseKey.SubKeyCount > 0)
            {
                Microsoft.Win32.RegistryKey applicationSubKey = baseKey.OpenSubKey(baseKey.GetSubKeyNames()[0], false); 

                if (applicationSubKey != null )
                {
                    InstallPath1 = (string)applicationSubKey.GetValue(INSTALL_PATH_VALUE, string.Empty);
                    applicationSubKey.Close();
                }
            }
            }
            finally
            {
                // The null check is needed because the finally block also runs when the key was
                // never found.
                if (baseKey != null)
                {
                    baseKey.Close();
                }
            }
        }

        #endregion

        #region IProtocolShellRegistry Implementation

            public string InstallPath1
            { 
                get;
                set;
            }

        #endregion
    }
}
