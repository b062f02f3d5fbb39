/*
 * Builds a module manifest for plug-and-play device addresses. It copies the product name and
 * serial number from the USB device entry, sets a placeholder icon, and then, when EEPROM
 * identification bytes exist, decodes them into sections and lets EEpromSectionModuleIdentifier
 * fill the rest. Identify returns null for any other address kind. A missing EEPROM assembly or
 * unreadable EEPROM data is only traced, and the partly filled manifest is still returned.
 */
using System;
using Ralsanex.Kernos.IO.RalleLix;
using Eeprom = Ralsanex.EepromSections;
using Ralsanex.Kernos.Platform.Properties;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class PnpDeviceDefaultModuleIdentifier : ModuleIdentifier
    {
        public PnpDeviceDefaultModuleIdentifier()
        {
        }

        #region ModuleIdentifier overrides
        /// <summary>
        /// Identifies a module given its module address.
        /// </summary>
        /// <param name="moduleAddress">The module address.</param>
        /// <param name="moduleData">The module data.</param>
        /// <returns></returns>
        public override ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            // Any address that is not a PnpDeviceAddress, including null, makes Identify return
            // null.
            if (moduleAddress as PnpDeviceAddress != null)
            {
                ModuleManifest moduleManifest = new ModuleManifest();
                moduleManifest.Address = moduleAddress;
                UsbDeviceEntry usbDeviceEntry = moduleData as UsbDeviceEntry;
                // When moduleData is not a UsbDeviceEntry, the returned manifest carries only the
                // address.
                if (usbDeviceEntry != null)
                {
                    moduleManifest.ModelName = usbDeviceEntry.ProductName;
                    moduleManifest.SerialNumber = usbDeviceEntry.SerialNumber;
                    moduleManifest.Icon = Resources.UnrecognizedModuleIcon;
                    if (usbDeviceEntry.EepromID != null)
                        {
                        // The load failures are caught here, around the call, because a missing
                        // EEPROM section assembly fails when the callee that uses its types is
                        // compiled, before the callee's own try block can run.
                        try
                        {
                            FillModuleManifestWithEeprom(moduleManifest, usbDeviceEntry.EepromID);
                        }
                        catch (System.IO.FileNotFoundException)
                        {
                            Ralsanex.Kernos.Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
                        }
                        catch (TypeLoadException)
                        {
                            Ralsanex.Kernos.Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
                        }
                    }
                }
                return moduleManifest;
            }
            return null;
        }

        /// <summary>
        /// Decodes the Eeprom from byte[] to more structured information and
        /// fills the ModuleManifest with the information.
        /// </summary>
        /// <param name="moduleManifest">The module manifest.</param>
        /// <param name="eepromData">The eeprom data.</param>
        private static void FillModuleManifestWithEeprom(ModuleManifest moduleManifest, byte[] eepromData)
        {
            // A format failure is traced and swallowed, so the manifest keeps the values taken
            // from the USB entry.
            try
            {
                using (System.IO.Stream stream = new System.IO.MemoryStream(eepromData))
                {
                    Eeprom.EepromSectionCollection eepromSectionCollection = Eeprom.EepromSectionCollection.CreateFromStream(stream);
                    EEpromSectionModuleIdentifier.FillModuleManifest(moduleManifest, eepromSectionCollection);
                }
            }
            catch (Eeprom.UnsupportedStreamFormatException)
            {
                Ralsanex.Kernos.Diagnostics.Trace.WriteLine("The EEPROM data is not supported or corrupted.");
            }
        }
        #endregion
    }
}
