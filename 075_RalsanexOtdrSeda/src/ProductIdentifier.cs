/*
 * Maps a SEDA module manifest to a product manifest that lists every installed SEDA application
 * found in the local-machine registry. Three locations are tried in order, and each is used only
 * when the previous one is missing. The first is the SEDA key under Installed Products, whose
 * subkeys hold an InstallPath value. The second is a ToolBox SEDA key, whose subkeys hold
 * InstallPath1. The last is any collection under Installed Products found by FindProductKey. Every
 * subkey with a non-empty path becomes one ApplicationManifest, and the product manifest is
 * returned even when no application was added.
 */
using System;
using System.IO;
using Microsoft.Win32;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;


namespace Ralsanex.Otdr.Seda
{
    /// <summary>
    ///     Finds the current product identifier, that is, the application corresponding to a specific <see cref="ModuleManifest"/>.
    /// </summary>
    public class ProductIdentifier : Ralsanex.Kernos.Platform.Detection.ProductIdentifier
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProductIdentifier"/> class.
        /// </summary>
        public ProductIdentifier ()
        {
        }

        /// <summary>
        ///     Returns a <see cref="ProductManifest"/> from an address and a <see cref="ModuleManifest"/>.
        /// </summary>
        /// <param name="moduleManifest">
        ///     The peripheral that contains the product.
        /// </param>
        /// <returns>
        ///     A <see cref="ProductManifest"/>. <c>null</c> if no product could be identified.
        /// </returns>
        public override ProductManifest Identify (Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest)
        {
            // A null argument, or a manifest of any other type, yields null.
            ModuleManifest module = moduleManifest as ModuleManifest;

            if (module == null)
                return null;

            // create a product manifest with its basic information
            ProductManifest manifest = new ProductManifest ();

            // This key is not disposed by a using block, so it is closed near the end of the
            // method.
            RegistryKey rootKey = Registry.LocalMachine.OpenSubKey ("Software\\Ralsanex\\Installed Products\\SEDA", false);

            // if Registry key was found, check if SEDA is installed on this unit
            if (rootKey != null)
            {
                string applicationFilename;

                // On Windows CE the Mini executable is used, and on any other platform the
                // Standard one.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    applicationFilename = "Ralsanex.Otdr.MiniSeda.exe";
                else
                    applicationFilename = "Ralsanex.Otdr.StandardSeda.exe";

                // Each subkey stands for one installation. A missing or empty InstallPath value
                // skips that subkey.
                string[] keyNames = rootKey.GetSubKeyNames ();

                for (int i = 0; i < keyNames.Length; i++)
                {
                    using (RegistryKey key = rootKey.OpenSubKey (keyNames[i], false))
                    {
                        string installPath = key.GetValue ("InstallPath", string.Empty).ToString ();

                        if (installPath.Length != 0)
                        {
                            ApplicationManifest application = new ApplicationManifest ();

                            // The subkey count includes subkeys whose path is empty. For example,
                            // subkeys "A" and "B" give the names "SEDA A" and "SEDA B" even if
                            // only one is listed, while a single subkey gives "SEDA".
                            if (keyNames.Length > 1)
                                application.Name = "SEDA " + keyNames[i];
                            else
                                application.Name = "SEDA";

                            // The executable name is joined to the install path. Whether the file
                            // exists is not checked.
                            application.FileName = Path.Combine (installPath, applicationFilename);
                            application.Icon = Properties.Resources.AppSedaIcon;

                            manifest.Applications.Add (application);
                        }
                    }
                }
            }
            else
            {
                // The second location is tried only when the first key is absent. Its subkeys are
                // read through the InstallPath1 value instead of InstallPath.
                rootKey = Registry.LocalMachine.OpenSubKey ("Software\\Ralsanex\\Installed Products\\DORLEREX\\ToolBox\\SEDA", false);

                // if Registry key was  found, check if SEDA is installed on this unit
                if (rootKey != null)
                {
                    string applicationFilename;

                    if (Environment.OSVersion.Platform == PlatformID.WinCE)
                        applicationFilename = "Ralsanex.Otdr.MiniSeda.exe";
                    else
                        applicationFilename = "Ralsanex.Otdr.StandardSeda.exe";

                    string[] keyNames = rootKey.GetSubKeyNames ();

                    for (int i = 0; i < keyNames.Length; i++)
                    {
                        using (RegistryKey key = rootKey.OpenSubKey (keyNames[i], false))
                        {
                            string installPath = key.GetValue ("InstallPath1", string.Empty).ToString ();

                            if (installPath.Length != 0)
                            {
                                ApplicationManifest application = new ApplicationManifest ();

                                if (keyNames.Length > 1)
                                    application.Name = "SEDA " + keyNames[i];
                                else
                                    application.Name = "SEDA";

                                application.FileName = Path.Combine (installPath, applicationFilename);
                                application.Icon = Properties.Resources.AppSedaIcon;

                                manifest.Applications.Add (application);
                            }
                        }
                    }
                }
                else
                {
                    // An empty string means no collection held a matching product with an install
                    // path.
                    string productKey = FindProductKey ("SEDA");

                    // An empty path is not opened, so rootKey stays null and no application is
                    // added.
                    rootKey = productKey.Length != 0 ? Registry.LocalMachine.OpenSubKey (productKey, false) : null;

                    // if Registry key was  found, check if SEDA is installed on this unit
                    if (rootKey != null)
                    {
                        string applicationFilename;

                        // This location always uses the Mini executable, whatever the platform.
                        applicationFilename = "Ralsanex.Otdr.MiniSeda.exe";

                        string[] keyNames = rootKey.GetSubKeyNames ();

                        for (int i = 0; i < keyNames.Length; i++)
                        {
                            using (RegistryKey key = rootKey.OpenSubKey (keyNames[i], false))
                            {
                                // As in the ToolBox branch, subkeys here are read through
                                // InstallPath1.
                                string installPath = key.GetValue ("InstallPath1", string.Empty).ToString ();

                                if (installPath.Length != 0)
                                {
                                    ApplicationManifest application = new ApplicationManifest ();

                                    if (keyNames.Length > 1)
                                        application.Name = "SEDA " + keyNames[i];
                                    else
                                        application.Name = "SEDA";

                                    application.FileName = Path.Combine (installPath, applicationFilename);
                                    application.Icon = Properties.Resources.AppSedaIcon;

                                    manifest.Applications.Add (application);
                                }
                            }
                        }
                    }
                }
            }

            // Each fallback runs only when the previous key was null, so at most one opened key is
            // still held here.
            if (rootKey != null)
                rootKey.Close ();

            // fill complementary information
            manifest.Name = "SEDA";
            // The original argument is stored, not the cast value, although both refer to the same
            // object.
            manifest.ModuleManifest = moduleManifest;

            return manifest;
        }

        /// <summary>
        /// Searches each collection under Installed Products for a product subkey whose name
        /// matches productName, ignoring case. It returns that key's path relative to
        /// HKEY_LOCAL_MACHINE as soon as one of its subkeys has a non-empty InstallPath1. The first
        /// match found wins, and later collections are not examined.
        /// </summary>
        private string FindProductKey (string productName)
        {
            // look for the product in each section
            using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey ("SOFTWARE\\Ralsanex\\Installed Products"))
            {
                // If Installed Products is missing, the search is skipped and the empty string is
                // returned.
                if (rootKey != null)
                {
                    string[] collectionNames = rootKey.GetSubKeyNames ();

                    foreach (string collectionName in collectionNames)
                    {
                        // look for the product in each collection
                        using (RegistryKey collectionKey = rootKey.OpenSubKey (collectionName))
                        {
                            if (collectionKey != null)
                            {
                                string[] productNames = collectionKey.GetSubKeyNames ();

                                foreach (string pName in productNames)
                                {
                                    // check if the current key matches the name of the product
                                    if (String.Compare (pName, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        // A matching product with no installation subkey, or only
                                        // empty paths, does not end the search. The loops continue
                                        // with the remaining names.
                                        using (RegistryKey productKey = collectionKey.OpenSubKey (pName))
                                        {
                                            if (productKey != null)
                                            {
                                                string[] installPathNames = productKey.GetSubKeyNames ();

                                                foreach (string installPathName in installPathNames)
                                                {
                                                    using (RegistryKey installPathKey = productKey.OpenSubKey (installPathName))
                                                    {
                                                        if (installPathKey != null)
                                                        {
                                                            // Only InstallPath1 counts here, so a subkey that
                                                            // holds only InstallPath is not a match.
                                                            string installPath = installPathKey.GetValue ("InstallPath1", string.Empty).ToString ();
                                                            if (installPath.Length != 0)
                                                            {
                                                                // RegistryKey.Name carries the hive prefix, which is
                                                                // stripped so the result can be passed back to
                                                                // Registry.LocalMachine.OpenSubKey. For example,
                                                                // "HKEY_LOCAL_MACHINE\SOFTWARE\Ralsanex\Installed
                                                                // Products\X\SEDA" becomes
                                                                // "SOFTWARE\Ralsanex\Installed Products\X\SEDA".
                                                                return productKey.Name.Replace ("HKEY_LOCAL_MACHINE\\", string.Empty);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Callers treat the empty string as meaning that no product was found.
            return string.Empty;
        }
    }
}
