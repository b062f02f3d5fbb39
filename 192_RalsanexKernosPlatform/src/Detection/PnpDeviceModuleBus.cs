using System;
using System.Collections.Generic;

using Ralsanex.Kernos.IO.RalleLix;
using Eeprom = Ralsanex.EepromSections;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Module bus over USB plug-and-play devices; each device may also be exposed under an
    /// alternate bus address built from its host controller and device address.
    /// </summary>
    internal class PnpDeviceModuleBus : IModuleBus
    {
        #region Private, Internal, Protected Members

        readonly private object syncObject = new object();
        readonly private Usb usb = new Usb();

        #endregion

        #region Constructor

        #endregion

        #region Public methods

        public PnpDeviceModuleBus() { }

        /// <summary>
        /// Detects all modules on this module bus.
        /// </summary>
        /// <param name="detectedModuleList">The detected module list.</param>
        public void DetectAllModules(List<DetectedModule> detectedModuleList)
        {
            // Every device in the USB catalog is reported, whether or not it has identification
            // memory.
            foreach (UsbDeviceEntry usbDeviceEntry in this.usb.GetCatalog())
            {
                DetectedModule detectedModule = this.CreateDetectedModule(usbDeviceEntry);
                detectedModuleList.Add(detectedModule);
            }
        }

        /// <summary>
        /// Verifies the syntax of the module address and returns the module address if the syntax is valid, null otherwise.
        /// </summary>
        /// <param name="address">Address string to parse.</param>
        /// <returns>A parsed address object if the parsing was successful, null otherwise.</returns>
        public object ParseAddress(string address)
        {
            Ralsanex.Kernos.Platform.Detection.UsbDeviceEntry deviceEntry;
            return this.ParseAddress(address, false, out deviceEntry);
        }

        /// <summary>
        /// Attemps to parse the address into a valid module address.
        /// </summary>
        /// <param name="address">Address string to parse.</param>
        /// <param name="returnDeviceEntry">True to also return the device entry.</param>
        /// <param name="deviceEntry">Returns the device entry, if available and requested.</param>
        /// <returns>
        /// A parsed address object if the parsing was successful, null otherwise.
        /// </returns>
        public object ParseAddress(string address, bool returnDeviceEntry, out UsbDeviceEntry deviceEntry)
        {
            // deviceEntry stays null unless an alias lookup finds a matching device.
            if (address == null)
            {
                throw new ArgumentNullException();
            }
            deviceEntry = null;

            //Normal address format: PNP|HostController|SlotNumber|ModuleSubAddress
            object moduleAddress = PnpDeviceAddress.Parse(address);

            //The address goes from the mode address OL1.1 to dorlerex bus address (Link: 4, Slot: 1)
            if (moduleAddress == null)
            {
                // Validate that it is an Dorlerex Bus address
                Address newModuleAddress = Address.Parse(address);

                // Addresses that are not plug-and-play addresses are only accepted when they are a
                // USB alias; any other form returns null.
                RalleLixAddressAlias ralleLixAddressAlias = RalleLixAddressAlias.GetAddressAlias(newModuleAddress);

                if ((ralleLixAddressAlias != null) && (ralleLixAddressAlias.AliasType == RalleLixAddressAliasType.USB))
                {
                    //Case of Compatibility of modules on DORLEREX Bus with new Dorlerex Bus USB serializer (OL1.1 case) 
                    if (ralleLixAddressAlias.Data1 == 0)
                    {
                        UsbDeviceEntryCollection usbDevice = this.usb.GetCatalog();

                        // The index is range-checked against the live catalog, since devices can
                        // come and go between calls.
                        if ((ralleLixAddressAlias.Data2 < usbDevice.Count) && (ralleLixAddressAlias.Data2 >= 0))
                        {
                            deviceEntry = usbDevice[ralleLixAddressAlias.Data2];

                            // Link numbers are the host controller index plus one; for example
                            // controller 0, device 4 gives link 1, slot 4.
                            RalleLixAddressAlias newAlias = new RalleLixAddressAlias(
                                RalleLixAddressAliasType.USB, deviceEntry.HostControllerIndex + 1, deviceEntry.DeviceAddress);
                            moduleAddress = newAlias.GetRalleLixAddress();
                        }
                    }
                    else
                    {
                        // The catalog is only scanned when the caller asked for the device entry,
                        // since the address itself is returned either way.
                        if (returnDeviceEntry)
                        {
                            foreach (UsbDeviceEntry modules in this.usb.GetCatalog())
                            {
                                // Same link rule as above: the link equals the host controller
                                // index plus one and the slot equals the device address.
                                if (newModuleAddress.Link == (modules.HostControllerIndex + 1) && newModuleAddress.Slot == modules.DeviceAddress)
                                {
                                    deviceEntry = modules;
                                    break;
                                }
                            }
                        }

                        moduleAddress = newModuleAddress;
                    }

                }
            }

            return moduleAddress;
        }

        /// <summary>
        /// Detects the module from its address.
        /// </summary>
        /// <param name="address">An module address, which must be valid for this module bus.</param>
        /// <returns>Returns the module if found, otherwise returns null.</returns>
        public DetectedModule DetectModuleFromAddress(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException();
            }

            UsbDeviceEntry deviceEntry;

            // A plug-and-play address is looked up in the live catalog; an alias address falls
            // back to the entry found while parsing.
            PnpDeviceAddress moduleAddress = this.ParseAddress(address, true, out deviceEntry) as PnpDeviceAddress;

            if (moduleAddress != null)
            {
                UsbDeviceEntry module = this.usb.GetModuleEntry(moduleAddress);
                if (module != null)
                {
                    return this.CreateDetectedModule(module);
                }
            }
            else if (deviceEntry != null)
            {
                return this.CreateDetectedModule(deviceEntry);
            }

            return null;
        }

        #endregion

        #region Private methods

        private DetectedModule CreateDetectedModule(UsbDeviceEntry usbDeviceEntry)
        {
            DetectedModule detectedModule = new DetectedModule(usbDeviceEntry.Address, usbDeviceEntry);
            // Devices carrying the 128 byte identification data also get an alternate entry under
            // their bus alias address.
            if (usbDeviceEntry.EepromID128 != null)
            {
                RalleLixAddressAlias alias = new RalleLixAddressAlias(
                    RalleLixAddressAliasType.USB, usbDeviceEntry.HostControllerIndex + 1, usbDeviceEntry.DeviceAddress);

                ModuleEntry module = new ModuleEntry(alias.GetRalleLixAddress(), IdentificationEeprom.FromByteArray(usbDeviceEntry.EepromID128), null);
                detectedModule.AlternateAddresses.Add(new DetectedModule(module.Address, module));
            }

            return detectedModule;
        }

        #endregion

        public void SetConnected(bool value)
        {
            this.usb.Connected = value;
        }

        #region Module online warning

        public int GetModuleListVersion()
        {
            // A constant version, so callers never see this bus's module list change through this
            // number.
            return unchecked((int)0);
        }

        public ModuleStatus? GetModuleStatus(object moduleAddress)
        {
            // Not defined, so consider modules not online (no parts removed by accident)
            return null;
        }

        // The Board Manifest does not provide this level of detail
        public UnitManifestCollection GetUnitCatalog()
        {
            // This bus gives no unit catalog; callers must handle null.
            return null;
        }
        #endregion

        #region Basic Eeprom management
        public bool ReadModuleEeprom(object Address, out object EepromData)
        {
            // Only plug-and-play addresses can be read; any other address, or no data from the
            // device, returns false with null output.
            PnpDeviceAddress pnpDeviceAddress = Address as PnpDeviceAddress;
            if (pnpDeviceAddress != null)
            {
                byte[] eepromData = this.usb.ReadEepromData(pnpDeviceAddress);
                if (eepromData != null)
                {
                    try
                    {
                        // Decoding may return null for unsupported content while still returning
                        // true.
                        EepromData = ReadEepromData(eepromData); ;
                        return true;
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
            EepromData = null;
            return false;
        }

        /// <summary>
        /// Returns null instead of throwing when the data format is not recognized.
        /// </summary>
        internal static object ReadEepromData(byte[] eepromData)
        {
            try
            {
                using (System.IO.Stream stream = new System.IO.MemoryStream(eepromData))
                {
                    return Ralsanex.EepromSections.EepromSectionCollection.CreateFromStream(stream);
                }
            }
            catch (Ralsanex.EepromSections.UnsupportedStreamFormatException)
            {
                Ralsanex.Kernos.Diagnostics.Trace.WriteLine("The EEPROM data is not supported or corrupted.");
            }
            return null;
        }

        public bool WriteModuleEeprom(object Address, object EepromData)
        {
            PnpDeviceAddress pnpDeviceAddress = Address as PnpDeviceAddress;
            // Both the address and the data must be of the expected types, otherwise nothing is
            // written and false is returned.
            Eeprom.EepromSectionCollection eepromSectionCollection = (EepromData as Eeprom.EepromSectionCollection);
            if ((pnpDeviceAddress != null) && eepromSectionCollection != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    eepromSectionCollection.SaveToStream(stream);
                    // The position reset does not affect ToArray, which always copies the whole
                    // buffer.
                    stream.Position = 0;
                    this.usb.WriteEepromData(pnpDeviceAddress, stream.ToArray());
                }
                return true;
            }
            return false;
        }

        #endregion
    }
}
