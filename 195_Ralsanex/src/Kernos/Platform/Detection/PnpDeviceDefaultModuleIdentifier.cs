/*
 * Builds a ModuleManifest for a plug-and-play device address from the USB catalog entry passed as
 * module data. It copies the product name and serial number and sets the generic
 * unrecognized-module icon. When the entry carries EEPROM bytes, it parses them into sections and
 * hands both to EEpromSectionModuleIdentifier. Addresses that are not a PnpDeviceAddress yield
 * null, and data that is not a UsbDeviceEntry yields a manifest with only Address set.
 */
using System;
using System.IO;
using Ralsanex.EepromSections;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Platform.Properties;
namespace Ralsanex.Kernos.Platform.Detection {
	internal class PnpDeviceDefaultModuleIdentifier : ModuleIdentifier {
		public PnpDeviceDefaultModuleIdentifier() {
		}
		public override ModuleManifest Identify(object moduleAddress, object moduleData) {
			PnpDeviceAddress deviceAddress = moduleAddress as PnpDeviceAddress;
			if(deviceAddress!=null) {
				ModuleManifest moduleManifest = new ModuleManifest();
				moduleManifest.Address = moduleAddress;
				UsbDeviceEntry usbDeviceEntry = moduleData as UsbDeviceEntry;
				if(usbDeviceEntry != null) {
					moduleManifest.ModelName = usbDeviceEntry.ProductName;
					moduleManifest.SerialNumber = usbDeviceEntry.SerialNumber;
					moduleManifest.Icon = Resources.UnrecognizedModuleIcon;
					// Parsing sits in a separate method so that a missing EepromSections assembly
					// or type, which surfaces when that method is compiled, is thrown at this call
					// and caught here, leaving the USB fields in place.
					if(usbDeviceEntry.EepromID != null) {
						try {
							FillModuleManifestWithEeprom(moduleManifest, usbDeviceEntry.EepromID);
						}
						catch(FileNotFoundException) {
							Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
						}
						catch(TypeLoadException) {
							Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
						}
					}
				}
				return moduleManifest;
			}
			return null;
		}
		/// <summary>
		/// Unreadable or unsupported EEPROM content is traced and the manifest is left as the
		/// caller filled it.
		/// </summary>
		private static void FillModuleManifestWithEeprom(ModuleManifest moduleManifest, Byte[] eepromData) {
			try {
				using(Stream stream = new MemoryStream(eepromData)) {
					EepromSectionCollection eepromSections = EepromSectionCollection.CreateFromStream(stream);
					EEpromSectionModuleIdentifier.FillModuleManifest(moduleManifest, eepromSections);
				}
			}
			catch(UnsupportedStreamFormatException) {
				Trace.WriteLine("The EEPROM data is not supported or corrupted.");
			}
		}
	}
}
