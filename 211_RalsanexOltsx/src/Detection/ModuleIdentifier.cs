/*
 * Identifies OLTS modules reached either through local USB device paths or, over RAPI, through a
 * connected remote device, and builds a ModuleManifest for each. A manifest comes from the
 * module's EEPROM id block through FillModuleManifest when that parses, and otherwise from the
 * standard USB device descriptor and its strings. Simulator entries get a synthesized manifest in
 * Identify. GetOltsPhysicalAddress turns a PnpDeviceAddress, a path, a "rapi:"-prefixed path or an
 * "sn:" serial into a physical address, and the storage methods pick their transport from that
 * result. Each local USB handle is opened, used and closed within one call, and most failures are
 * swallowed and reported as null or false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Oltsx.PowerMeter.Manifest;
using Ralsanex.Kernos.Rapi;

namespace Ralsanex.Oltsx.Detection
{
    /// <summary>
    /// This class provides methods to identify OLTS modules.
    /// 
    /// <para>The following addressing modes are supported:
    /// <list type="bullet">
    /// <term>
    /// <item><c>rapi:</c><i>device-path</i>[<c>#</c><i>device-path</i>]</item>
    /// <item>Represents a physical address that uses RAPI. An example
    /// of a valid RAPI URI is
    /// <c>rapi:\??\USB#VID_045E&amp;PID_00FC&amp;REV_0001#{CEC4B87B-D8D8-4FEC-BB51-73BF33B1E1FE}&amp;MI_00#2&amp;25dc86b&amp;2&amp;0000#{A5DCBF10-6530-11D2-901F-00C04FB951ED}#0000000000000000#0020</c></item>
    /// </term>
    /// </list>
    /// </para>
    /// </summary>
    /// <seealso cref="Ralsanex.Kernos.Platform.PnpDeviceAddress"/>
    /// <seealso cref="Ralsanex.Kernos.Platform.Detection.ModuleIdentifier"/>
    public class ModuleIdentifier : Ralsanex.Kernos.Platform.Detection.ModuleIdentifier
    {
        /// <summary>
        /// Byte count requested when module storage is read over RAPI; Identify also compares a USB
        /// entry's ProductID against this value and skips entries that match it.
        /// </summary>
        private const int SizeModuleStorage = 4096;
        /// <summary>
        /// Size of the buffer that receives the EEPROM id block, both for the local control
        /// transfer and for the RAPI request.
        /// </summary>
        private const int SizeEepromId = 1024;

        /// <summary>
        /// Initializes a new instance of <see cref="ModuleIdentifier"/>.
        /// </summary>
        public ModuleIdentifier()
        {
        }

        /// <summary>
        /// Attempts to identify the module at the specified address.
        /// </summary>
        /// <param name="moduleAddress">Module address.</param>
        /// <param name="moduleData">Optional logical address if available.</param>
        /// <returns>Module identification manifest or <c>null</c>.</returns>
        public override Ralsanex.Kernos.Platform.Detection.ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            // Any exception, including the one FillModuleManifest throws for an unknown
            // manufacturer, is caught below and turned into a null result.
            try
            {
                ModuleManifest result = null;
                UsbDeviceEntry usbDeviceEntry = moduleData as UsbDeviceEntry;
                // A USB entry is only used when it already carries EEPROM id bytes; an entry
                // without them falls through to the simulator check, fails the cast and yields
                // null.
                if ((usbDeviceEntry != null) && (usbDeviceEntry.EepromID != null))
                {
                    if (usbDeviceEntry.ProductID != SizeModuleStorage)
                    {
                        // FillModuleManifest returns null unless the EEPROM family id is 0x4F90,
                        // so the address is only attached to a real manifest.
                        result = FillModuleManifest(new EepromSections(usbDeviceEntry.EepromID));
                        if (result != null)
                            result.Address = moduleAddress;
                    }
                }
                else
                {
                    Ralsanex.Kernos.Platform.Detection.SimulatorModuleEntry simulator = moduleData as Ralsanex.Kernos.Platform.Detection.SimulatorModuleEntry;
                    // Only simulator entries with the same family id that FillModuleManifest
                    // accepts are identified; other simulators yield null.
                    if ((simulator != null) && (simulator.FamilyID == 0x4F90))
                    {
                        result = new ModuleManifest();
                        result.Address = simulator.Address;
                        result.Id = simulator.FamilyID;
                        result.ModelName = simulator.ModelName;

                        // The length check guarantees that Substring(0, 3) below has three
                        // characters; names of two characters or fewer leave SerialNumber unset.
                        if (!string.IsNullOrEmpty(result.ModelName) && (result.ModelName.Length > 2))
                        {
                            // The checksum is a ushort, so the byte sum wraps modulo 65536 and
                            // always formats as exactly four hex digits.
                            ushort sum = 0;
                            foreach (byte ch in Encoding.UTF8.GetBytes(result.ModelName))
                                sum += ch;
                            // Worked example: "ABC" encodes to bytes 65, 66 and 67, which sum to
                            // 198 = 0x00C6, giving the serial "SIMABC00C6".
                            result.SerialNumber = "SIM" + result.ModelName.Substring(0, 3) + sum.ToString("X4");
                        }

                        result.OptionsInformation = new OptionsInformation(null);
                        result.ValidateOptions();
                    }
                }

                return result;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Normalizes an address to a PnpDeviceAddress. An existing instance is returned as is,
        /// while a string or any other object's ToString() text is parsed. A null input gives null,
        /// and the "rapi:" prefix is not stripped here.
        /// </summary>
        internal static PnpDeviceAddress GetPnpDeviceAddress(object address)
        {
            PnpDeviceAddress result = address as PnpDeviceAddress;
            if (result == null)
            {
                string str = address as string;
                if ((str == null) && (address != null))
                    str = address.ToString();
                if (str != null)
                    result = PnpDeviceAddress.Parse(str);
            }

            return result;
        }

        /// <summary>
        /// Opens the local USB device at devicePath and builds its manifest. Only devices whose
        /// descriptor reports product id 0x100B are recognized; any other device, or a handle that
        /// cannot be opened, gives null.
        /// </summary>
        internal static ModuleManifest CreateModuleManifest(string devicePath)
        {
            IntPtr hUsbDriver = Usb.INVALID_HANDLE_VALUE;
            // The finally block closes the handle on every exit, including the early return of the
            // manifest and any exception from the USB calls.
            try
            {
                hUsbDriver = Usb.CreateDriver(devicePath);
                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                {
                    Usb.USB_DEVICE_DESCRIPTOR usbDeviceDescriptor = Usb.GetUsbDeviceDescriptor(hUsbDriver);

                    if (usbDeviceDescriptor.idProduct == 0x100B)
                    {
                        byte[] buffer = new byte[SizeEepromId];
                        int bufferLength = buffer.Length;
                        // Vendor IN control transfer with request 0xE0 and value 0 reads the
                        // EEPROM id block. The same request with value 2 is used for module
                        // storage in the RAPI helpers.
                        bool success = Usb.UsbControlTransfer(hUsbDriver, Usb.USB_ENDPOINT_DIRECTION_IN | Usb.USB_REQUEST_VENDOR, 0xE0, 0, 0, buffer, ref bufferLength);
                        ModuleManifest moduleEntry = null;
                        if (success)
                        {
                            // A parse failure, such as an unknown manufacturer, only discards the
                            // EEPROM result, so the descriptor fallback below still runs.
                            try
                            {
                                moduleEntry = FillModuleManifest(new EepromSections(buffer));
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // The fallback manifest comes from the standard descriptor strings, uses
                        // the model name as the short name and marks the casing as Oltsx.
                        if (moduleEntry == null)
                        {
                            moduleEntry = new ModuleManifest();
                            moduleEntry.Id = usbDeviceDescriptor.idProduct;
                            moduleEntry.Manufacturer = Usb.GetUsbString(hUsbDriver, usbDeviceDescriptor.iManufacturer);
                            moduleEntry.ModelName = Usb.GetUsbString(hUsbDriver, usbDeviceDescriptor.iProduct);
                            moduleEntry.ModelShortName = moduleEntry.ModelName;
                            // A string index of zero means the device provides no string, so
                            // SerialNumber stays unset instead of being queried.
                            if (usbDeviceDescriptor.iSerialNumber != 0)
                                moduleEntry.SerialNumber = Usb.GetUsbString(hUsbDriver, usbDeviceDescriptor.iSerialNumber);

                            moduleEntry.Casing = ModuleCasing.Oltsx;
                            moduleEntry.OptionsInformation = new OptionsInformation(null);
                            moduleEntry.ValidateOptions();
                        }
                        // The address is set after either branch, so both the EEPROM-based
                        // manifest and the fallback manifest point back at the local device path.
                        moduleEntry.Address = new PnpDeviceAddress(devicePath);

                        return moduleEntry;
                    }
                }
            }
            finally
            {
                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                    Usb.CloseHandle(hUsbDriver);
            }

            return null;
        }

        /// <summary>
        /// Retrieves the physical address of the OLTS at the specified address.
        /// </summary>
        /// <param name="address">Serial number, logical address or physical address.</param>
        /// <returns>Either a <see cref="string"/> or a <see cref="Ralsanex.Kernos.Platform.PnpDeviceAddress"/> representing the physical address of the OLTS.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Reviewed. Suppression is OK here.")]
        public static object GetOltsPhysicalAddress(object address)
        {
            PnpDeviceAddress pnpDeviceAddress = address as PnpDeviceAddress;

            if (pnpDeviceAddress == null)
            {
                string addrString = address as string;
                if ((addrString == null) && (address != null))
                    addrString = address.ToString();
                if (addrString != null)
                {
                    bool isRapi = false;
                    // The "rapi:" prefix is only noted and removed here, so "rapi:sn:X" still goes
                    // through the full serial search below, and a parsed RAPI path can return the
                    // original prefixed value.
                    if (addrString.StartsWith("rapi:", StringComparison.OrdinalIgnoreCase))
                    {
                        isRapi = true;
                        addrString = addrString.Remove(0, 5);
                    }
                    if (addrString.StartsWith("sn:", StringComparison.OrdinalIgnoreCase))
                    {
                        string serial = addrString.Remove(0, 3);
                        // The first pass opens each local device of the OLTS interface class and
                        // compares its serial-number string ordinally (case-sensitive). The first
                        // match wins.
                        foreach (string device in Usb.GetUsbDevices(Usb.DorlerexOltsInterfaceClass))
                        {
                            IntPtr hUsbDriver = Usb.INVALID_HANDLE_VALUE;
                            try
                            {
                                hUsbDriver = Usb.CreateDriver(device);
                                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                                {
                                    Usb.USB_DEVICE_DESCRIPTOR usbDeviceDescriptor = Usb.GetUsbDeviceDescriptor(hUsbDriver);
                                    string str = Usb.GetUsbString(hUsbDriver, usbDeviceDescriptor.iSerialNumber);
                                    if (string.Equals(serial, str, StringComparison.Ordinal))
                                        pnpDeviceAddress = new PnpDeviceAddress(device);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                                    Usb.CloseHandle(hUsbDriver);
                            }
                            if (pnpDeviceAddress != null)
                                return pnpDeviceAddress;
                        }


                        // The second pass runs platform detection restricted to this identifier
                        // type and compares the serial of each detected manifest.
                        using (Ralsanex.Kernos.Platform.Detection.Detection detection = new Ralsanex.Kernos.Platform.Detection.Detection(new Type[] { typeof(ModuleIdentifier) }))
                        {
                            detection.UseExtendedDetection = true;
                            ModuleManifestCollection modules = detection.GetModuleCatalog(new Type[] { typeof(ModuleManifest) });
                            foreach (Ralsanex.Kernos.Platform.Detection.ModuleManifest module in modules)
                            {
                                if (string.Equals(serial, module.SerialNumber, StringComparison.Ordinal))
                                    return module.Address;
                            }
                        }

                        // The last pass queries RAPI modules, whose addresses are "rapi:" strings,
                        // so a serial found here steers callers onto the RAPI transport.
                        ModuleManifestCollection rapiModules = new ModuleManifestCollection();
                        DetectRapiModules(rapiModules);
                        foreach (Ralsanex.Kernos.Platform.Detection.ModuleManifest module in rapiModules)
                        {
                            if (string.Equals(serial, module.SerialNumber, StringComparison.Ordinal))
                                return module.Address;
                        }
                    }
                    else
                    {
                        // For a non-serial address a successful parse decides the return value.
                        // RAPI input returns the original address, because callers recognize RAPI
                        // by a string starting with "rapi:".
                        pnpDeviceAddress = PnpDeviceAddress.Parse(addrString);
                        if (pnpDeviceAddress != null)
                        {
                            if (isRapi)
                                return address;
                            else
                                return pnpDeviceAddress;
                        }
                    }
                }
            }

            // Reached with the caller's PnpDeviceAddress, or with null when the address was null,
            // the serial was not found or parsing failed.
            return pnpDeviceAddress;
        }

        /// <summary>
        /// Retrieves the catalog of attached OLTS modules.
        /// </summary>
        /// <returns>A list of <see cref="ModuleManifest"/>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Method has some complexity and is not property access.")]
        public static ModuleManifestCollection GetOltsModules()
        {
            ModuleManifestCollection result;
            using (Ralsanex.Kernos.Platform.Detection.Detection detection = new Ralsanex.Kernos.Platform.Detection.Detection(new Type[] { typeof(ModuleIdentifier) }))
            {
                detection.UseExtendedDetection = true;
                result = detection.GetModuleCatalog(new Type[] { typeof(ModuleManifest) });
            }

            // Add RAPI modules.
            DetectRapiModules(result);

            return result;
        }

        /// <summary>
        /// Looks up a single manifest. Platform detection is tried first using the address text.
        /// When that finds nothing, a "rapi:" physical address leads to a RAPI scan limited to that
        /// device path.
        /// </summary>
        public static Ralsanex.Kernos.Platform.Detection.ModuleManifest GetOltsModuleManifest(object moduleAddress)
        {
            Ralsanex.Kernos.Platform.Detection.ModuleManifest result = null;
            if (moduleAddress != null)
            {
                using (Ralsanex.Kernos.Platform.Detection.Detection detection = new Ralsanex.Kernos.Platform.Detection.Detection(new Type[] { typeof(ModuleIdentifier) }))
                {
                    detection.UseExtendedDetection = true;
                    result = detection.GetModuleManifest(moduleAddress.ToString());
                }
            }

            if (result == null)
            {
                // Only a string result can be RAPI. A PnpDeviceAddress from GetOltsPhysicalAddress
                // fails this cast and leaves the result null.
                string str = GetOltsPhysicalAddress(moduleAddress) as string;
                if (!string.IsNullOrEmpty(str) && str.StartsWith("rapi:", StringComparison.OrdinalIgnoreCase))
                {
                    // Removing five characters drops exactly the "rapi:" prefix before the
                    // remaining path is parsed.
                    PnpDeviceAddress addr = PnpDeviceAddress.Parse(str.Remove(0, 5));
                    if (addr != null)
                    {
                        ModuleManifestCollection rapiModules = new ModuleManifestCollection();
                        DetectRapiModules(rapiModules, addr.DevicePath);
                        // The scan is filtered to one path, so it yields at most one entry per
                        // matching path, and the first entry is taken.
                        if (rapiModules.Count > 0)
                            result = rapiModules[0];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Enumerates local devices of the OLTS interface class and collects a manifest for each
        /// recognized one. Devices for which CreateModuleManifest returns null are left out.
        /// </summary>
        public override ModuleManifestCollection GetModules()
        {
            ModuleManifestCollection collection = new ModuleManifestCollection();

            string[] devicePaths = Usb.GetUsbDevices(Usb.DorlerexOltsInterfaceClass);
            foreach (string devicePath in devicePaths)
            {
                ModuleManifest manifest = CreateModuleManifest(devicePath);
                if (manifest != null)
                    collection.Add(manifest);
            }

            return collection;
        }

        /// <summary>
        /// Finds the manifest for one local device. The address must match a currently enumerated
        /// device path, compared case-insensitively. An absent device gives null, and so does a
        /// device with an unrecognized product id.
        /// </summary>
        public override Ralsanex.Kernos.Platform.Detection.ModuleManifest GetModuleManifest(object moduleAddress)
        {
            PnpDeviceAddress pnpAddr = GetPnpDeviceAddress(moduleAddress);
            if (pnpAddr != null)
            {
                string[] devicePaths = Usb.GetUsbDevices(Usb.DorlerexOltsInterfaceClass);
                foreach (string devicePath in devicePaths)
                {
                    if (string.Equals(devicePath, pnpAddr.DevicePath, StringComparison.OrdinalIgnoreCase))
                    {
                        return CreateModuleManifest(devicePath);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads module storage through the transport implied by the resolved address. "rapi:"
        /// strings go to the first RAPI device, and PnpDeviceAddress values go to a local USB
        /// handle. Anything else gives null.
        /// </summary>
        public override byte[] GetModuleStorage(object moduleAddress)
        {
            object physicalAddress = GetOltsPhysicalAddress(moduleAddress);
            string addrString = physicalAddress as string;
            if (!string.IsNullOrEmpty(addrString) && addrString.StartsWith("rapi:", StringComparison.OrdinalIgnoreCase))
            {
                // A missing RAPI installation or no connected remote device ends the RAPI branch
                // with null rather than falling back to local USB.
                if (!IsRapiAvailable())
                    return null;
                Ralsanex.Kernos.Rapi.RapiDevice device = new RapiDesktop().FirstDevice;
                if (device == null)
                    return null;
                // If the path after the prefix does not parse, execution falls through to the
                // local branch, where the string fails the PnpDeviceAddress cast and null results.
                PnpDeviceAddress deviceAddress = PnpDeviceAddress.Parse(addrString.Remove(0, 5));
                if (deviceAddress != null)
                    return GetModuleStorageRapi(device, deviceAddress.DevicePath);
            }

            PnpDeviceAddress pnpAddr = physicalAddress as PnpDeviceAddress;
            if (pnpAddr != null)
            {
                // The device must currently be enumerated before a handle is opened; a stale
                // address returns null.
                string[] devicePaths = Usb.GetUsbDevices(Usb.DorlerexOltsInterfaceClass);
                foreach (string devicePath in devicePaths)
                {
                    if (string.Equals(devicePath, pnpAddr.DevicePath, StringComparison.OrdinalIgnoreCase))
                    {
                        IntPtr hUsbDriver = Usb.INVALID_HANDLE_VALUE;
                        try
                        {
                            hUsbDriver = Usb.CreateDriver(pnpAddr.DevicePath);
                            if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                            {
                                // The handle is closed by the finally block after the storage
                                // bytes are returned.
                                return Usb.GetModuleStorage(hUsbDriver);
                            }
                        }
                        finally
                        {
                            if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                                Usb.CloseHandle(hUsbDriver);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes module storage through the same transport choice as GetModuleStorage. The result
        /// is false when the address cannot be resolved, the device is absent or the RAPI write
        /// throws.
        /// </summary>
        public override bool SetModuleStorage(object moduleAddress, byte[] data)
        {
            object physicalAddress = GetOltsPhysicalAddress(moduleAddress);
            string addrString = physicalAddress as string;
            if (!string.IsNullOrEmpty(addrString) && addrString.StartsWith("rapi:", StringComparison.OrdinalIgnoreCase))
            {
                if (!IsRapiAvailable())
                    return false;
                Ralsanex.Kernos.Rapi.RapiDevice device = new RapiDesktop().FirstDevice;
                if (device == null)
                    return false;
                PnpDeviceAddress deviceAddress = PnpDeviceAddress.Parse(addrString.Remove(0, 5));
                if (deviceAddress != null)
                {
                    try
                    {
                        // SetModuleStorageRapi returns without sending anything for null or empty
                        // data, so that case still reports true here.
                        SetModuleStorageRapi(device, deviceAddress.DevicePath, data);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }

            PnpDeviceAddress pnpAddr = physicalAddress as PnpDeviceAddress;
            if (pnpAddr != null)
            {
                string[] devicePaths = Usb.GetUsbDevices(Usb.DorlerexOltsInterfaceClass);
                foreach (string devicePath in devicePaths)
                {
                    if (string.Equals(devicePath, pnpAddr.DevicePath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Null data performs no write on the local path either.
                        if (data != null)
                        {
                            IntPtr hUsbDriver = Usb.INVALID_HANDLE_VALUE;
                            try
                            {
                                hUsbDriver = Usb.CreateDriver(pnpAddr.DevicePath);
                                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                                    return Usb.SetModuleStorage(hUsbDriver, data);
                            }
                            finally
                            {
                                if (hUsbDriver != Usb.INVALID_HANDLE_VALUE)
                                    Usb.CloseHandle(hUsbDriver);
                            }
                        }
                        // Null data for a present device reaches this return without touching the
                        // device.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Converts parsed EEPROM sections into a manifest. A family id other than 0x4F90 gives
        /// null, and a manufacturer id outside the two known values throws. Every caller in this
        /// class catches that exception, so the EEPROM result is discarded instead.
        /// </summary>
        [CLSCompliant(false)]
        public static ModuleManifest FillModuleManifest(EepromSections eepromSections)
        {
            ModuleManifest moduleManifest = null;
            if (eepromSections.Identification.FamilyID == 0x4F90)
            {
                moduleManifest = new ModuleManifest();
                moduleManifest.Id = eepromSections.Identification.FamilyID;

                switch ((EepromManufacturerId)eepromSections.Identification.Manufacturer)
                {
                    case EepromManufacturerId.Dorlerex:
                        moduleManifest.Manufacturer = "DORLEREX Inc.";
                        break;
                    case EepromManufacturerId.Norrazo:
                        moduleManifest.Manufacturer = "NORRAZO Cable Systems";
                        break;
                    default:
                        throw new Exception("Unknown manufacturer type.");
                }
                moduleManifest.NonStandardProductNumber = eepromSections.Identification.NsNumber;
                moduleManifest.DevelopmentPhase = (DevelopmentPhase)eepromSections.Identification.DevelopmentPhase;

                moduleManifest.SerialNumber = eepromSections.Identification.SerialNumber;
                moduleManifest.ModelName = eepromSections.Identification.ModelName;
                moduleManifest.ModelShortName = eepromSections.Identification.ModelShortName;

                UInt16 hwVersion = eepromSections.HardwareCompatibility.CompatibilityVersion;
                // The low nibbles of the two low bytes are packed into one byte, with the second
                // byte's nibble in the high half. Example: 0x0203 gives (0x0200 >> 4) | 0x03 =
                // 0x23. The result never exceeds 0xFF, so the cast cannot truncate.
                moduleManifest.HardwareVersion = (Byte)(((hwVersion & 0x0F00) >> 4) | (hwVersion & 0x000F));

                // Four EEPROM casing codes map to named casings. Any other code is cast
                // numerically, so it relies on ModuleCasing using the same numbers.
                switch ((EepromModuleCasing)eepromSections.ModuleMechanical.ModuleCasing)
                {
                    case EepromModuleCasing.SmartOpticIdentifier:
                        moduleManifest.Casing = ModuleCasing.Miniaturized;
                        break;
                    case EepromModuleCasing.Flexible:
                        moduleManifest.Casing = ModuleCasing.Standalone;
                        break;
                    case EepromModuleCasing.M3:
                        moduleManifest.Casing = ModuleCasing.M3;
                        break;
                    case EepromModuleCasing.SmartOpticIdentifierDb9p:
                        moduleManifest.Casing = ModuleCasing.MiniaturizedDb9p;
                        break;
                    default:
                        moduleManifest.Casing = (ModuleCasing)eepromSections.ModuleMechanical.ModuleCasing;
                        break;
                }

                moduleManifest.SlotCount = eepromSections.ModuleMechanical.SlotCount;
                moduleManifest.ConnectorPosition = (ConnectorPosition)eepromSections.ModuleMechanical.ConnectorPosition;

                // The power-meter section is optional. When it is absent the manifest's PowerMeter
                // stays unset, and when present each EEPROM channel becomes one manifest channel,
                // in the same order.
                if (eepromSections.PowerMeter != null)
                {
                    moduleManifest.PowerMeter = new PowerMeter.Manifest.Section();
                    moduleManifest.PowerMeter.TriggerInputPresent = (eepromSections.PowerMeter.TriggerInputPresent);
                    moduleManifest.PowerMeter.TriggerOutputPresent = (eepromSections.PowerMeter.TriggerOutputPresent);
                    moduleManifest.PowerMeter.SynchronizationInputPresent = (eepromSections.PowerMeter.SynchronizationInputPresent);
                    moduleManifest.PowerMeter.SynchronizationOutputPresent = (eepromSections.PowerMeter.SynchronizationOutputPresent);
                    foreach (PowerMeter.Eeprom.Channel channel in eepromSections.PowerMeter.Channels)
                    {
                        PowerMeter.Manifest.Channel mChannel = new Channel();
                        mChannel.DetectorType = (channel.DetectorType);
                        mChannel.DetectorSize = (channel.DetectorSize);
                        mChannel.DetectorCooled = (channel.DetectorCooled);
                        mChannel.AnalogOutputPresent = (channel.AnalogOutputPresent);
                        mChannel.AutoWavelengthSupported = (channel.AutoWavelengthSupported);
                        mChannel.AutoWavelengthScanSupported = (channel.AutoWavelengthScanSupported);
                        moduleManifest.PowerMeter.Channels.Add(mChannel);
                    }
                }

                if (eepromSections.Olts != null)
                {
                    // Sources are stored as the results of Clone rather than as the EEPROM
                    // section's own instances.
                    foreach (SourceManifest source in eepromSections.Olts.Sources)
                    {
                        moduleManifest.Sources.Add((SourceManifest)source.Clone());
                    }
                    moduleManifest.OrlSupported = (eepromSections.Olts.OrlSupported);
                }

                // GenerateName reads Sources and the mode flags, so it has to run after the
                // sources have been added.
                moduleManifest.Name = GenerateName(moduleManifest);

                moduleManifest.OptionsInformation = new OptionsInformation(null);
                moduleManifest.ValidateOptions();
            }
            return moduleManifest;
        }

        /// <summary>
        /// Builds the display name. The name starts with "OLTS". If sources exist, their
        /// wavelengths are appended, formatted by Wavelength with "n" and joined by "/". A
        /// fiber-mode suffix follows. Example: two sources with only single-mode present give "OLTS
        /// &lt;w1&gt;/&lt;w2&gt; nm (SM)". No sources give just "OLTS".
        /// </summary>
        public static string GenerateName(ModuleManifest manifest)
        {
            StringBuilder result = new StringBuilder();

            result.Append("OLTS");
            if (manifest.Sources.Count > 0)
            {
                result.Append(" ");
                bool isFirst = true;
                foreach (SourceManifest source in manifest.Sources)
                {
                    if (isFirst)
                        isFirst = false;
                    else
                    {
                        result.Append(@"/");
                    }
                    result.Append(new Wavelength(source.Wavelength).ToString(@"n", null));
                }
                // When sources exist but neither mode flag is set, no " nm" suffix is added.
                if (manifest.IsMultiModePresent && manifest.IsSingleModePresent)
                    result.Append(@" nm (MM/SM)");
                else if (manifest.IsMultiModePresent)
                    result.Append(@" nm (MM)");
                else if (manifest.IsSingleModePresent)
                    result.Append(@" nm (SM)");
            }

            return result.ToString();
        }

        /// <summary>
        /// Asks the remote side for a local device's standard descriptor. Each RAPI request begins
        /// with the device path in UTF-16 followed by a 16-bit zero terminator. The standard setup
        /// fields come next: request type, request, value, index and length, written little-endian
        /// by BinaryWriter. Null means the call failed.
        /// </summary>
        internal static byte[] GetUsbDeviceDescriptorRapi(RapiDevice rapiDevice, string devicePath)
        {
            byte[] result = null;
            int usbDeviceDescriptorSize = Usb.USB_DEVICE_DESCRIPTOR.Size;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.Unicode.GetBytes(devicePath));
                    writer.Write((UInt16)0);
                    writer.Write((byte)0xA0);
                    writer.Write((byte)Usb.USBREQ_GET_DESCRIPTOR);
                    // The descriptor type goes in the high byte of the value field, with index
                    // zero in the low byte.
                    writer.Write((UInt16)(Usb.USB_DEVICE_DESCRIPTOR_TYPE << 8));
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)usbDeviceDescriptorSize);
                    try
                    {
                        rapiDevice.Invoke(@"RalsanexWec.dll", @"CeUsbControlEndPoint", stream.ToArray(), out result);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one string descriptor over RAPI and returns its UTF-16 payload without the
        /// two-byte header. Index zero means no string and returns null immediately.
        /// </summary>
        internal static byte[] GetUsbStringRapi(RapiDevice rapiDevice, string devicePath, int stringIndex)
        {
            if (stringIndex == 0)
                return null;

            byte[] result = null;
            // 257 bytes leave room for one length byte and up to 128 UTF-16 characters.
            int descriptorSize = 1 + 2 * 128;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.Unicode.GetBytes(devicePath));
                    writer.Write((UInt16)0);
                    writer.Write((byte)0xA0);
                    writer.Write((byte)Usb.USBREQ_GET_DESCRIPTOR);
                    // The value field combines the string descriptor type in the high byte with
                    // the requested string index in the low byte.
                    writer.Write((UInt16)((Usb.USB_STRING_DESCRIPTOR_TYPE << 8) | stringIndex));
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)descriptorSize);
                    try
                    {
                        rapiDevice.Invoke(@"RalsanexWec.dll", @"CeUsbControlEndPoint", stream.ToArray(), out result);
                        if (result != null)
                        {
                            // The first byte of the returned descriptor is its total length.
                            // Example: a length of 10 copies 8 bytes starting at offset 2, which
                            // is four UTF-16 characters.
                            byte[] result2 = new byte[result[0] - 2];
                            Buffer.BlockCopy(result, 2, result2, 0, result2.Length);
                            result = result2;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// RAPI counterpart of the local EEPROM id read: vendor IN request 0xE0 with value 0 and a
        /// length of SizeEepromId. Failures give null.
        /// </summary>
        internal static byte[] GetEepromIdRapi(RapiDevice rapiDevice, string devicePath)
        {
            byte[] result = null;
            int bufferLength = SizeEepromId;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.Unicode.GetBytes(devicePath));
                    writer.Write((UInt16)0);
                    writer.Write((byte)(Usb.USB_ENDPOINT_DIRECTION_IN | Usb.USB_REQUEST_VENDOR));
                    writer.Write((byte)(0xE0));
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)bufferLength);
                    try
                    {
                        rapiDevice.Invoke(@"RalsanexWec.dll", @"CeUsbControlEndPoint", stream.ToArray(), out result);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same vendor request as the EEPROM id read but with value 2, asking for SizeModuleStorage
        /// bytes of module storage. Failures give null.
        /// </summary>
        internal static byte[] GetModuleStorageRapi(RapiDevice rapiDevice, string devicePath)
        {
            byte[] result = null;
            int bufferLength = SizeModuleStorage;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.Unicode.GetBytes(devicePath));
                    writer.Write((UInt16)0);
                    writer.Write((byte)(Usb.USB_ENDPOINT_DIRECTION_IN | Usb.USB_REQUEST_VENDOR));
                    writer.Write((byte)(0xE0));
                    writer.Write((UInt16)2);
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)bufferLength);
                    try
                    {
                        rapiDevice.Invoke(@"RalsanexWec.dll", @"CeUsbControlEndPoint", stream.ToArray(), out result);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends a vendor OUT request 0xE0 with value 2, the data length and then the data itself.
        /// Null or empty data sends nothing. Exceptions propagate to the caller.
        /// </summary>
        internal static void SetModuleStorageRapi(RapiDevice rapiDevice, string devicePath, byte[] data)
        {
            if ((data == null) || (data.Length == 0))
                return;

            byte[] result;
            int bufferLength = data.Length;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Encoding.Unicode.GetBytes(devicePath));
                    writer.Write((UInt16)0);
                    writer.Write((byte)(Usb.USB_ENDPOINT_DIRECTION_OUT | Usb.USB_REQUEST_VENDOR));
                    writer.Write((byte)(0xE0));
                    writer.Write((UInt16)2);
                    writer.Write((UInt16)0);
                    writer.Write((UInt16)bufferLength);
                    writer.Write(data);
                    try
                    {
                        rapiDevice.Invoke(@"RalsanexWec.dll", @"CeUsbControlEndPoint", stream.ToArray(), out result);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// RAPI counts as installed only when the registry key exists and at least one of its three
        /// version values is non-zero; missing values default to 0.
        /// </summary>
        internal static bool IsRapiAvailable()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows CE Services", false))
            {
                if (key != null)
                {
                    int product = (int)key.GetValue(@"MajorVersion", 0);
                    int minor = (int)key.GetValue(@"MinorVersion", 0);
                    int build = (int)key.GetValue(@"BuildNumber", 0);

                    return product != 0 || minor != 0 || build != 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans every device path reported over RAPI; equivalent to passing a null path filter.
        /// </summary>
        internal static void DetectRapiModules(ModuleManifestCollection modules)
        {
            DetectRapiModules(modules, null);
        }

        /// <summary>
        /// Appends one manifest for each device path the remote side reports, limited to devicePath
        /// when one is given. The whole scan swallows exceptions, so modules added before a failure
        /// remain in the collection.
        /// </summary>
        internal static void DetectRapiModules(ModuleManifestCollection modules, string devicePath)
        {
            try
            {
                if (!IsRapiAvailable())
                    return;

                Ralsanex.Kernos.Rapi.RapiDevice device = new RapiDesktop().FirstDevice;
                if (device != null)
                {
                    Guid guidDeviceInterface = new Guid(1526638741, 13136, 18857, 187, 81, 115, 63, 51, 177, 225, 254);
                    byte[] deviceList = null;
                    // The remote side receives the interface GUID as bytes and returns the
                    // matching device paths as one UTF-16 buffer.
                    device.Invoke(@"RalsanexWec.dll", @"CeUsbGetDeviceList", guidDeviceInterface.ToByteArray(), out deviceList);
                    if (deviceList != null)
                    {
                        string devices = Encoding.Unicode.GetString(deviceList, 0, deviceList.Length);
                        // The paths come back separated by NUL characters, and the empty entries
                        // produced by trailing terminators are discarded.
                        string[] devicePaths = devices.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string path in devicePaths)
                        {
                            // The path filter uses the default ordinal, case-sensitive comparison,
                            // unlike the case-insensitive matching applied to local paths.
                            if ((devicePath != null) && !string.Equals(devicePath, path))
                                continue;
                            
                            ModuleManifest usbDeviceEntry = null;

                            // A null EEPROM read makes the EepromSections construction or the
                            // parse throw, which is caught, so the descriptor fallback below takes
                            // over.
                            byte[] data = GetEepromIdRapi(device, path);
                            try
                            {
                                usbDeviceEntry = FillModuleManifest(new EepromSections(data));
                            }
                            catch (Exception)
                            {
                            }
                            // Same fallback as CreateModuleManifest, but over RAPI. If even the
                            // descriptor cannot be read, an empty manifest is still added,
                            // carrying only its address.
                            if (usbDeviceEntry == null)
                            {
                                usbDeviceEntry = new ModuleManifest();
                                data = GetUsbDeviceDescriptorRapi(device, path);
                                if (data != null)
                                {
                                    Usb.USB_DEVICE_DESCRIPTOR usbDeviceDescriptor = new Usb.USB_DEVICE_DESCRIPTOR(data);
                                    usbDeviceEntry.Id = (int)usbDeviceDescriptor.idProduct;

                                    data = GetUsbStringRapi(device, path, usbDeviceDescriptor.iManufacturer);
                                    if (data != null)
                                        usbDeviceEntry.Manufacturer = Encoding.Unicode.GetString(data).Trim(new char[] { '\0' });

                                    data = GetUsbStringRapi(device, path, usbDeviceDescriptor.iProduct);
                                    if (data != null)
                                        usbDeviceEntry.ModelName = Encoding.Unicode.GetString(data).Trim(new char[] { '\0' });

                                    data = GetUsbStringRapi(device, path, usbDeviceDescriptor.iSerialNumber);
                                    if (data != null)
                                        usbDeviceEntry.SerialNumber = Encoding.Unicode.GetString(data).Trim(new char[] { '\0' });

                                    usbDeviceEntry.ModelShortName = usbDeviceEntry.ModelName;
                                    usbDeviceEntry.Casing = ModuleCasing.Oltsx;
                                    usbDeviceEntry.OptionsInformation = new OptionsInformation(null);
                                    usbDeviceEntry.ValidateOptions();
                                }
                            }
                            // Prefixing the address's string form with "rapi:" marks this module
                            // as remote, and callers strip the five characters and parse the
                            // remainder.
                            usbDeviceEntry.Address = @"rapi:" + new Ralsanex.Kernos.Platform.PnpDeviceAddress(path);

                            modules.Add(usbDeviceEntry);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
