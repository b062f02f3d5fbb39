using System.IO;
using System.Reflection;
using Microsoft.Win32;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.IO.RalleLix;


namespace Ralsanex.Otdr.Seda
{
    /// <summary>
    ///     Finds the current module identifier, that is, a module recognized by its identifier.
    /// </summary>
    public class ModuleIdentifier : Ralsanex.Kernos.Platform.Detection.ModuleIdentifier
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleIdentifier"/> class.
        /// </summary>
        public ModuleIdentifier()
        {
        }

        /// <summary>
        ///     Returns a <see cref="ModuleManifest"/> from an address and an <see cref="IdentificationEeprom"/>.
        /// </summary>
        /// <param name="moduleAddress">
        ///     The address at which a module is installed.
        /// </param>
        /// <param name="moduleData">
        ///     The object that contains the module information.
        /// </param>
        /// <returns>
        ///     A <see cref="ModuleManifest"/>. <c>null</c> if no module could be identified at that address.
        /// </returns>
        public override Ralsanex.Kernos.Platform.Detection.ModuleManifest Identify (object moduleAddress, object moduleData)
        {
            // Accepts an IdentificationEeprom or a ModuleEntry holding one; anything else, null
            // included, gives null.
            IdentificationEeprom moduleEeprom = moduleData as IdentificationEeprom;
            
            if (moduleEeprom == null)
            {
                ModuleEntry moduleEntry = moduleData as ModuleEntry;

                if (moduleEntry != null)
                    moduleEeprom = moduleEntry.IdentificationEeprom;
            }

            if (moduleEeprom == null)
                return null;

            ModuleManifest manifest = null; 

            // Only Id 0x5000 builds a manifest; any other Id returns null.
            if (moduleEeprom.Id == 0x5000)
            {
                manifest = new ModuleManifest ();

                manifest.FillManifest (moduleEeprom);

                manifest.InstrumentAssemblyName = "Ralsanex.Otdr.Instrument.Instrument5700";
                manifest.InstrumentClassName = "Ralsanex.Otdr.Instrument.Instrument5700";
                manifest.Icon = Properties.Resources.ModuleSedaIcon;

                // HelpUrl is found through reflection, so the help file is looked up only when the
                // manifest's runtime type exposes a public instance HelpUrl property.
                PropertyInfo helpInfoProperty = ((object) manifest).GetType().GetProperty ("HelpUrl", BindingFlags.Public | BindingFlags.Instance);

                if (helpInfoProperty != null)
                {
                    string helpFileName = string.Empty;

                    using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey ("Software\\Ralsanex\\Installed Products\\SEDA", false))
                    {
                        // if Registry key was found, check if SEDA is installed on this unit
                        if (rootKey != null)
                        {
                            string[] keyNames = rootKey.GetSubKeyNames ();

                            // Every install is checked, and the last one holding the help file
                            // wins.
                            for (int i = 0; i < keyNames.Length; i++)
                            {
                                using (RegistryKey key = rootKey.OpenSubKey (keyNames[i], false))
                                {
                                    string installPath = key.GetValue ("InstallPath", string.Empty).ToString ();

                                    if (installPath.Length != 0)
                                    {
                                        string foundFileName = Path.Combine (installPath, "Info FTB-5700.chm");

                                        if (File.Exists (foundFileName))
                                        {
                                            helpFileName = foundFileName;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // If we failed to retrieve the path of the help file using the modern approach,
                    // we'll try using the obsolete Platform technique.
                    if (helpFileName.Length == 0)
                    {
                        // The older location, read through HelpPath, is consulted only when the
                        // first search found no file.
                        using (RegistryKey tempKey = Registry.LocalMachine.OpenSubKey ("Software\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\5700", false))
                        {
                            if (tempKey != null)
                            {
                                string helpPath = tempKey.GetValue ("HelpPath", string.Empty).ToString ();
                                if (helpPath.Length != 0)
                                {
                                    string tempFileName = Path.Combine (helpPath, "Info FTB-5700.chm");
                                    if (File.Exists (tempFileName))
                                    {
                                        helpFileName = tempFileName;
                                    }
                                }
                            }
                        }
                    }

                    // An empty string is stored when neither location held the file.
                    helpInfoProperty.SetValue (manifest, helpFileName, null);
                }
            }

            if (manifest != null)
            {
                // Address, Id and SerialNumber are copied only when a manifest was built.
                manifest.Address = moduleAddress;
                manifest.Id = moduleEeprom.Id;
                manifest.SerialNumber = moduleEeprom.SerialNumber;
            }

            return manifest;
        }
    }
}
