/*
 * Enumerates USB devices of one driver interface class through native Windows calls and fills in
 * where each one sits in the USB tree and what its descriptors say. It also reads and writes a
 * 4096-byte EEPROM block with a vendor control request. FillUsbDeviceEntries runs three passes:
 * per-device EEPROM reads, a walk of host controllers and their hubs that matches devices by
 * driver key, and a direct descriptor read for devices the walk left unfilled. The only shared
 * state is the volatile notConnected flag. Every step checks it after each native call and stops
 * early once Connected is set false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Exposes methods to query the present details of all USB based modules, as well as
    /// a small number of utilities.
    /// </summary>
    /// <remarks>
    /// <para>The primary purpose of this class is to provide information about a module that
    /// is not generally required. It is not generally required as the module is typically 
    /// self-discovering through the use of this class.</para>
    /// 
    /// <para>This class is not generally required, and a thorough understanding of the 
    /// mechanisms used to autodiscover USB devices is required prior to its use. One misuse
    /// of this class could render a module useless should the eeprom memory be rewritten.</para>
    /// 
    /// <para>This class does not maintain any internal state, so it is perfectly acceptable to
    /// have multiple plugins using this class without knowing it - particular care should be
    /// paid as this class has the ability to render other plugins non-operational if misused as
    /// mentioned above.</para>
    /// </remarks>
    public class Usb
    {
        #region Guids for identifying driver interface classes of interest
        /// <summary>
        /// Interface class GUID that GetUsbDevices enumerates to find the modules. It is also
        /// stamped on entries built by hand, and it is the filter that limits the first and last
        /// passes of FillUsbDeviceEntries to these devices.
        /// </summary>
        internal static readonly Guid DorlerexCyUsbInterfaceClass = new Guid(0xEE248E9A, 0xE949, 0x4005, 0xB1, 0x13, 0x67, 0xC1, 0xC3, 0x9D, 0xBF, 0x34);
        /// <summary>
        /// Interface class GUID enumerated to list the host controllers whose hubs are walked. It
        /// is never used to filter device entries.
        /// </summary>
        private static readonly Guid UsbHostControllerClass = new Guid(0x3abf6f2d, 0x71c4, 0x462a, 0x8a, 0x92, 0x1e, 0x68, 0x61, 0xe6, 0xaf, 0x27);
        #endregion

        /// <summary>
        /// Default .ctor
        /// </summary>
        public Usb()
        {
        }

        /// <summary>
        /// Stored inverted so that the default false means connected. It is volatile so a Connected
        /// = false set on another thread is seen by a native-call loop already running, and the
        /// loop then stops at its next check.
        /// </summary>
        private volatile bool notConnected = false;

        /// <summary>
        /// The connected flag - set to false during shutdown to avoid slow operation in usb driver.
        /// </summary>
        public bool Connected
        {
            get
            {
                // Reports true until Connected is set false, because notConnected starts as false.
                return !notConnected;
            }
            set
            {
                // Setting false makes each pending enumeration or EEPROM call return early (an
                // empty collection, null or nothing) after its current native call. Setting true
                // again lets later calls run normally.
                notConnected = !value;
            }
        }

        /// <summary>
        /// Retrieves details about all known operational end point devices.
        /// </summary>
        /// <returns>A collection where each element contains details about a different operational
        /// end point device.</returns>
        /// <remarks>
        /// The information reported is truely about the present condition of the supported
        /// devices, such as which devices are connected to a particular hub.
        /// </remarks>
        public UsbDeviceEntryCollection GetCatalog()
        {
            // Every call does a fresh native enumeration and fill, so results reflect the bus at
            // the time of the call. Nothing is cached between calls.
            return InternalGetCatalog();
        }

        /// <summary>
        /// Retrieves details about the given end point device.
        /// </summary>
        /// <param name="moduleAddress">Unique address of a given module.</param>
        /// <returns>An object containing details about the module if found - <see langword="null"/>otherwise.</returns>
        public UsbDeviceEntry GetModuleEntry(PnpDeviceAddress moduleAddress)
        {
            // A null address is rejected here. InternalGetModuleEntry compares with Address.Equals
            // and does not check for null itself.
            if (moduleAddress == null)
                throw new ArgumentNullException("moduleAddress");

            // Returns null when the address is not among the enumerated devices, or when a
            // shutdown begins partway through.
            return InternalGetModuleEntry(moduleAddress);
        }


        #region Internal methods

        #region Retrieves collection of Dorlerex USB interface devices and their properties

        /// <summary>
        /// Retrieves all Dorlerex USB interface devices and fills in their details.
        /// </summary>
        /// <returns>Collection of Dorlerex USB devices - empty when no longer connected.</returns>
        internal UsbDeviceEntryCollection InternalGetCatalog()
        {
            // Gets the raw list of module interfaces first. The hub walk in FillUsbDeviceEntries
            // then adds location and descriptor data to these same entry objects.
            UsbDeviceEntryCollection deviceEntries = SafeNativeMethods.GetUsbDevices(DorlerexCyUsbInterfaceClass);
            // Once a shutdown has started, a new empty collection is returned, so callers never
            // see a half-filled list.
            if (notConnected)
                return new UsbDeviceEntryCollection();

            // Fills the entries in place; the collection object itself is what gets returned
            // below.
            FillUsbDeviceEntries(deviceEntries);
            // The fill can stop partway when the flag flips. Checking again here throws away any
            // entries that were only partly filled.
            if (notConnected)
                return new UsbDeviceEntryCollection();

            return deviceEntries;
        }

        /// <summary>
        /// Retrieves the Dorlerex USB device with the given address and fills in its details.
        /// </summary>
        /// <param name="address">Device address of the module of interest.</param>
        /// <returns>The matching Dorlerex USB device - <see langword="null"/> if it is not found
        /// or no longer connected.</returns>
        internal UsbDeviceEntry InternalGetModuleEntry(PnpDeviceAddress address)
        {
            // The whole interface list is enumerated even for a single module, because the native
            // enumeration has no lookup by address.
            UsbDeviceEntryCollection deviceEntries = SafeNativeMethods.GetUsbDevices(DorlerexCyUsbInterfaceClass);
            if (notConnected)
                return null;
            // Linear search. The first entry whose Address equals the requested one wins.
            for (int i = 0; i < deviceEntries.Count; ++i)
            {
                // Equals is called on the enumerated entry's Address. The caller's argument has
                // already been null-checked, but an entry with a null Address here would throw.
                if (deviceEntries[i].Address.Equals(address))
                {
                    // Wraps the single match in a one-element collection, so the per-device EEPROM
                    // and descriptor passes touch only this module. The host controller and hub
                    // walk still runs in full.
                    UsbDeviceEntryCollection newList = new UsbDeviceEntryCollection();
                    newList.Add(deviceEntries[i]);
                    if (notConnected)
                        return null;

                    // UsbDeviceEntry is a reference type: FillUsbDeviceEntries assigns members on
                    // foreach variables, which C# forbids for structs. Filling newList therefore
                    // fills deviceEntries[i] too.
                    FillUsbDeviceEntries(newList);
                    if (notConnected)
                        return null;

                    // Returns the same object that newList held, now carrying the EEPROM, location
                    // and descriptor fields.
                    return deviceEntries[i];
                }
            }
            // Reached when no enumerated interface has the requested address.
            return null;
        }

        /// <summary>
        /// Builds a module entry from a host controller index and a USB device address rather than
        /// a device path. It relies on the hub walk to match the entry by that pair and fill it in.
        /// </summary>
        internal UsbDeviceEntry InternalGetModuleEntry(int hostControllerIndex, int deviceAddress)
        {
            // The new entry has no Address and no DriverKey. The first fill pass therefore tries
            // to resolve its Address by DriverKey before opening it.
            UsbDeviceEntry newDevice = new UsbDeviceEntry();
            newDevice.HostControllerIndex = hostControllerIndex;
            newDevice.DeviceAddress = deviceAddress;
            // Without this GUID every pass in FillUsbDeviceEntries that filters on the interface
            // class would skip the entry.
            newDevice.DeviceInterfaceGuid = DorlerexCyUsbInterfaceClass;
            
            UsbDeviceEntryCollection newList = new UsbDeviceEntryCollection();
            newList.Add(newDevice);
            if (notConnected)
                return null;

            // The hub walk matches this entry when its HostControllerIndex equals the index of the
            // controller being walked and its DeviceAddress equals a connected port's device
            // address. On a match it copies in the DriverKey.
            FillUsbDeviceEntries(newList);
            if (notConnected)
                return null;

            // A non-empty DriverKey shows that the hub walk found a device at this controller
            // index and address. Otherwise the entry is discarded and null is returned.
            if (!string.IsNullOrEmpty(newDevice.DriverKey))
                return newDevice;
            return null;
        }

        /// <summary>
        /// Fills the given entries in place in three passes. First, it resolves missing addresses
        /// and reads the EEPROM ID and the extended ID through each device handle. Second, it walks
        /// every host controller's hubs, copying location and descriptor data into entries that
        /// match by driver key or by controller index and address. Third, it reads the device
        /// descriptor directly for module entries whose VendorID is still 0.
        /// </summary>
        internal void FillUsbDeviceEntries(UsbDeviceEntryCollection usbDevices)
        {
            // Holds the interface enumeration, created lazily at most once per call, that is used
            // to resolve missing addresses by DriverKey. The variable is reused later for the host
            // controller list.
            UsbDeviceEntryCollection allHostControllerEntries = null;

            foreach (UsbDeviceEntry ude in usbDevices)
            {
                // Only entries of the module interface class are opened in this pass; other
                // entries in the collection pass through untouched.
                if (ude.DeviceInterfaceGuid != DorlerexCyUsbInterfaceClass)
                    continue;
                // An entry built from a controller index and device address has no device path
                // yet. Its Address is looked up by matching DriverKey in a fresh enumeration.
                if (ude.Address == null)
                {
                    // The enumeration is done only the first time an entry needs it, and it is
                    // reused for any further entries without an address.
                    if (allHostControllerEntries == null)
                        allHostControllerEntries = SafeNativeMethods.GetUsbDevices(DorlerexCyUsbInterfaceClass);
                    if (notConnected)
                        return;

                    // Ordinal comparison of driver keys. The first match supplies the Address; if
                    // nothing matches, Address stays as it was.
                    foreach(UsbDeviceEntry peekAhead in allHostControllerEntries)
                        if (string.Equals(peekAhead.DriverKey, ude.DriverKey, StringComparison.Ordinal))
                        {
                            ude.Address = peekAhead.Address;
                            break;
                        }
                }
                
                // Opens the device path for reading while sharing read and write, so other handles
                // to the same module are not blocked.
                IntPtr upHandle = SafeNativeMethods.CreateFile(ude.Address.DevicePath, 
                    NativeConstants.GenericRead, 
                    NativeConstants.FileShareRead | NativeConstants.FileShareWrite, 
                    IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
                if (notConnected)
                    return;
                // A device that cannot be opened is skipped. Its EEPROM fields keep their previous
                // values, and later passes may still fill its descriptor data.
                if (upHandle == SafeNativeMethods.InvalidHandleValue)
                    continue;
                // The try/finally closes the handle on every exit path, including the early
                // returns on shutdown.
                try
                {
                    int nBytes;
                    // The same variable is the 4-byte input buffer (value 1) and receives the
                    // 4-byte output. The call's return value and output are not examined.
                    int dwReset = 1;
                    // Sends this control code before the EEPROM read below. The order matters: the
                    // read is always issued on a handle that has first received this request.
                    SafeNativeMethods.DeviceIoControl(upHandle, 0x22001C, ref dwReset, 4, out dwReset, 4, out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return;

                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId = new SafeNativeMethods.SINGLE_TRANSFER_EEPROMID();
                    stfEepromId.SingleTransfer.bmRequest = 0xC0;     // Vendor request, direction IN
                    stfEepromId.SingleTransfer.bRequest = 0xE0;      // Request 0xE0
                    stfEepromId.SingleTransfer.wValue = 0;           // Zero
                    stfEepromId.SingleTransfer.wIndex = 0;           // Zero
                    // wLength is the payload size: the byte size of the combined transfer struct
                    // minus the size of its SINGLE_TRANSFER header. It is the number of EEPROM
                    // bytes requested from the device.
                    stfEepromId.SingleTransfer.wLength = (ushort)(SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size - SafeNativeMethods.SINGLE_TRANSFER.Size);
                    stfEepromId.SingleTransfer.ulTimeOut = 5;
                    // The payload starts right after the header inside the same struct, so
                    // BufferOffset equals the header size and BufferLength equals wLength.
                    stfEepromId.SingleTransfer.BufferOffset = SafeNativeMethods.SINGLE_TRANSFER.Size;
                    stfEepromId.SingleTransfer.BufferLength = stfEepromId.SingleTransfer.wLength;

                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId2;

                    // The same struct size is passed for input and output. The reply comes back as
                    // a whole struct and the payload is read from its EepromData field.
                    int retVal2 = SafeNativeMethods.DeviceIoControl(upHandle, 0x220020,
                        ref stfEepromId, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size,
                        out stfEepromId2, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size, out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return;
                    // A zero return from DeviceIoControl means failure. In that case EepromID
                    // keeps its prior value rather than being cleared.
                    if (retVal2 != 0)
                        ude.EepromID = stfEepromId2.EepromData;

                    #region Extended eeprom
                    // Check the extended EEPROM ID
                    string extendedId;
                    // Reads string descriptor index 221 through the device handle as the extended
                    // ID. A zero return leaves EepromID128 unchanged.
                    retVal2 = SafeNativeMethods.GetCyUsbString(upHandle, 221, out extendedId);
                    if (notConnected)
                        return;
                    if (retVal2 != 0)
                    {
                        if (!string.IsNullOrEmpty(extendedId))
                        {
                            // Each char becomes two bytes, so an ID of n characters gives a
                            // 2n-byte array. The last byte of that array is used as the checksum.
                            byte[] extendedIdAsDs2401Compatible = new byte[extendedId.Length * 2];
                            // BlockCopy copies the raw UTF-16 code units, so each char's two bytes
                            // appear in the machine's byte order.
                            Buffer.BlockCopy(extendedId.ToCharArray(), 0, extendedIdAsDs2401Compatible, 0, extendedIdAsDs2401Compatible.Length);
                            byte checkSum = 0;
                            // Sums every byte except the last, wrapping modulo 256. For example,
                            // bytes 0x10, 0x00, 0x20, 0x30 sum to 0x30 over the first three, which
                            // equals the last byte, so the ID is accepted.
                            for (int i = 0; i < extendedIdAsDs2401Compatible.Length - 1; ++i)
                                unchecked  // enable overflow on byte operator
                                {
                                    checkSum += extendedIdAsDs2401Compatible[i];
                                }
                            // Only an ID whose checksum matches is stored. A mismatch leaves
                            // EepromID128 untouched.
                            if (checkSum == extendedIdAsDs2401Compatible[extendedIdAsDs2401Compatible.Length - 1])
                                ude.EepromID128 = extendedIdAsDs2401Compatible;
                        }
                    }
                    #endregion
                }
                finally
                {
                    // Closes the handle even when the shutdown check returns in the middle of the
                    // try block.
                    SafeNativeMethods.CloseHandle(upHandle);
                }
            }

            // Lists the host controllers by interface class. This list is walked below, and
            // controllers found by the HCD name probe are appended to it.
            allHostControllerEntries = SafeNativeMethods.GetUsbDevices(UsbHostControllerClass);

            // Probes the ten legacy names HCD0 to HCD9 to pick up controllers that the interface
            // enumeration may not list.
            for (int i = 0; i < 10; ++i)
            {
                #region Retrieve the driver key for each Host Controller
                // Builds a Win32 device name of the form \\.\HCDn.
                string HcdController = "\\\\.\\HCD" + i.ToString();
                IntPtr hcdHandle = SafeNativeMethods.CreateFile(HcdController, NativeConstants.GenericWrite, NativeConstants.FileShareWrite,
                    IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
                if (notConnected)
                    return;
                // A name that does not open is silently skipped, and the loop moves on to the next
                // index.
                if (hcdHandle != SafeNativeMethods.InvalidHandleValue)
                {
                    SafeNativeMethods.USB_HCD_DRIVERKEY_NAME hdNameIn = new SafeNativeMethods.USB_HCD_DRIVERKEY_NAME();
                    SafeNativeMethods.USB_HCD_DRIVERKEY_NAME hdNameOut;

                    int nBytes;
                    // First call, with a fixed-size struct: a success return tells how many bytes
                    // the full name needs (ActualLength), even if the name itself does not fit.
                    int dRetValue = SafeNativeMethods.DeviceIoControl(hcdHandle, NativeConstants.GetHCDDriverKeyName,
                        ref hdNameIn, (int)SafeNativeMethods.USB_HCD_DRIVERKEY_NAME.Size,
                        out hdNameOut, (int)SafeNativeMethods.USB_HCD_DRIVERKEY_NAME.Size,
                        out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return;
                    if (dRetValue != 0)
                    {
                        // Second call, with a buffer of exactly ActualLength bytes, returns the
                        // whole variable-length driver key.
                        nBytes = hdNameOut.ActualLength;
                        byte[] hdName = new byte[nBytes];
                        // Input and output share the same byte array. The return value of this
                        // second call is not checked before the bytes are decoded.
                        dRetValue = SafeNativeMethods.DeviceIoControl(hcdHandle, NativeConstants.GetHCDDriverKeyName,
                            hdName, nBytes,
                            hdName, nBytes, out nBytes, IntPtr.Zero);
                        if (notConnected)
                            return;

                        // Grab the driver key string
                        string hcdDriverKey = System.Text.Encoding.Unicode.GetString(hdName, 4, nBytes - SafeNativeMethods.USB_HCD_DRIVERKEY_NAME.Size);
                        // The name begins after the 4-byte ActualLength field. Trailing NULs are
                        // trimmed so the ordinal comparison below can match a driver key from the
                        // enumeration.
                        hcdDriverKey = hcdDriverKey.TrimEnd('\0');

                        // Despite its name, this stays true only when no enumerated controller has
                        // the same driver key. It then triggers adding the HCD name, so a
                        // controller is not listed twice.
                        bool foundCorresponding = true;
                        for (int j = 0; j < allHostControllerEntries.Count; ++j)
                        {
                            UsbDeviceEntry ude = allHostControllerEntries[j];
                            if (string.Equals(ude.DriverKey, hcdDriverKey, StringComparison.Ordinal))
                            {
                                foundCorresponding = false;
                                break;
                            }
                        }
                        // An HCD name is added only when its driver key is not already in the list
                        // from the interface enumeration.
                        if (foundCorresponding)
                        {
                            UsbDeviceEntry ude = new UsbDeviceEntry();
                            // The added entry carries only an Address, which is the \\.\HCDn name;
                            // its DriverKey is never set. It is enough for the root hub query
                            // below, which opens Address.DevicePath.
                            ude.Address = new PnpDeviceAddress(HcdController);
                            allHostControllerEntries.Add(ude);
                        }
                    }
                    // Closes the handle here rather than in a finally. An early return on shutdown
                    // between the open and this line leaves the handle open.
                    SafeNativeMethods.CloseHandle(hcdHandle);
                }
                #endregion
            }


            // The loop index i becomes the host controller index recorded on matched devices. It
            // therefore depends on the order of this list: enumerated controllers first, then HCD
            // names in probe order.
            for (int i = 0; i < allHostControllerEntries.Count; ++i)
            {
                UsbDeviceEntry hcModule = allHostControllerEntries[i];
                // Opens the controller for write access, which the root-hub-name request below is
                // issued on.
                IntPtr hostControllerHandle = SafeNativeMethods.CreateFile(hcModule.Address.DevicePath,
                    NativeConstants.GenericWrite, NativeConstants.FileShareWrite, IntPtr.Zero, 
                    NativeConstants.OpenExisting, 0, IntPtr.Zero);
                if (notConnected)
                    return;
                if (hostControllerHandle == SafeNativeMethods.InvalidHandleValue)
                    continue;
                try
                {
                    SafeNativeMethods.USB_ROOT_HUB_NAME hubName;
                    int nBytes;
                    // First call, with no input and a fixed-size output struct, learns
                    // ActualLength, the byte size needed for the full root hub name.
                    int dRetValue = SafeNativeMethods.DeviceIoControl(hostControllerHandle,
                        NativeConstants.GetRootHubName, IntPtr.Zero, 0,
                        out hubName, (int)SafeNativeMethods.USB_ROOT_HUB_NAME.Size,
                        out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return;
                    if (dRetValue == 0)
                        continue;
                    // A second call with a buffer of exactly ActualLength bytes fetches the
                    // complete name.
                    nBytes = hubName.ActualLength;
                    byte[] buf = new byte[nBytes];
                    // The success of this call is not checked before the name is decoded from buf.
                    dRetValue = SafeNativeMethods.DeviceIoControl(hostControllerHandle, NativeConstants.GetRootHubName,
                               null, 0, buf, nBytes, out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return;
                    // The name follows the 4-byte ActualLength field. Prefixing \\.\ turns it into
                    // a device path that CreateFile can open.
                    string rootHubDeviceName = "\\\\.\\" + Encoding.Unicode.GetString(buf, 4, nBytes - (int)SafeNativeMethods.USB_ROOT_HUB_NAME.Size);

                    // Expands the root hub into a flat list of every hub reachable under it, with
                    // the root first. Each hub in that list is then scanned port by port.
                    string[] listHubNames = GetConnectedHubDeviceNameList(rootHubDeviceName);
                    if (notConnected)
                        return;

                    // Passes the controller path and index i. The per-hub scan uses them to match
                    // entries by controller index and device address, and records them on every
                    // matched entry.
                    FillUsbDeviceEntries(hcModule.Address.DevicePath, i, listHubNames, usbDevices);
                    if (notConnected)
                        return;
                }
                finally
                {
                    SafeNativeMethods.CloseHandle(hostControllerHandle);
                }
            }


            // Fallback for module entries the hub walk did not reach: their descriptor is read
            // directly through the device's own handle.
            for (int i = 0; i < usbDevices.Count; ++i)
            {
                UsbDeviceEntry ude = usbDevices[i];
                if (ude.DeviceInterfaceGuid != DorlerexCyUsbInterfaceClass)
                    continue;
                // A non-zero VendorID means the hub walk already copied the descriptor, so the
                // entry is skipped.
                if (ude.VendorID != 0)
                    continue;

                IntPtr upHandle = SafeNativeMethods.CreateFile(ude.Address.DevicePath,
                    NativeConstants.GenericRead,
                    NativeConstants.FileShareRead | NativeConstants.FileShareWrite,
                    IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
                if (notConnected)
                    return;
                if (upHandle == SafeNativeMethods.InvalidHandleValue)
                    continue;
                try
                {
                    // Retrieve USB device descriptor
                    SafeNativeMethods.SINGLE_TRANSFER_DD usbDdTransfer;
                    // Reads the standard device descriptor through the device handle. On a zero
                    // return the entry stays unfilled.
                    int retVal2 = SafeNativeMethods.GetCyUsbDeviceDescriptor(upHandle, out usbDdTransfer);
                    if (notConnected)
                        return;
                    if (retVal2 != 0)
                    {
                        ude.VendorID = usbDdTransfer.DeviceDescriptor.idVendor;
                        ude.ProductID = usbDdTransfer.DeviceDescriptor.idProduct;
                        // Each BCD word is split into a high byte (Major) and a low byte (Minor),
                        // taken as raw byte values. For example, a bcdUSB of 0x0200 gives Version
                        // 2.0, and a bcdDevice of 0x0110 gives 1.16.
                        ude.DeviceVersionNumber = new Version((int)((usbDdTransfer.DeviceDescriptor.bcdDevice & 0xFF00) >> 8), (int)(usbDdTransfer.DeviceDescriptor.bcdDevice & 0x00FF));
                        ude.UsbVersion = new Version((int)((usbDdTransfer.DeviceDescriptor.bcdUSB & 0xFF00) >> 8), (int)(usbDdTransfer.DeviceDescriptor.bcdUSB & 0x00FF));
                        ude.DeviceClass = usbDdTransfer.DeviceDescriptor.bDeviceClass;
                        ude.DeviceSubClass = usbDdTransfer.DeviceDescriptor.bDeviceSubClass;
                        ude.DeviceProtocol = usbDdTransfer.DeviceDescriptor.bDeviceProtocol;

                        string stringFromEeprom;
                        // A string index of 0 means the device offers no such string, so the
                        // request is not sent. On a failed read the previous value is kept.
                        if (usbDdTransfer.DeviceDescriptor.iManufacturer != 0)
                        {
                            retVal2 = SafeNativeMethods.GetCyUsbString(upHandle, usbDdTransfer.DeviceDescriptor.iManufacturer, out stringFromEeprom);
                            if (retVal2 != 0)
                                ude.Manufacturer = stringFromEeprom;
                        }
                        if (usbDdTransfer.DeviceDescriptor.iProduct != 0)
                        {
                            retVal2 = SafeNativeMethods.GetCyUsbString(upHandle, usbDdTransfer.DeviceDescriptor.iProduct, out stringFromEeprom);
                            if (retVal2 != 0)
                                ude.ProductName = stringFromEeprom;
                        }
                        if (usbDdTransfer.DeviceDescriptor.iSerialNumber != 0)
                        {
                            retVal2 = SafeNativeMethods.GetCyUsbString(upHandle, usbDdTransfer.DeviceDescriptor.iSerialNumber, out stringFromEeprom);
                            if (retVal2 != 0)
                                ude.SerialNumber = stringFromEeprom;
                        }
                    }
                }
                finally
                {
                    SafeNativeMethods.CloseHandle(upHandle);
                }
            }
        }

        /// <summary>
        /// Collects information about USB attached devices on the given hubs
        /// </summary>
        /// <param name="hostControllerDeviceName">The device path of the host controller</param>
        /// <param name="hostControllerIndex">Index of the host controller</param>
        /// <param name="hubList">The device names of the hubs on the host controller</param>
        /// <param name="usbDevices">The devices to fill in</param>
        internal void FillUsbDeviceEntries(string hostControllerDeviceName, int hostControllerIndex, string[] hubList, UsbDeviceEntryCollection usbDevices)
        {
            // Scans each hub in the order given. Every connected non-hub port is matched against
            // usbDevices, and the first matching entry gets its location and descriptor fields.
            for (int hub = 0; hub < hubList.Length; ++hub)
            {
                // create the handle
                IntPtr devHnd = SafeNativeMethods.CreateFile(hubList[hub], NativeConstants.GenericWrite, NativeConstants.FileShareWrite,
                    IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
                // A break rather than a return. The method still ends, because nothing follows the
                // loop.
                if (notConnected)
                    break;

                if (devHnd == SafeNativeMethods.InvalidHandleValue)
                    continue;

                try
                {

                    SafeNativeMethods.USB_NODE_INFORMATION nb_NodeInfo = new SafeNativeMethods.USB_NODE_INFORMATION();
                    // get the node info

                    SafeNativeMethods.USB_NODE_INFORMATION nb_Result;
                    int nBytesReturned;
                    // Gets the hub's node information. The port count in its hub descriptor bounds
                    // the per-port loop below.
                    int retValue = SafeNativeMethods.DeviceIoControl(devHnd, NativeConstants.RootHubInfo,
                        ref nb_NodeInfo, (int)SafeNativeMethods.USB_NODE_INFORMATION.Size,
                        out nb_Result, (int)SafeNativeMethods.USB_NODE_INFORMATION.Size,
                        out nBytesReturned, IntPtr.Zero);

                    if (notConnected)
                        break;


                    if (retValue != 0)
                    {
                        // Ports are numbered from 1, so the loop runs from 1 to bNumberOfPorts
                        // inclusive. A port count of 0 scans nothing.
                        for (int i = 1; i <= nb_Result.HubInformation.HubDescriptor.bNumberOfPorts; ++i)
                        {
                            // Get connection info for the port....
                            SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX connInfoExIn = new SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX();
                            connInfoExIn.ConnectionIndex = i;
                            SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX connInfo_lpOutBuffer;

                            retValue = SafeNativeMethods.DeviceIoControl(devHnd, NativeConstants.GetNodeConnectionInfoEx,
                                ref connInfoExIn, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX.Size,
                                out connInfo_lpOutBuffer, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX.Size,
                                out nBytesReturned, IntPtr.Zero);
                            if (notConnected)
                                return;
                            // If this fails it may be on a non-specification compliant hub
                            if (retValue == 0)
                            {
                                // Get connection info for the port....
                                SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION connInfoIn = new SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION();
                                connInfoIn.ConnectionIndex = i;
                                SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION connInfo_Result;

                                // Only use this standard connection information function if required as it does
                                // not include any physical device information such as VendorID or ProductID
                                retValue = SafeNativeMethods.DeviceIoControl(devHnd, NativeConstants.GetNodeConnectionInformation,
                                    ref connInfoIn, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION.Size,
                                    out connInfo_Result, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION.Size,
                                    out nBytesReturned, IntPtr.Zero);
                                if (notConnected)
                                    return;

                                // Copies the basic connection record into the extended struct
                                // field by field, so the rest of the loop reads a single struct
                                // whichever request succeeded.
                                connInfo_lpOutBuffer.ConnectionIndex = connInfo_Result.ConnectionIndex;
                                connInfo_lpOutBuffer.DeviceDescriptor = connInfo_Result.DeviceDescriptor;
                                connInfo_lpOutBuffer.CurrentConfigurationValue = connInfo_Result.CurrentConfigurationValue;
                                // The basic record has only a low-speed flag. It is mapped to
                                // Speed 0 when the flag is set and 1 when it is clear.
                                connInfo_lpOutBuffer.Speed = (byte)((connInfo_Result.LowSpeed == 0) ? 1 : 0);
                                connInfo_lpOutBuffer.DeviceIsHub = connInfo_Result.DeviceIsHub;
                                connInfo_lpOutBuffer.DeviceAddress = connInfo_Result.DeviceAddress;
                                connInfo_lpOutBuffer.NumberOfOpenPipes = connInfo_Result.NumberOfOpenPipes;
                                connInfo_lpOutBuffer.ConnectionStatus = connInfo_Result.ConnectionStatus;
                                connInfo_lpOutBuffer.PipeList = connInfo_Result.PipeList;
                            }

                            // See if there is a device connected on this port
                            if (connInfo_lpOutBuffer.ConnectionStatus == SafeNativeMethods.USB_CONNECTION_STATUS.DeviceConnected)
                            {
                                // Only ports with a non-hub device are matched here. Hubs are
                                // already part of hubList.
                                if (connInfo_lpOutBuffer.DeviceIsHub == 0)
                                {
                                    // Prepare data for call to IOCTL_USB_GET_NODE_CONNECTION_DRIVERKEY_NAME
                                    // struct USB_NODE_CONNECTION_DRIVERKEY_NAME

                                    SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME nb_CnDrvrKeyName = new SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME();
                                    // Port value       
                                    nb_CnDrvrKeyName.ConnectionIndex = i;

                                    SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME nb_Name;
                                    // First call, with the fixed-size struct, learns ActualLength,
                                    // the byte size of the full driver key name for this port.
                                    retValue = SafeNativeMethods.DeviceIoControl(devHnd, NativeConstants.GetNodeConnectionDriverKeyName,
                                        ref nb_CnDrvrKeyName, (int)SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME.Size,
                                        out nb_Name, (int)SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME.Size,
                                        out nBytesReturned, IntPtr.Zero);
                                    if (notConnected)
                                        return;

                                    if (retValue != 0)
                                    {
                                        // The exact-size buffer must carry the port number in its
                                        // first 4 bytes, because the request reads ConnectionIndex
                                        // from the input buffer.
                                        nBytesReturned = nb_Name.ActualLength;
                                        byte[] nodeNames = new byte[nBytesReturned];
                                        // BitConverter uses the machine's byte order, which
                                        // matches the native ULONG layout of ConnectionIndex.
                                        byte[] indexBytes = BitConverter.GetBytes(i);

                                        // We can now call the IOCTL_USB_GET_NODE_CONNECTION_DRIVERKEY_NAME to get the driver keyname
                                        Buffer.BlockCopy(indexBytes, 0, nodeNames, 0, indexBytes.Length);
                                        // Input and output share the buffer. Its return value is
                                        // not checked before the name is decoded.
                                        retValue = SafeNativeMethods.DeviceIoControl(devHnd, NativeConstants.GetNodeConnectionDriverKeyName, nodeNames, nBytesReturned,
                                            nodeNames, nBytesReturned, out nBytesReturned, IntPtr.Zero);
                                        if (notConnected)
                                            return;
                                        // Grab the driver key string
                                        string deviceDriverKey = System.Text.Encoding.Unicode.GetString(nodeNames, 8, nBytesReturned - (int)SafeNativeMethods.USB_NODE_CONNECTION_DRIVERKEY_NAME.Size);
                                        // The name starts at offset 8, after ConnectionIndex and
                                        // ActualLength. Trailing NULs are trimmed so the ordinal
                                        // comparison with DriverKey can succeed.
                                        deviceDriverKey = deviceDriverKey.TrimEnd('\0');

                                        foreach (UsbDeviceEntry ude in usbDevices)
                                        {
                                            // An entry matches either by driver key or by the pair
                                            // of controller index and device address. The second
                                            // form is how entries built by
                                            // InternalGetModuleEntry(int, int) are found. The &&
                                            // binds tighter than ||.
                                            if (string.Equals(ude.DriverKey, deviceDriverKey, StringComparison.Ordinal) ||
                                                ude.HostControllerIndex == hostControllerIndex && ude.DeviceAddress == connInfo_lpOutBuffer.DeviceAddress)
                                            {
                                                // Records where the device sits: controller path and
                                                // index, hub path, and the 1-based port number.
                                                ude.HostControllerDevicePath = hostControllerDeviceName;
                                                ude.HostControllerIndex = hostControllerIndex;
                                                ude.HubDevicePath = hubList[hub];
                                                ude.HubPortNumber = i;
                                                ude.DeviceAddress = connInfo_lpOutBuffer.DeviceAddress;

                                                // Setting a non-zero VendorID here is what makes the
                                                // final direct-descriptor pass skip this entry.
                                                ude.VendorID = connInfo_lpOutBuffer.DeviceDescriptor.idVendor;
                                                ude.ProductID = connInfo_lpOutBuffer.DeviceDescriptor.idProduct;
                                                ude.DriverKey = deviceDriverKey;
                                                ude.DeviceVersionNumber = new Version((int)((connInfo_lpOutBuffer.DeviceDescriptor.bcdDevice & 0xFF00) >> 8), (int)(connInfo_lpOutBuffer.DeviceDescriptor.bcdDevice & 0x00FF));
                                                ude.UsbVersion = new Version((int)((connInfo_lpOutBuffer.DeviceDescriptor.bcdUSB & 0xFF00) >> 8), (int)(connInfo_lpOutBuffer.DeviceDescriptor.bcdUSB & 0x00FF));
                                                ude.DeviceClass = connInfo_lpOutBuffer.DeviceDescriptor.bDeviceClass;
                                                ude.DeviceSubClass = connInfo_lpOutBuffer.DeviceDescriptor.bDeviceSubClass;
                                                ude.DeviceProtocol = connInfo_lpOutBuffer.DeviceDescriptor.bDeviceProtocol;
                                                // The strings are fetched through the hub handle by
                                                // port number and string index. An index of 0 means
                                                // the device has no such string.
                                                if (connInfo_lpOutBuffer.DeviceDescriptor.iManufacturer != 0)
                                                    ude.Manufacturer = SafeNativeMethods.GetUsbString(devHnd, i, connInfo_lpOutBuffer.DeviceDescriptor.iManufacturer);
                                                if (connInfo_lpOutBuffer.DeviceDescriptor.iProduct != 0)
                                                    ude.ProductName = SafeNativeMethods.GetUsbString(devHnd, i, connInfo_lpOutBuffer.DeviceDescriptor.iProduct);
                                                if (connInfo_lpOutBuffer.DeviceDescriptor.iSerialNumber != 0)
                                                    ude.SerialNumber = SafeNativeMethods.GetUsbString(devHnd, i, connInfo_lpOutBuffer.DeviceDescriptor.iSerialNumber);
                                                // Stops at the first matching entry, so each port
                                                // fills at most one entry.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Closes the hub handle on every exit from the try block, including the
                    // returns on shutdown.
                    SafeNativeMethods.CloseHandle(devHnd);
                }
            }
        }
        #endregion


        /// <summary>
        /// Reads the module's EEPROM block with the same vendor IN request as the first fill pass.
        /// It does not send the 0x22001C request first. It returns null on an open failure, a
        /// failed request or a shutdown.
        /// </summary>
        internal byte[] ReadEepromData(PnpDeviceAddress pnpDeviceAddress)
        {
            if (pnpDeviceAddress == null)
                throw new ArgumentNullException("pnpDeviceAddress");
            IntPtr upHandle = SafeNativeMethods.CreateFile(pnpDeviceAddress.DevicePath,
                NativeConstants.GenericRead,
                NativeConstants.FileShareRead | NativeConstants.FileShareWrite,
                IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
            if (notConnected)
                return null;
            // If the open fails, nothing is sent and the method falls through to return null.
            if (upHandle != SafeNativeMethods.InvalidHandleValue)
            {
                try
                {
                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId = new SafeNativeMethods.SINGLE_TRANSFER_EEPROMID();
                    stfEepromId.SingleTransfer.bmRequest = 0xC0;     // Vendor request, direction IN
                    stfEepromId.SingleTransfer.bRequest = 0xE0;      // Request 0xE0
                    stfEepromId.SingleTransfer.wValue = 0;           // Zero
                    stfEepromId.SingleTransfer.wIndex = 0;           // Zero
                    stfEepromId.SingleTransfer.wLength = (ushort)(SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size - SafeNativeMethods.SINGLE_TRANSFER.Size);
                    stfEepromId.SingleTransfer.ulTimeOut = 5;
                    stfEepromId.SingleTransfer.BufferOffset = SafeNativeMethods.SINGLE_TRANSFER.Size;
                    stfEepromId.SingleTransfer.BufferLength = stfEepromId.SingleTransfer.wLength;

                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId2;

                    int nBytes;
                    int retVal2 = SafeNativeMethods.DeviceIoControl(upHandle, 0x220020,
                        ref stfEepromId, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size,
                        out stfEepromId2, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size, out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return null;
                    // On success the payload field of the returned struct is handed back. On
                    // failure control leaves the try block and the method returns null.
                    if (retVal2 != 0)
                        return stfEepromId2.EepromData;
                }
                finally
                {
                    SafeNativeMethods.CloseHandle(upHandle);
                }
            }
            // Reached when the open or the request failed. The shutdown paths return null earlier.
            return null;
        }

        /// <summary>
        /// Writes an EEPROM image of at most 4096 bytes with a vendor OUT request and returns the
        /// payload the driver hands back. It returns null on an open failure, a failed request or a
        /// shutdown. Argument errors throw before the device is touched.
        /// </summary>
        internal byte[] WriteEepromData(PnpDeviceAddress pnpDeviceAddress, byte[] eepromData)
        {
            if (pnpDeviceAddress == null)
                throw new ArgumentNullException("pnpDeviceAddress");
            if (eepromData == null)
                throw new ArgumentNullException("eepromData");
            // Buffers larger than 4096 bytes are rejected before any device access; the message
            // reports both sizes.
            if (eepromData.Length > 4096)
                throw new ArgumentException(string.Format("Maximum EEPROM size is <{0}>. Current buffer size <{1}>", 4096, eepromData.Length));

            IntPtr upHandle = SafeNativeMethods.CreateFile(pnpDeviceAddress.DevicePath,
                  NativeConstants.GenericRead,
                  NativeConstants.FileShareRead | NativeConstants.FileShareWrite,
                  IntPtr.Zero, NativeConstants.OpenExisting, 0, IntPtr.Zero);
            if (notConnected)
                return null;
            if (upHandle != SafeNativeMethods.InvalidHandleValue)
            {
                try
                {
                    byte[] saveBuffer = null;
                    // Shorter buffers are zero-padded to exactly 4096 bytes. For example, a
                    // 100-byte image is written as the 100 bytes followed by 3996 zero bytes. The
                    // caller's array is not modified.
                    if (eepromData.Length < 4096)
                    {
                        saveBuffer = new byte[4096];
                        eepromData.CopyTo(saveBuffer, 0);
                        eepromData = saveBuffer;
                    }

                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId = new SafeNativeMethods.SINGLE_TRANSFER_EEPROMID();
                    // Same request number and header layout as the read. Only the direction bits
                    // differ, set to OUT so the payload travels to the device.
                    stfEepromId.SingleTransfer.bmRequest = 0x40;     // Vendor request, direction OUT
                    stfEepromId.SingleTransfer.bRequest = 0xE0;      // Request 0xE0
                    stfEepromId.SingleTransfer.wValue = 0;           // Zero
                    stfEepromId.SingleTransfer.wIndex = 0;           // Zero
                    stfEepromId.SingleTransfer.wLength = (ushort)(SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size - SafeNativeMethods.SINGLE_TRANSFER.Size);
                    stfEepromId.SingleTransfer.ulTimeOut = 5;
                    stfEepromId.SingleTransfer.BufferOffset = SafeNativeMethods.SINGLE_TRANSFER.Size;
                    stfEepromId.SingleTransfer.BufferLength = stfEepromId.SingleTransfer.wLength;
                    // Puts the padded image in the payload area that follows the header inside the
                    // struct.
                    stfEepromId.EepromData = eepromData;

                    SafeNativeMethods.SINGLE_TRANSFER_EEPROMID stfEepromId2;

                    int nBytes;
                    // The same struct size is used for input and output. On success the driver
                    // returns the struct, and its payload is returned to the caller.
                    int retVal2 = SafeNativeMethods.DeviceIoControl(upHandle, 0x220020,
                        ref stfEepromId, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size,
                        out stfEepromId2, SafeNativeMethods.SINGLE_TRANSFER_EEPROMID.Size, out nBytes, IntPtr.Zero);
                    if (notConnected)
                        return null;
                    // A zero return means failure, and null is returned after the handle is
                    // closed.
                    if (retVal2 != 0)
                        return stfEepromId2.EepromData;
                }
                finally
                {
                    SafeNativeMethods.CloseHandle(upHandle);
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves a list of the HUBs reachable from the given root hub. Each item corresponds to the
        /// the device strings that may be used to query a HUB's child-ports.
        /// </summary>
        /// <returns>List of current HUBs</returns>
        internal string[] GetConnectedHubDeviceNameList(string rootHubName)
        {
            // Seeds the list with the root hub. The list doubles as the work queue for a
            // breadth-first walk.
            List<string> returnValue = new List<string>();
            returnValue.Add(rootHubName);
            // Count is read again on every iteration, so hubs appended during the walk are
            // themselves visited. The loop ends when no new hubs are found.
            for (int i = 0; i < returnValue.Count; ++i)
            {
                IntPtr rootHandle = SafeNativeMethods.CreateFile(returnValue[i], NativeConstants.GenericWrite, 
                    NativeConstants.FileShareWrite, IntPtr.Zero, 
                    NativeConstants.OpenExisting, 0, IntPtr.Zero);
                // Any shutdown detected during the walk returns an empty array, not the partial
                // list.
                if (notConnected)
                    return new string[0];
                // A hub that cannot be opened is kept in the list but not expanded, so hubs behind
                // it are not found.
                if (rootHandle != SafeNativeMethods.InvalidHandleValue)
                {
                    try
                    {
                        // Now query USBHUB for the node information of this hub
                        SafeNativeMethods.USB_NODE_INFORMATION nb_NodeInfo = new SafeNativeMethods.USB_NODE_INFORMATION();
                        SafeNativeMethods.USB_NODE_INFORMATION nb_Result;
                        int nBytesReturned;
                        int retValue = SafeNativeMethods.DeviceIoControl(rootHandle, NativeConstants.RootHubInfo,
                            ref nb_NodeInfo, (int)SafeNativeMethods.USB_NODE_INFORMATION.Size,
                            out nb_Result, (int)SafeNativeMethods.USB_NODE_INFORMATION.Size, 
                            out nBytesReturned, IntPtr.Zero);
                        if (notConnected)
                            return new string[0];
                        if (retValue != 0)
                        {
                            // Ports are numbered from 1 up to the port count in the hub
                            // descriptor. Each one is checked for a connected hub.
                            for (int port = 1; port <= nb_Result.HubInformation.HubDescriptor.bNumberOfPorts; ++port)
                            {
                                // Get connection info for the port....
                                SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX connInfoExIn = new SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX();
                                connInfoExIn.ConnectionIndex = port;
                                SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX connInfo_lpOutBuffer;

                                // Uses the extended connection request first. The basic request is
                                // used only if this one fails.
                                retValue = SafeNativeMethods.DeviceIoControl(rootHandle, NativeConstants.GetNodeConnectionInfoEx,
                                    ref connInfoExIn, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX.Size,
                                    out connInfo_lpOutBuffer, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION_EX.Size,
                                    out nBytesReturned, IntPtr.Zero);
                                if (notConnected)
                                    return new string[0];

                                // If this fails it may be on a non-specification compliant hub
                                if (retValue == 0)
                                {
                                    // Get connection info for the port....
                                    SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION connInfoIn = new SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION();
                                    connInfoIn.ConnectionIndex = port;
                                    SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION connInfo_Result;

                                    // Only use this standard connection information function if required as it does
                                    // not include any physical device information such as VendorID or ProductID
                                    retValue = SafeNativeMethods.DeviceIoControl(rootHandle, NativeConstants.GetNodeConnectionInformation,
                                        ref connInfoIn, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION.Size,
                                        out connInfo_Result, (int)SafeNativeMethods.USB_NODE_CONNECTION_INFORMATION.Size,
                                        out nBytesReturned, IntPtr.Zero);
                                    if (notConnected)
                                        return new string[0];
                                    
                                    connInfo_lpOutBuffer.ConnectionIndex = connInfo_Result.ConnectionIndex;
                                    connInfo_lpOutBuffer.DeviceDescriptor = connInfo_Result.DeviceDescriptor;
                                    connInfo_lpOutBuffer.CurrentConfigurationValue = connInfo_Result.CurrentConfigurationValue;
                                    connInfo_lpOutBuffer.Speed = (byte)((connInfo_Result.LowSpeed == 0) ? 1 : 0);
                                    connInfo_lpOutBuffer.DeviceIsHub = connInfo_Result.DeviceIsHub;
                                    connInfo_lpOutBuffer.DeviceAddress = connInfo_Result.DeviceAddress;
                                    connInfo_lpOutBuffer.NumberOfOpenPipes = connInfo_Result.NumberOfOpenPipes;
                                    connInfo_lpOutBuffer.ConnectionStatus = connInfo_Result.ConnectionStatus;
                                    connInfo_lpOutBuffer.PipeList = connInfo_Result.PipeList;
                                }

                                // Is there a device connected at port index "port" ?
                                if (connInfo_lpOutBuffer.ConnectionStatus == SafeNativeMethods.USB_CONNECTION_STATUS.DeviceConnected)
                                {
                                    // Only downstream hubs are added to the list. Ordinary devices
                                    // are matched later by FillUsbDeviceEntries.
                                    if (connInfo_lpOutBuffer.DeviceIsHub != 0)
                                    {
                                        // A hub is connected at this port, so its name is retrieved with
                                        // IOCTL_USB_GET_NODE_CONNECTION_NAME. The first call returns the
                                        // ActualLength of the variable length structure; the second call, with
                                        // a buffer of that size, returns the name as an array of wide characters.


                                        // Prepare data for call to IOCTL_USB_GET_NODE_CONNECTION_NAME
                                        // struct USB_NODE_CONNECTION_NAME

                                        SafeNativeMethods.USB_NODE_CONNECTION_NAME nb_CnNameIn = new SafeNativeMethods.USB_NODE_CONNECTION_NAME();
                                        nb_CnNameIn.ConnectionIndex = port;

                                        SafeNativeMethods.USB_NODE_CONNECTION_NAME nb_Name;
                                        retValue = SafeNativeMethods.DeviceIoControl(rootHandle, NativeConstants.GetExternalHubName, 
                                            ref nb_CnNameIn, (int)SafeNativeMethods.USB_NODE_CONNECTION_NAME.Size, 
                                            out nb_Name, (int)SafeNativeMethods.USB_NODE_CONNECTION_NAME.Size, 
                                            out nBytesReturned, IntPtr.Zero);
                                        if (notConnected)
                                            return new string[0];

                                        // If the request has succeeded continue...
                                        if (retValue != 0)
                                        {
                                            // ActualLength from the first call sizes the second
                                            // buffer so that it holds the full name.
                                            nBytesReturned = nb_Name.ActualLength;
                                            byte[] nameBytes = new byte[nBytesReturned];
                                            // The port number goes into the first 4 bytes of the
                                            // buffer, because the request reads ConnectionIndex
                                            // from its input.
                                            byte[] indexBytes = BitConverter.GetBytes(port);
                                            Buffer.BlockCopy(indexBytes, 0, nameBytes, 0, indexBytes.Length);

                                            // We are now ready to call the IOCTL_USB_GET_NODE_CONNECTION_NAME again
                                            retValue = SafeNativeMethods.DeviceIoControl(rootHandle, NativeConstants.GetExternalHubName, 
                                                nameBytes, nBytesReturned, 
                                                nameBytes, nBytesReturned, out nBytesReturned, IntPtr.Zero);
                                            if (notConnected)
                                                return new string[0];

                                            // The name follows ConnectionIndex and ActualLength,
                                            // so it starts at offset 8. The \\.\ prefix makes it
                                            // openable. Trailing NULs are not trimmed here.
                                            string hubName = "\\\\.\\" + Encoding.Unicode.GetString(nameBytes, 8, nBytesReturned - (int)SafeNativeMethods.USB_NODE_CONNECTION_NAME.Size);
                                            // Appending to the list being iterated queues this hub
                                            // to be scanned for hubs further down.
                                            returnValue.Add(hubName);
                                        }
                                    }
                                }

                            }
                        }
                    }
                    finally
                    {
                        SafeNativeMethods.CloseHandle(rootHandle);
                    }
                }
            }
            // Returns the root hub followed by every hub found, in breadth-first order.
            return returnValue.ToArray();
        }

        #endregion
    }
}
