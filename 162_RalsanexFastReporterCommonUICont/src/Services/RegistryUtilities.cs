using System;
using Microsoft.Win32;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    /// <summary>
    /// All paths are relative to HKEY_CURRENT_USER, so settings are stored per user.
    /// </summary>
    public static class RegistryUtilities
    {
        /// <summary>
        /// The base registry key variable. This is used as a base registry key path to perform all the registry operations 
        /// </summary>
        private static readonly RegistryKey BaseRegistryKey = Registry.CurrentUser;

        /// <summary>
        /// Gets the registry key.
        /// </summary>
        /// <param name="keyPath">The key path.</param>
        public static RegistryKey GetRegistryKey(string keyPath)
        {
            // Returns null when the key does not exist.
            return BaseRegistryKey.OpenSubKey(keyPath); // Open as read only by default
        }

        /// <summary>
        /// Reads the registry key.
        /// </summary>
        /// <param name="keyPath">The key path.</param>
        /// <param name="keyName">Name of the key.</param>
        public static string ReadRegistryKey(string keyPath, string keyName)
        {
            RegistryKey registryKey = GetRegistryKey(keyPath);
            if (registryKey == null) return null;
            try
            {
                // Value names are upper-cased here and on write, so the caller's casing does not
                // matter. A value that is not a string makes the cast throw, and the method
                // returns null.
                return (string)registryKey.GetValue(keyName.ToUpper());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                registryKey.Dispose();
            }
        }

        /// <summary>
        /// Creates the registry key.
        /// </summary>
        /// <param name="keyPath">The key path.</param>
        public static RegistryKey CreateRegistryKey(string keyPath)
        {
            // Opens the key writable, creating it and any missing parents.
            return BaseRegistryKey.CreateSubKey(keyPath);
        }

        /// <summary>
        /// Writes the registry key.
        /// </summary>
        /// <param name="keyPath">The key path.</param>
        /// <param name="keyName">Name of the key.</param>
        /// <param name="value">The value.</param>
        public static bool WriteRegistryKey(string keyPath, string keyName, object value)
        {
            // Any failure, including an invalid path or denied access, is reported as false.
            try
            {
                RegistryKey registryKey = CreateRegistryKey(keyPath);
                registryKey.SetValue(keyName.ToUpper(), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
