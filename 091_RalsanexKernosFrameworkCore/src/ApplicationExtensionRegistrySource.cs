/*
 * Builds the extension list from the Windows registry at construction. Under HKEY_LOCAL_MACHINE it
 * opens the Extensions key beneath the given path and turns each subkey into an
 * ApplicationExtensionInfo. The AssemblyPath, ExtensionClassName and AssemblyFullName string
 * values are read, and only entries with a non-empty path and class name are kept. A missing
 * Extensions key yields an empty list, and failures while reading pass through Guard.Throw before
 * leaving the constructor.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class ApplicationExtensionRegistrySource : IApplicationExtensionSource
    {
        #region Data Members

            private readonly IList<ApplicationExtensionInfo> m_registeredExtensions;

        #endregion // Data Members

        #region Constructors

            public ApplicationExtensionRegistrySource(string registryPath)
            {
                m_registeredExtensions = new List<ApplicationExtensionInfo>();

                ReadRegistry(registryPath);
            }

        #endregion // Constructors

        #region Private Methods

            private void ReadRegistry(string appRegistryPath)
            {
                // For example, "Software\App" becomes "Software\App\Extensions".
                string appExtensionRegistry = appRegistryPath + @"\Extensions";
                // OpenSubKey opens the key read-only and returns null when it does not exist.
                Microsoft.Win32.RegistryKey extensions = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(appExtensionRegistry);

                if (extensions != null)
                {
                    try
                    {
                        // For each sub key in Extensions registry. Get the
                        // Registry Keys. Create ApplicationExtensionInfo object. 
                        // Set all registry key values in ExtensionInfo object and add it to the list
                        // of ApplicationExtensionInfos.
                        string[] extensionSubkeyNames = extensions.GetSubKeyNames();
                        foreach (string subKeyName in extensionSubkeyNames)
                        {
                            // Open the sub key.
                            Microsoft.Win32.RegistryKey extensionInfo = extensions.OpenSubKey(subKeyName);
                            // OpenSubKey returns null for a subkey that cannot be opened, so that
                            // entry is skipped.
                            if (extensionInfo != null)
                            {
                                try
                                {
                                    //Create ApplicationExtensionInfo object.
                                    ApplicationExtensionInfo info = new ApplicationExtensionInfo();
                                    // The cast throws InvalidCastException when a value exists but
                                    // is not a string, such as a DWORD. That exception is caught
                                    // below and raised again through Guard.
                                    info.AssemblyPath = (string)extensionInfo.GetValue(@"AssemblyPath", string.Empty);
                                    info.ExtensionClassName = (string)extensionInfo.GetValue(@"ExtensionClassName", string.Empty);
                                    info.AssemblyFullName = (string)extensionInfo.GetValue(@"AssemblyFullName", string.Empty);

                                    // AssemblyFullName may stay empty; only the path and the class
                                    // name are required.
                                    if (!info.AssemblyPath.Equals(string.Empty) && !info.ExtensionClassName.Equals(string.Empty))
                                    {
                                        // Esure that the extension info is valid before adding it.
                                        m_registeredExtensions.Add(info);
                                    }
                                }
                                catch(Exception exception)
                                {
                                    // Runs guard actions and rethrows. The outer catch then
                                    // receives the same exception and passes it through Guard
                                    // again.
                                    Guard.Throw(exception);
                                }
                                finally
                                {
                                    // Closes the subkey whether or not its values were read
                                    // successfully.
                                    extensionInfo.Close();
                                }
                            }
                        }
                    }
                    catch(Exception exception)
                    {
                        Guard.Throw(exception);
                    }
                    finally
                    {
                        // Closes the Extensions key after all subkeys, on success or failure.
                        extensions.Close();
                    }
                }
            }

        #endregion // Private Methods

        #region IApplicationExtensionSource Members

            public IList<ApplicationExtensionInfo> GetRegisteredExtensions()
            {
                return m_registeredExtensions;
            }

        #endregion // IApplicationExtensionSource Members
    }
}
