/*
 * Presents USB plug-and-play devices as an IModuleBus, with every call working against one shared
 * Usb instance. Detection reads the Usb catalog and turns each entry into a DetectedModule, adding
 * a RalleLix alias address as an alternate when the entry has EepromID128. Address strings are
 * tried first as a PnpDeviceAddress, then as a RalleLix USB alias, which is resolved against the
 * catalog either by index or by host controller and device address. EEPROM reads parse raw device
 * bytes into an EepromSectionCollection, and writes serialize such a collection back to bytes. The
 * module list version is always 0, and module status and the unit catalog are always null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using RalleLixAddress = Ralsanex.Kernos.IO.RalleLix.Address;
namespace Ralsanex.Kernos.Platform.Detection {
	internal class PnpDeviceModuleBus: IModuleBus {
		public void SetConnected(bool value) {
			usb.Connected = value;
		}

		public int GetModuleListVersion() {
			return 0;
		}

		public ModuleStatus? GetModuleStatus(object moduleAddress) {
			return null;
		}

		public UnitManifestCollection GetUnitCatalog() {
			return null;
		}

		/// <summary>
		/// Appends to the caller's list without clearing it, taking a fresh catalog on each call.
		/// </summary>
		public void DetectAllModules(List<DetectedModule> detectedModuleList) {
			UsbDeviceEntryCollection catalog = this.usb.GetCatalog();
			foreach(UsbDeviceEntry usbDeviceEntry in catalog) {
				DetectedModule detectedModule = CreateDetectedModule(usbDeviceEntry);
				detectedModuleList.Add(detectedModule);
			}
		}
		#region helper methods...
		public object ParseAddress(string address) {
			UsbDeviceEntry deviceEntry;
			return ParseAddress(address, false, out deviceEntry);
		}
		/// <summary>
		/// Returns null when the string is neither a PnpDeviceAddress nor a USB-type alias. It also
		/// returns null when an index-style alias points outside the catalog, so for a catalog of 3
		/// entries a Data2 of 3 or -1 gives null.
		/// </summary>
		public object ParseAddress(string address, bool returnDeviceEntry, out UsbDeviceEntry deviceEntry) {
			if(address==null)
				throw new ArgumentNullException();
			deviceEntry = null;
			object moduleAddress = PnpDeviceAddress.Parse(address);
			if(moduleAddress == null) {
				RalleLixAddress ralleLixAddress = RalleLixAddress.Parse(address);
				RalleLixAddressAlias ralleLixAlias = RalleLixAddressAlias.GetAddressAlias(ralleLixAddress);
				if(ralleLixAlias != null && ralleLixAlias.AliasType == RalleLixAddressAliasType.USB) {
					// With Data1 at 0, Data2 is a catalog position, for example 2 for the third
					// entry. That entry is turned into a concrete alias built from its
					// HostControllerIndex + 1 and DeviceAddress, and the entry itself is returned
					// through deviceEntry.
					if(ralleLixAlias.Data1 == 0) {
						UsbDeviceEntryCollection usbDeviceEntryCollection = this.usb.GetCatalog();
						if(ralleLixAlias.Data2 < usbDeviceEntryCollection.Count && ralleLixAlias.Data2 >= 0) {
							deviceEntry = usbDeviceEntryCollection[ralleLixAlias.Data2];
							RalleLixAddressAlias tmpBusAddressAlias = new RalleLixAddressAlias(RalleLixAddressAliasType.USB, deviceEntry.HostControllerIndex + 1, deviceEntry.DeviceAddress);
							moduleAddress = tmpBusAddressAlias.GetRalleLixAddress();
						}
					}
					else {
						// The catalog is fetched only when the caller wants the entry. The first
						// entry whose HostControllerIndex + 1 equals Link and whose DeviceAddress
						// equals Slot wins. If none matches, deviceEntry stays null, but the
						// RalleLix address is still returned.
						if(returnDeviceEntry) {
							UsbDeviceEntryCollection usbDeviceEntryCollection = this.usb.GetCatalog();
							foreach(UsbDeviceEntry usbDeviceEntry in usbDeviceEntryCollection) {
								if((ralleLixAddress.Link == (usbDeviceEntry.HostControllerIndex + 1)) && 
									(ralleLixAddress.Slot == usbDeviceEntry.DeviceAddress)) {
									deviceEntry = usbDeviceEntry;
									break;
								}
							}
						}
						moduleAddress = ralleLixAddress;
					}
				}
			}
			return moduleAddress;
		}

		/// <summary>
		/// A PnpDeviceAddress is looked up again through the Usb instance, while a RalleLix address
		/// relies on the entry ParseAddress found. Null means nothing matched.
		/// </summary>
		public DetectedModule DetectModuleFromAddress(string address) {
			if(address == null) {
				throw new ArgumentNullException();
			}
			UsbDeviceEntry usbDeviceEntry;
			PnpDeviceAddress pnpDeviceAddress = ParseAddress(address, true, out usbDeviceEntry) as PnpDeviceAddress;
			if(pnpDeviceAddress != null) {
				UsbDeviceEntry deviceEntry = this.usb.GetModuleEntry(pnpDeviceAddress);
				if(deviceEntry != null) {
					return CreateDetectedModule(deviceEntry);
				}
			}
			else if(usbDeviceEntry !=  null) {
				return CreateDetectedModule(usbDeviceEntry);
			}
			return null;
		}

		/// <summary>
		/// The primary module keeps the USB entry's own address. The alternate uses the same
		/// HostControllerIndex + 1 and DeviceAddress alias form as ParseAddress, so both address
		/// forms lead back to this device.
		/// </summary>
		private DetectedModule CreateDetectedModule(UsbDeviceEntry usbDeviceEntry) {
			DetectedModule result = new DetectedModule(usbDeviceEntry.Address, usbDeviceEntry);
			if(usbDeviceEntry.EepromID128 != null) {
				RalleLixAddressAlias ralleLixAlias = new RalleLixAddressAlias(RalleLixAddressAliasType.USB, usbDeviceEntry.HostControllerIndex + 1, usbDeviceEntry.DeviceAddress);
				ModuleEntry moduleEntry = new ModuleEntry(ralleLixAlias.GetRalleLixAddress(), IdentificationEeprom.FromByteArray(usbDeviceEntry.EepromID128), null);
				result.AlternateAddresses.Add(new DetectedModule(moduleEntry.Address, moduleEntry));
			}
			return result;
		}


		/// <summary>
		/// Returns true whenever bytes were read and the section assembly loaded, even if
		/// ReadEepromData gives null for an unsupported format. Returns false when there is no
		/// PnpDeviceAddress, no data, or the assembly or type cannot be loaded.
		/// </summary>
		public bool ReadModuleEeprom(object Address, out object EepromData) {
			PnpDeviceAddress pnpDeviceAddress = Address as PnpDeviceAddress;
			if(pnpDeviceAddress!=null) {
				byte[] eepromData = this.usb.ReadEepromData(pnpDeviceAddress);
				if(eepromData!=null) {
					try {
						EepromData = ReadEepromData(eepromData);
						return true;
					}
					catch(FileNotFoundException) {
						Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
					}
					catch(TypeLoadException) {
						Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
					}
				}
			}
			EepromData = null;
			return false;
		}

		/// <summary>
		/// Returns the parsed EepromSectionCollection, or null after tracing when the stream format
		/// is rejected.
		/// </summary>
		internal static object ReadEepromData(byte[] eepromData) {
			try {
				using(Stream stream = new MemoryStream(eepromData)) {
					return EepromSectionCollection.CreateFromStream(stream);
				}
			}
			catch(UnsupportedStreamFormatException) {
				Trace.WriteLine("The EEPROM data is not supported or corrupted.");
			}
			return null;
		}

		/// <summary>
		/// Returns false without writing unless the address is a PnpDeviceAddress and the data an
		/// EepromSectionCollection. ToArray copies the whole serialized buffer regardless of
		/// Position.
		/// </summary>
		public bool WriteModuleEeprom(object Address, object EepromData) {
			PnpDeviceAddress pnpDeviceAddress = Address as PnpDeviceAddress;
			EepromSectionCollection eepromData = EepromData as EepromSectionCollection;
			if(pnpDeviceAddress!=null && eepromData!=null) {
				using(MemoryStream memoryStream = new MemoryStream()) {
					eepromData.SaveToStream(memoryStream);
					memoryStream.Position = 0;
					this.usb.WriteEepromData(pnpDeviceAddress, memoryStream.ToArray());
					return true;
				}
			}
			return false;

		}
		#endregion
		#region private members...
		private readonly Object	syncObject = new Object();
		/// <summary>
		/// Single Usb instance behind catalog reads, EEPROM access and the Connected flag.
		/// </summary>
		private readonly Usb	usb = new Usb();
		#endregion
	}
}
