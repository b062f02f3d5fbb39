/*
 * Keeps the launcher's per-user settings: which application each detected module opens, which
 * module applications start automatically, and three quick-launch flags. Load fills this state
 * from the current user's registry. Save writes it back and replaces both module subtrees.
 * UpdateConfiguration checks the stored choices against a product catalog, so each entry names an
 * application the catalog still lists. UpdateConfiguration builds the two collections as new
 * objects, while Load clears them in place, so a collection taken from a property before an update
 * no longer follows the configuration.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.IO.Serial;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
    public class Configuration
    {
        /// <summary>
        /// Root key under the current user's hive. The two module lists below are its subkeys, and
        /// each holds one subkey per module address.
        /// </summary>
        const string RegistryKeyApplicationLauncher = @"Software\Ralsanex\ApplicationLauncher";
        const string RegistryKeyConfiguredModuleApplications = RegistryKeyApplicationLauncher + @"\ConfiguredModuleApplications";
        const string RegistryKeyStartupModuleApplications = RegistryKeyApplicationLauncher + @"\StartupModuleApplications";

        /// <summary>
        /// The quick-launch flags keep these defaults until Load finds an int value for them in the
        /// registry.
        /// </summary>
        bool launchVirtualKeyboardOnQuickLaunch1 = false;
        bool launchVirtualKeyboardOnQuickLaunch2 = false;

        /// <summary>
        /// Configured holds the application picked for each module, and startup holds the pairs
        /// launched automatically. UpdateConfiguration replaces both wholesale.
        /// </summary>
        ModuleApplicationCollection configuredModuleApplication = new ModuleApplicationCollection();
        ModuleApplicationCollection startupModuleApplication = new ModuleApplicationCollection();

        /// <summary>
        /// Unlike the two keyboard flags, this one starts true, and a missing registry value leaves
        /// it true after Load.
        /// </summary>
        bool launchPowerMeterOnQuickLaunch2 = true;

        internal Configuration()
        {
        }

        /// <summary>
        /// Builds fresh collections from the catalog and swaps them in only at the end, so an
        /// exception inside the loop leaves the old configuration in place. An entry disappears
        /// from both lists when its address is absent from the catalog, or when its product has no
        /// module manifest or no address.
        /// </summary>
        internal void UpdateConfiguration(ProductManifestCollection productCatalog)
        {
            ModuleApplicationCollection newConfiguredModuleApplication = new ModuleApplicationCollection();
            ModuleApplicationCollection newStartupModuleApplication = new ModuleApplicationCollection();
            foreach (ProductManifest productManifest in productCatalog)
            {
                if (productManifest.ModuleManifest != null && productManifest.ModuleManifest.Address != null)
                {
                    // The lookup runs against the old list, so two catalog products that share an
                    // address each add an entry.
                    ModuleApplication moduleApplication = configuredModuleApplication.FindByModuleAddress(productManifest.ModuleManifest.Address);
                    if (moduleApplication != null)
                    {
                        // IndexOf matches by equality, and a hit is replaced by the catalog's own
                        // manifest instance. Example: the stored application is X and the catalog
                        // now offers [Y, Z]; X is not found, so the module falls back to Y. With
                        // an empty list the module is dropped.
                        int appIndex = productManifest.Applications.IndexOf(moduleApplication.ApplicationManifest);
                        if (appIndex < 0)
                        {
                            if (productManifest.Applications.Count > 0)
                            {
                                moduleApplication = new ModuleApplication(productManifest.ModuleManifest.Address, productManifest.Applications[0]);
                            }
                            else
                            {
                                moduleApplication = null;
                            }
                        }
                        else
                        {
                            moduleApplication = new ModuleApplication(productManifest.ModuleManifest.Address, productManifest.Applications[appIndex]);
                        }
                    }
                    else if (productManifest.Applications.Count > 0)
                    {
                        // A module seen for the first time defaults to the first application its
                        // product lists.
                        moduleApplication = new ModuleApplication(productManifest.ModuleManifest.Address, productManifest.Applications[0]);
                    }


                    if (moduleApplication != null)
                    {
                        newConfiguredModuleApplication.Add(moduleApplication);
                    }

                    // Startup entries are never created here. One survives only if its application
                    // is still in the product's list; otherwise the module stops starting
                    // automatically.
                    ModuleApplication startupApplication = startupModuleApplication.FindByModuleAddress(productManifest.ModuleManifest.Address);
                    if (startupApplication != null)
                    {
                        int startupAppIndex = productManifest.Applications.IndexOf(startupApplication.ApplicationManifest);
                        if (startupAppIndex >= 0)
                        {
                            newStartupModuleApplication.Add(new ModuleApplication(productManifest.ModuleManifest.Address, productManifest.Applications[startupAppIndex]));
                        }
                    }
                }
            }
            // Callers that still hold the previous collection objects keep the stale lists, while
            // the properties return these new ones.
            configuredModuleApplication = newConfiguredModuleApplication;
            startupModuleApplication = newStartupModuleApplication;
        }

        public ModuleApplicationCollection ConfiguredModuleApplication
        {
            get
            {
                return configuredModuleApplication;
            }
        }

        public ModuleApplicationCollection StartupModuleApplication
        {
            get
            {
                return startupModuleApplication;
            }
        }

        public bool LaunchPowerMeterOnQuickLaunch2
        {
            get
            {
                return launchPowerMeterOnQuickLaunch2;
            }
            set
            {
                launchPowerMeterOnQuickLaunch2 = value;
            }
        }

        public bool LaunchVirtualKeyboardOnQuickLaunch1
        {
            get
            {
                return launchVirtualKeyboardOnQuickLaunch1;
            }
            set
            {
                launchVirtualKeyboardOnQuickLaunch1 = value;
            }
        }

        public bool LaunchVirtualKeyboardOnQuickLaunch2
        {
            get
            {
                return launchVirtualKeyboardOnQuickLaunch2;
            }
            set
            {
                launchVirtualKeyboardOnQuickLaunch2 = value;
            }
        }

        /// <summary>
        /// Writes the whole state to the registry. The two module subtrees are deleted first, so
        /// modules removed since the last save leave no subkeys behind, and each handle is closed
        /// before DeleteSubKeyTree runs. Each module's subkey is named by its address's ToString,
        /// and Load must be able to parse that name back with one of the two Address.Parse methods.
        /// </summary>
        public void Save()
        {
            RegistryKey rs = Registry.CurrentUser.OpenSubKey(RegistryKeyConfiguredModuleApplications, true);
            if (rs != null)
            {
                rs.Close();
                Registry.CurrentUser.DeleteSubKeyTree(RegistryKeyConfiguredModuleApplications);
            }

            RegistryKey SrS = Registry.CurrentUser.OpenSubKey(RegistryKeyStartupModuleApplications, true);
            if (SrS != null)
            {
                SrS.Close();
                Registry.CurrentUser.DeleteSubKeyTree(RegistryKeyStartupModuleApplications);
            }

            // CreateSubKey opens the key if it already exists. The root key and its flag values
            // therefore survive, while the two module subtrees start empty.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryKeyApplicationLauncher))
            using (RegistryKey rks = Registry.CurrentUser.CreateSubKey(RegistryKeyConfiguredModuleApplications))
            using (RegistryKey srs = Registry.CurrentUser.CreateSubKey(RegistryKeyStartupModuleApplications))
            {
                foreach (ModuleApplication modulApp in configuredModuleApplication)
                {
                    using (RegistryKey moduleKey = rks.CreateSubKey(modulApp.ModuleAddress.ToString()))
                    {
                        SaveApplicationManifest(modulApp.ApplicationManifest, moduleKey);
                    }
                }

                foreach (ModuleApplication startupModulApp in startupModuleApplication)
                {
                    using (RegistryKey moduleKey = srs.CreateSubKey(startupModulApp.ModuleAddress.ToString()))
                    {
                        SaveApplicationManifest(startupModulApp.ApplicationManifest, moduleKey);
                    }
                }

                // Booleans are stored as the ints 1 or 0, and Load accepts only int values for
                // them.
                rk.SetValue("LaunchPowerMeterOnQuickLaunch2", launchPowerMeterOnQuickLaunch2 ? 1 : 0);
                rk.SetValue("LaunchVirtualKeyboardOnQuickLaunch1", launchVirtualKeyboardOnQuickLaunch1 ? 1 : 0);
                rk.SetValue("LaunchVirtualKeyboardOnQuickLaunch2", launchVirtualKeyboardOnQuickLaunch2 ? 1 : 0);
            }
            // Forces the written keys to storage before returning.
            Registry.CurrentUser.Flush();
        }

        /// <summary>
        /// Replaces the in-memory configuration with what Save wrote. Both collections are cleared
        /// in place, so a missing key leaves them empty rather than keeping old entries. The flags
        /// keep their current values unless the registry holds an int for them.
        /// </summary>
        public void Load()
        {
            configuredModuleApplication.Clear();
            startupModuleApplication.Clear();
            {
                using (RegistryKey rks = Registry.CurrentUser.OpenSubKey(RegistryKeyConfiguredModuleApplications))
                {
                    if (rks != null)
                    {
                        foreach (string keyName in rks.GetSubKeyNames())
                        {
                            // Each subkey name is tried first as a RalleLix address, then as a
                            // Serial address. A name that neither parser turns into an address is
                            // skipped, and so is a manifest without a FileName.
                            object moduleAddress = Ralsanex.Kernos.IO.RalleLix.Address.Parse(keyName);
                            if (moduleAddress == null)
                            {
                                moduleAddress = Ralsanex.Kernos.IO.Serial.Address.Parse(keyName);
                            }

                            if (moduleAddress != null)
                            {
                                using (RegistryKey moduleKey = rks.OpenSubKey(keyName))
                                {
                                    ApplicationManifest appManifest = LoadApplicationManifest(moduleKey);
                                    if (appManifest != null)
                                    {
                                        configuredModuleApplication.Add(new ModuleApplication(moduleAddress, appManifest));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            {
                using (RegistryKey srs = Registry.CurrentUser.OpenSubKey(RegistryKeyStartupModuleApplications))
                {
                    if (srs != null)
                    {
                        foreach (string keyName in srs.GetSubKeyNames())
                        {
                            // Same parsing and filtering as for the configured list, applied to
                            // the startup subtree.
                            object moduleAddress = Ralsanex.Kernos.IO.RalleLix.Address.Parse(keyName);
                            if (moduleAddress == null)
                            {
                                moduleAddress = Ralsanex.Kernos.IO.Serial.Address.Parse(keyName);
                            }

                            if (moduleAddress != null)
                            {
                                using (RegistryKey moduleKey = srs.OpenSubKey(keyName))
                                {
                                    ApplicationManifest appManifest = LoadApplicationManifest(moduleKey);
                                    if (appManifest != null)
                                    {
                                        startupModuleApplication.Add(new ModuleApplication(moduleAddress, appManifest));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKeyApplicationLauncher);
                using (rk)
                {
                    if (rk != null)
                    {
                        object value = rk.GetValue("LaunchPowerMeterOnQuickLaunch2");
                        // A value of any other type, or no value at all, leaves the flag
                        // unchanged.
                        if (value is int)
                        {
                            launchPowerMeterOnQuickLaunch2 = (int)value != 0;
                        }
                        value = rk.GetValue("LaunchVirtualKeyboardOnQuickLaunch1");
                        if (value is int)
                        {
                            launchVirtualKeyboardOnQuickLaunch1 = (int)value != 0;
                        }
                        value = rk.GetValue("LaunchVirtualKeyboardOnQuickLaunch2");
                        if (value is int)
                        {
                            launchVirtualKeyboardOnQuickLaunch2 = (int)value != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the four manifest values that LoadApplicationManifest reads back, with
        /// SingleInstance stored as 1 or 0.
        /// </summary>
        static void SaveApplicationManifest(ApplicationManifest appManifest, RegistryKey keyWhereToSave)
        {
            keyWhereToSave.SetValue("Arguments", appManifest.Arguments);
            keyWhereToSave.SetValue("FileName", appManifest.FileName);
            keyWhereToSave.SetValue("SingleInstance", appManifest.SingleInstance ? 1 : 0);
            keyWhereToSave.SetValue("Name", appManifest.Name);
        }

        /// <summary>
        /// Rebuilds a manifest from one module subkey. Missing string values read as empty strings.
        /// A missing or non-int SingleInstance keeps whatever value a new ApplicationManifest
        /// starts with.
        /// </summary>
        static ApplicationManifest LoadApplicationManifest(RegistryKey keyWhereToLoad)
        {
            ApplicationManifest appManifest = new ApplicationManifest();
            appManifest.Arguments = keyWhereToLoad.GetValue("Arguments", string.Empty).ToString();
            appManifest.FileName = keyWhereToLoad.GetValue("FileName", string.Empty).ToString();
            object value = keyWhereToLoad.GetValue("SingleInstance");
            if (value is int)
            {
                appManifest.SingleInstance = (int)value != 0;
            }
            appManifest.Name = keyWhereToLoad.GetValue("Name", string.Empty).ToString();
            // An empty FileName makes the result null, which Load treats as a signal to skip that
            // module.
            if (string.IsNullOrEmpty(appManifest.FileName))
            {
                return null;
            }
            return appManifest;
        }
    }
}
