/*
 * Builds the list of launchable OTDR applications for a detected module by reading install
 * locations from the local machine registry and checking which executables exist there. Identify
 * runs three registry passes in a fixed order: an NS-1484 product key, then an NS-1773 product
 * key, then a general OTDR key. When none of them added anything, it falls back to a separate
 * platform key. FindProductKey finds the product keys by searching the installed-products tree.
 * Two values carried across the passes, baseLineShown and the baseline name from the last search,
 * decide which later entries appear, and the help-file helpers attach guide PDFs found beside an
 * executable.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Otdr.Properties;
using Microsoft.Win32;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Provides functionalities for identifying an OTDR product based on the path to its module's
    /// registry location.
    /// </summary>
    public class ProductIdentifier : global::Ralsanex.Kernos.Platform.Detection.ProductIdentifier
    {
        public ProductIdentifier()
        {
        }

        /// <summary>
        /// Returns null when the manifest is not this assembly's OTDR ModuleManifest. Otherwise it
        /// returns a ProductManifest named Resources.Otdr and linked to the given manifest, even
        /// when its application list is empty. Each pass adds one ApplicationManifest per install
        /// subkey and executable. When a key has more than one subkey, the subkey name is appended
        /// to the display name so the installs can be told apart; for example, subkeys "A" and "B"
        /// give "&lt;name&gt; A" and "&lt;name&gt; B".
        /// </summary>
        public override ProductManifest Identify(global::Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest)
        {
            var mynotis = moduleManifest as ModuleManifest;
            // Any other manifest type yields null rather than an empty product.
            if(mynotis == null)
            {
                return null;
            }

            // Every Add in this method sits behind displayOptions, so a module flagged OtdrRemoved
            // gets a product with no applications, including in the final fallback.
            bool displayOptions = true;
            if(mynotis.OtdrRemoved)
            {
                displayOptions = false;
            }

            // Entries appear in Applications in the order the passes below add them.
            var product = new ProductManifest();
            
            // Set once the NS-1484 product key opens or once an NS1883 entry is added. While it is
            // still false, the general pass also offers FaultFinderVGA.exe. It is never reset, so
            // a true value set for one subkey holds for every later subkey.
            bool baseLineShown = false;
            // Opened early so it can be swapped for the NS-1484 key. Whichever handle it holds is
            // closed before the general pass reopens this same path.
            RegistryKey otdrSubKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\OTDR");

            // Every FindProductKey call overwrites this and clears it first. The MAX-700 check in
            // the general pass therefore sees the baseline of the last search: the NS-1773 one,
            // unless the general OTDR key was missing and the OTDR search ran.
            string baseLineName;

            //Fault Finder Advanced NS1484

            string regPath = FindProductKey("OTDR NS-1484", out baseLineName);
            // FindProductKey never returns null, so this comparison only tests for a non-empty
            // path, meaning a match was found with at least one module that has an install path.
            if( string.Compare(regPath, string.Empty, StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (otdrSubKey != null)
                {
                    otdrSubKey.Close();
                }
                // regPath is already relative to HKEY_LOCAL_MACHINE because FindProductKey strips
                // that prefix, which is the form OpenSubKey on LocalMachine takes.
                otdrSubKey = Registry.LocalMachine.OpenSubKey(regPath);
                if (otdrSubKey != null)
                {
                    // Set as soon as the key opens and before any subkey is read, so it hides
                    // FaultFinderVGA even if no Fault Finder Advanced entry ends up added.
                    baseLineShown = true;
                    var subKeys = otdrSubKey.GetSubKeyNames();
                    for (int key = 0; key < subKeys.Length; ++key)
                    {
                        using ( RegistryKey subKey = otdrSubKey.OpenSubKey(subKeys[key]))
                        {
                           // InstallPath1 wins when it is present and non-empty, and InstallPath
                           // is the fallback. Both default to an empty string, so a subkey with
                           // neither value fails the length test below and adds nothing. The later
                           // passes repeat this rule.
                           string productInstallPath = subKey.GetValue("InstallPath1", string.Empty).ToString();
                           if (string.IsNullOrEmpty(productInstallPath))
                           {
                               productInstallPath = subKey.GetValue("InstallPath", string.Empty).ToString();
                           }
                            if (productInstallPath.Length != 0 && displayOptions)
                            {

                                // The entry launches otdr.exe from the install folder with the
                                // /FAULTFINDER argument and the TComOtdr icon.
                                string fileName = Path.Combine(productInstallPath, "otdr.exe");
                                var fastCheckVga = new ApplicationManifest();
                                if (subKeys.Length > 1)
                                {
                                    fastCheckVga.Name = Resources.FaultFinderAdvanced + " " + subKeys[key];
                                }
                                else
                                {
                                    fastCheckVga.Name = Resources.FaultFinderAdvanced;
                                }
                                fastCheckVga.FileName = fileName;
                                fastCheckVga.Arguments = "/FAULTFINDER";
                                fastCheckVga.Icon = Ralsanex.Otdr.Properties.ResourcesEx.TComOtdr;
                                product.Applications.Add(fastCheckVga);
                            }
                        }
                    }
                }
            }

                //WCF-Service
            regPath = FindProductKey("OTDR NS-1773", out baseLineName);
            if ( string.Compare(regPath, string.Empty, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // A separate local handle, independent of otdrSubKey, closed once its subkeys have
                // been read.
                var tcomkey = Registry.LocalMachine.OpenSubKey(regPath);
                if(tcomkey != null)
                {
                    var subKeys = tcomkey.GetSubKeyNames();

                    for(int key = 0; key < subKeys.Length; ++key)
                    {
                        using(var subKey = tcomkey.OpenSubKey(subKeys[key]))
                        {
                           string productInstallPath = subKey.GetValue("InstallPath1", string.Empty).ToString();
                           if (string.IsNullOrEmpty(productInstallPath))
                           {
                               productInstallPath = subKey.GetValue("InstallPath", string.Empty).ToString();
                           }
                            if(productInstallPath.Length != 0 && displayOptions)
                            {
                                // One service-host entry per install subkey. Its name gets the
                                // subkey suffix only when several installs exist.
                                string wcfserverPath = Path.Combine(productInstallPath, "WcfServiceHost.exe");

                                var wcfserverhost = new ApplicationManifest();
                                if( subKeys.Length > 1)
                                {
                                    wcfserverhost.Name = Resources.OTDRWCFHostService + " " + subKeys[key];
                                }
                                else
                                {
                                    wcfserverhost.Name = Resources.OTDRWCFHostService;
                                }
                                wcfserverhost.FileName = wcfserverPath;
                                wcfserverhost.Icon = Properties.ResourcesEx.OtdrHostServiceIcon;
                                product.Applications.Add(wcfserverhost);            
                            }
                        }
                    }
                    tcomkey.Close();
                }
            }

            // Closes whatever otdrSubKey holds at this point, the fixed OTDR key or the NS-1484
            // key, before the variable is reassigned.
            if (otdrSubKey != null)
            {
                otdrSubKey.Close();
            }
            otdrSubKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Installed Products\OTDR");
            // When the fixed OTDR key is absent, the installed-products tree is searched for a key
            // named OTDR instead. That search also replaces baseLineName.
            if(otdrSubKey == null)
            {
                regPath = FindProductKey("OTDR", out baseLineName);
                if ( string.Compare(regPath, string.Empty, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    otdrSubKey = Registry.LocalMachine.OpenSubKey(regPath);
                } 
            }

            if(otdrSubKey != null)
            {
                // Each subkey under the OTDR key is treated as one install with its own folder.
                var subKeys = otdrSubKey.GetSubKeyNames();
                for(int key = 0; key < subKeys.Length; ++key)
                {
                    using( RegistryKey subKey = otdrSubKey.OpenSubKey(subKeys[key]))
                    {

                       string productInstallPath = subKey.GetValue("InstallPath1", string.Empty).ToString();
                       if (string.IsNullOrEmpty(productInstallPath))
                       {
                           productInstallPath = subKey.GetValue("InstallPath", string.Empty).ToString();
                       }
                       if (productInstallPath.Length != 0 && displayOptions)
                       {
                            // The presence of OtdrServices.dll selects the branch. With it, the
                            // newer set is offered: NS1883, OTDR advanced, auto and template,
                            // Fault Finder, FastCheck and OLM. Without it, the older Otdr.exe, OLM
                            // and Monitor7000 entries are offered.
                            string OtdrServicesPath = Path.Combine(productInstallPath, "OtdrServices.dll");
                            bool OTDRServicesExist = File.Exists(OtdrServicesPath);

                            string ns1883FileName;
                            ApplicationManifest ns1883;
                            string olmPath;
                            string printPath;
                            string oldOtdrPath;
                            if (OTDRServicesExist)
                            {
                                ns1883FileName = Path.Combine(productInstallPath, "Ralsanex.Olt.App.NS1883.exe");
                                // Needs both the executable and OlmReady. Adding it sets
                                // baseLineShown, which hides the FaultFinderVGA entry checked
                                // further down for this subkey and every later one.
                                if (File.Exists(ns1883FileName) && mynotis.OlmReady)
                                {
                                    baseLineShown = true;
                                    ns1883 = new ApplicationManifest();
                                    if (subKeys.Length > 1)
                                    {
                                        ns1883.Name = string.Format("{0} {1}", Resources.Ns1883Option, subKeys[key]);
                                    }
                                    else
                                    {
                                        ns1883.Name = Resources.Ns1883Option;
                                    }

                                    ns1883.FileName = ns1883FileName;
                                    ns1883.Icon = Properties.ResourcesEx.calendar_find;
                                    product.Applications.Add(ns1883);
                                }

                                // ns1883FileName is reused as a general path holder. From here it
                                // holds the Otdr.exe path, which backs the advanced, auto and
                                // template entries.
                                ns1883FileName = Path.Combine(productInstallPath, "Otdr.exe");
                                if (File.Exists(ns1883FileName))
                                {
                                    ns1883 = new ApplicationManifest();
                                    if (subKeys.Length > 1)
                                    {
                                        ns1883.Name = Resources.OtdrAdvanced + " " + subKeys[key];
                                    }
                                    else
                                    {
                                        ns1883.Name = Resources.OtdrAdvanced;
                                    }
                                    ns1883.FileName = ns1883FileName;
                                    ns1883.Icon = Properties.ResourcesEx.OtdrAdvancedIcon;
                                    product.Applications.Add(ns1883);

                                    // Uses the same executable as the advanced entry and is told
                                    // apart only by the /AUTO argument.
                                    ns1883 = new ApplicationManifest();
                                    if (subKeys.Length > 1)
                                    {
                                        ns1883.Name = Resources.OtdrAuto + " " + subKeys[key];
                                    }
                                    else
                                    {
                                        ns1883.Name = Resources.OtdrAuto;
                                    }
                                    ns1883.FileName = ns1883FileName;
                                    ns1883.Arguments = "/AUTO";
                                    ns1883.Icon = Properties.ResourcesEx.OtdrAutoIcon;
                                    product.Applications.Add(ns1883);
                                }
                                // Any baseline other than MAX-700 gets the template entry,
                                // including the empty name left by a failed search. The entry
                                // takes ns1883FileName as it stands after the step above, the
                                // Otdr.exe path, and is added whether or not that file was found.
                                if (string.Compare(baseLineName, "MAX-700", StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    ns1883 = new ApplicationManifest();
                                    if (subKeys.Length > 1)
                                    {
                                        ns1883.Name = Resources.OtdrTemplate + " " + subKeys[key];
                                    }
                                    else
                                    {
                                        ns1883.Name = Resources.OtdrTemplate;
                                    }

                                    ns1883.FileName = ns1883FileName;
                                    ns1883.Arguments = "/TEMPLATE";
                                    ns1883.Icon = Properties.ResourcesEx.OtdrTemplateIcon;
                                    product.Applications.Add(ns1883);
                                }

                                // Offered only when neither the NS-1484 key nor an NS1883 entry
                                // has set baseLineShown.
                                if (baseLineShown == false)
                                {
                                    ns1883FileName = Path.Combine(productInstallPath, "FaultFinderVGA.exe");
                                    if (File.Exists(ns1883FileName))
                                    {
                                        ns1883 = new ApplicationManifest();
                                        if (subKeys.Length > 1)
                                        {
                                            ns1883.Name = Resources.FaultFinder + " " + subKeys[key];
                                        }
                                        else
                                        {
                                            ns1883.Name = Resources.FaultFinder;
                                        }

                                        ns1883.FileName = ns1883FileName;
                                        ns1883.Icon = Properties.ResourcesEx.OtdrFaultFinderIcon;
                                        product.Applications.Add(ns1883);
                                    }
                                }

                                // FastCheck is offered only for the module whose Id equals
                                // ProductId.FTB7500NggOtdr.
                                if (mynotis.Id == (int)ProductId.FTB7500NggOtdr)
                                {
                                    ns1883FileName = Path.Combine(productInstallPath, "FastCheckVGA.exe");
                                    if (File.Exists(ns1883FileName))
                                    {
                                        ns1883 = new ApplicationManifest();
                                        if (subKeys.Length > 1)
                                        {
                                            ns1883.Name = Resources.FastCheck + " " + subKeys[key];
                                        }
                                        else
                                        {
                                            ns1883.Name = Resources.FastCheck;
                                        }
                                        ns1883.FileName = ns1883FileName;
                                        ns1883.Icon = Properties.ResourcesEx.OtdrFastCheckIcon;
                                        product.Applications.Add(ns1883);
                                    }
                                }

                                // In this branch the OLM entry gets only a name, path and icon. No
                                // images or guide files are filled, unlike in the older branch
                                // below.
                                if (mynotis.OlmReady)
                                {
                                    olmPath = Path.Combine(productInstallPath, "Olm.exe");
                                    if (File.Exists(olmPath))
                                    {
                                        var olm = new ApplicationManifest();
                                        if (subKeys.Length > 1)
                                        {
                                            olm.Name = Resources.Olm + " " + subKeys[key];
                                        }
                                        else
                                        {
                                            olm.Name = Resources.Olm;
                                        }
                                        olm.FileName = olmPath;
                                        olm.Icon = Properties.ResourcesEx.OlmIcon;
                                        product.Applications.Add(olm);
                                    }
                                }
                            }
                           else
                           {
                                // PrintOtdr.dll decides two things. For module family B without
                                // it, the OTDR entry is dropped. When it is present, the entry
                                // gets OldOtdrIcon instead of OtdrIcon.
                                printPath = Path.Combine(productInstallPath, "PrintOtdr.dll");
                                bool printRequired = File.Exists(printPath);


                                oldOtdrPath = Path.Combine(productInstallPath, "Otdr.exe");
                                if (mynotis.ModuleFamily == ModuleFamily.B)
                                {
                                    if (printRequired == false)
                                    {
                                        // File.Exists returns false for a null path, so clearing
                                        // the path here is enough to skip the OTDR entry below.
                                        oldOtdrPath = null;
                                    }
                                }
                               if (File.Exists(oldOtdrPath) && displayOptions)
                               {
                                   ApplicationManifest fastCheckVga = new ApplicationManifest();
                                   if (subKeys.Length > 1)
                                   {
                                       fastCheckVga.Name = Resources.Otdr + " " + subKeys[key];
                                   }
                                   else
                                   {
                                       fastCheckVga.Name = Resources.Otdr;
                                   }
                                   fastCheckVga.FileName = oldOtdrPath;
                                   if (printRequired)
                                   {
                                       fastCheckVga.Icon = Ralsanex.Otdr.Properties.ResourcesEx.OldOtdrIcon;
                                   }
                                   else
                                   {
                                       fastCheckVga.Icon = Ralsanex.Otdr.Properties.ResourcesEx.OtdrIcon;
                                   }
                                   // A MissingMethodException from either filler is swallowed, so
                                   // the entry is still added, just without images or guide paths.
                                   try
                                   {
                                       FillOtdrImages(fastCheckVga);
                                       FillOtdrHelpFile(fastCheckVga, productInstallPath);
                                   }
                                   catch (MissingMethodException)
                                   {
                                   }
                                   product.Applications.Add(fastCheckVga);
                               }

                                if (mynotis.OlmReady && displayOptions)
                                {
                                    olmPath = Path.Combine(productInstallPath, "Olm.exe");
                                    if (File.Exists(olmPath))
                                    {
                                        var olm = new ApplicationManifest();
                                        if (subKeys.Length > 1)
                                        {
                                            olm.Name = Resources.Olm + " " + subKeys[key];
                                        }
                                        else
                                        {
                                            olm.Name = Resources.Olm;
                                        }
                                        olm.FileName = olmPath;
                                        olm.Icon = Properties.ResourcesEx.OlmIcon;
                                        try
                                        {
                                            // Fills OLM images and the iOLM guide paths,
                                            // swallowing MissingMethodException the same way as
                                            // the OTDR entry above.
                                            FillOlmImages(olm);
                                            FillOlmHelpFile(olm, productInstallPath);
                                        }
                                        catch (MissingMethodException)
                                        {
                                        }

                                        product.Applications.Add(olm);
                                    }
                                }

                                // oldOtdrPath is reused here for the Monitor7000 executable.
                                oldOtdrPath = Path.Combine(productInstallPath, "Monitor7000.exe");
                                if (File.Exists(oldOtdrPath) && displayOptions)
                                {
                                    var cfp = new ApplicationManifest();
                                    if (subKeys.Length > 1)
                                    {
                                        cfp.Name = Resources.Monitor7000 + " " + subKeys[key];
                                    }
                                    else
                                    {
                                        cfp.Name = Resources.Monitor7000;
                                    }
                                    cfp.FileName = oldOtdrPath;
                                    cfp.Icon = Ralsanex.Otdr.Properties.ResourcesEx.Monitor7000Icon;
                                    product.Applications.Add(cfp);
                                }
                            }
                       }
                    }
                }
                // The handles opened for the NS-1484 and NS-1773 paths are closed earlier.
                otdrSubKey.Close();
            }
            // Last fallback when every pass produced nothing. It reads a LocalPath value from a
            // separate platform registry key and offers the OTDR, OLM and Monitor7000 executables
            // found there. Names carry no suffix because this key describes a single install.
            if(product.Applications.Count == 0)
            {
                using(var subProductKey = Registry.LocalMachine.OpenSubKey(@"Software\Dorlerex\Platform\1.0\Installed Products\Products\OTDR"))
                {
                    if(subProductKey != null)
                    {
                        // LocalPath is read here, not InstallPath1 or InstallPath. A missing value
                        // gives an empty string and no entries.
                        string productInstallPath = subProductKey.GetValue("LocalPath", string.Empty).ToString();

                        if(productInstallPath.Length != 0 && displayOptions)
                        {
                            string fileName = Path.Combine(productInstallPath, "Otdr.exe");
                            if(File.Exists(fileName))
                            {
                                var fastCheckVga = new ApplicationManifest();
                                fastCheckVga.Name = Resources.Otdr;
                                fastCheckVga.FileName = fileName;
                                fastCheckVga.Icon = Properties.ResourcesEx.OldOtdrIcon;
                                product.Applications.Add(fastCheckVga);
                            }

                            // OLM still needs OlmReady here, just as in the registry passes.
                            if(mynotis.OlmReady)
                            {
                                string olmfileName = Path.Combine(productInstallPath, "Olm.exe");

                                if(File.Exists(olmfileName))
                                {
                                    var olm = new ApplicationManifest();
                                    olm.Name = Resources.Olm;
                                    olm.FileName = olmfileName;
                                    olm.Icon = Properties.ResourcesEx.OlmIcon;
                                    try
                                    {
                                        FillOlmImages(olm);
                                        FillOlmHelpFile(olm, productInstallPath);
                                    }
                                    catch(MissingMethodException)
                                    {
                                    }

                                    product.Applications.Add(olm);
                                }
                            }
                            fileName = Path.Combine(productInstallPath, "Monitor7000.exe");
                            if (File.Exists(fileName))
                            {
                                var fastCheckVga = new ApplicationManifest();
                                fastCheckVga.Name = Resources.Monitor7000;
                                fastCheckVga.FileName = fileName;
                                fastCheckVga.Icon = Ralsanex.Otdr.Properties.ResourcesEx.Monitor7000Icon;
                                product.Applications.Add(fastCheckVga);
                            }
                        }
                    }
                }
            }
            
            // Set after all passes, so the name and module manifest are filled even when
            // Applications is empty.
            product.Name = Resources.Otdr;
            product.ModuleManifest = moduleManifest;
            return product;
        }

        internal void FillOtdrImages(ApplicationManifest appManifest)
        {

        }


        internal void FillOlmImages(ApplicationManifest appManifest)
        {

        }

        /// <summary>
        /// Each guide path is set only if that PDF exists in applicationPath. A missing file leaves
        /// the corresponding property unchanged.
        /// </summary>
        internal void FillOtdrHelpFile(ApplicationManifest appManifest, string applicationPath)
        {
            string guidePath = Path.Combine(applicationPath, "Quick Reference Guide OTDR.pdf");
            if (File.Exists(guidePath))
            {
                appManifest.QuickReferenceGuideUrl = guidePath;
            }

            guidePath = Path.Combine(applicationPath, "User Guide OTDR.pdf");
            if (File.Exists(guidePath))
            {
                appManifest.UserGuideUrl = guidePath;
            }
        }

        /// <summary>
        /// Follows the same rule as FillOtdrHelpFile, using the iOLM guide file names.
        /// </summary>
        internal void FillOlmHelpFile(ApplicationManifest appManifest, string applicationPath)
        {
            string guidePath = Path.Combine(applicationPath, "Quick Reference Guide iOLM.pdf");
            if (File.Exists(guidePath))
            {
                appManifest.QuickReferenceGuideUrl = guidePath;
            }

            guidePath = Path.Combine(applicationPath, "User Guide iOLM.pdf");
            if (File.Exists(guidePath))
            {
                appManifest.UserGuideUrl = guidePath;
            }
        }

        /// <summary>
        /// Walks HKLM\SOFTWARE\Ralsanex\Installed Products looking for a key named productName
        /// (case-insensitive) at the third level below it. A match is accepted only if one of its
        /// subkeys has a non-empty InstallPath1 or InstallPath. Returns the first accepted key's
        /// path relative to HKEY_LOCAL_MACHINE and puts the name of its parent key in baseLineName.
        /// Search order follows GetSubKeyNames, so with several matches the first one enumerated
        /// wins.
        /// </summary>
        internal static string FindProductKey(string productName, out string baseLineName)
        {
            // Cleared first, so a search that finds nothing reports an empty baseline together
            // with the empty return value.
            baseLineName = string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex\\Installed Products"))
            {
                if (key != null)
                {
                    var subKeys = key.GetSubKeyNames();
                    foreach (var subKey0 in subKeys)
                    {
                        using (RegistryKey subKey = key.OpenSubKey(subKey0))
                        {
                            // OpenSubKey gives null when a listed subkey can no longer be opened,
                            // and such keys are skipped. The same check guards each deeper level.
                            if (subKey != null)
                            {
                                var subKeys1 = subKey.GetSubKeyNames();

                                foreach (var subKey1 in subKeys1)
                                {
                                    using (RegistryKey subKey2 = subKey.OpenSubKey(subKey1))
                                    {
                                        if (subKey2 != null)
                                        {
                                            var subKeys2 = subKey2.GetSubKeyNames();
                                            foreach (var subK2 in subKeys2)
                                            {
                                                // Only the third level is compared with productName.
                                                // The first two levels are walked without any
                                                // filter.
                                                if (string.Compare(subK2, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    using (RegistryKey subKey3 = subKey2.OpenSubKey(subK2))
                                                    {
                                                        if (subKey3 != null)
                                                        {
                                                            var subKeys3 = subKey3.GetSubKeyNames();
                                                            foreach (var subK3 in subKeys3)
                                                            {
                                                                using (RegistryKey subKeyModule = subKey3.OpenSubKey(subK3))
                                                                {
                                                                    if (subKeyModule != null)
                                                                    {
                                                                        string productInstallPath = subKeyModule.GetValue("InstallPath1", string.Empty).ToString();
                                                                        if (string.IsNullOrEmpty(productInstallPath))
                                                                        {
                                                                            productInstallPath = subKeyModule.GetValue("InstallPath", string.Empty).ToString();
                                                                        }
                                                                        // A product key is accepted on its first module with
                                                                        // an install path, and the rest of its modules are
                                                                        // not read.
                                                                        if (productInstallPath.Length != 0)
                                                                        {
                                                                            baseLineName = subKey1;
                                                                            // RegistryKey.Name carries the full hive prefix, and
                                                                            // stripping it gives a path
                                                                            // Registry.LocalMachine.OpenSubKey takes. For
                                                                            // example,
                                                                            // HKEY_LOCAL_MACHINE\SOFTWARE\Ralsanex\Installed
                                                                            // Products\X\Y\OTDR becomes
                                                                            // SOFTWARE\Ralsanex\Installed Products\X\Y\OTDR,
                                                                            // with "Y" as the baseline.
                                                                            return subKey3.Name.Replace(@"HKEY_LOCAL_MACHINE\", string.Empty);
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
                    }
                }
            }
            // Reached when the root key is missing or no product key has a module with an install
            // path.
            return string.Empty;
        }
    }
}
