using System;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Details of one USB device as Usb reads them: where it sits (host controller, hub, port),
    /// its device descriptor, its strings and, for modules, its EEPROM identification.
    /// </summary>
    [Serializable]
    public class UsbDeviceEntry
    {
        private PnpDeviceAddress address;
        private Guid deviceInterfaceGuid;
        private string driverKey;
        private string deviceInstanceID;
        private string hostControllerDevicePath;
        private int hostControllerIndex;
        private string hubDevicePath;
        private int hubPortNumber;
        private int deviceAddress;
        private short vendorID;
        private short productID;
        private Version deviceVersionNumber;
        private Version usbVersion;
        private byte deviceClass;
        private byte deviceSubClass;
        private byte deviceProtocol;
        private string manufacturer;
        private string productName;
        private string serialNumber;
        private byte[] eepromID;
        private byte[] eepromID128;

        /// <summary>
        /// Device path of the module, null until it is known.
        /// </summary>
        public PnpDeviceAddress Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Interface class under which the device was enumerated.
        /// </summary>
        public Guid DeviceInterfaceGuid
        {
            get { return deviceInterfaceGuid; }
            set { deviceInterfaceGuid = value; }
        }

        public string DriverKey
        {
            get { return driverKey; }
            set { driverKey = value; }
        }

        public string DeviceInstanceID
        {
            get { return deviceInstanceID; }
            set { deviceInstanceID = value; }
        }

        public string HostControllerDevicePath
        {
            get { return hostControllerDevicePath; }
            set { hostControllerDevicePath = value; }
        }

        /// <summary>
        /// Zero-based index of the host controller the device hangs from.
        /// </summary>
        public int HostControllerIndex
        {
            get { return hostControllerIndex; }
            set { hostControllerIndex = value; }
        }

        public string HubDevicePath
        {
            get { return hubDevicePath; }
            set { hubDevicePath = value; }
        }

        public int HubPortNumber
        {
            get { return hubPortNumber; }
            set { hubPortNumber = value; }
        }

        /// <summary>
        /// Address the USB bus gave the device.
        /// </summary>
        public int DeviceAddress
        {
            get { return deviceAddress; }
            set { deviceAddress = value; }
        }

        /// <summary>
        /// Vendor of the device descriptor; 0 while the descriptor has not been read.
        /// </summary>
        public short VendorID
        {
            get { return vendorID; }
            set { vendorID = value; }
        }

        public short ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public Version DeviceVersionNumber
        {
            get { return deviceVersionNumber; }
            set { deviceVersionNumber = value; }
        }

        public Version UsbVersion
        {
            get { return usbVersion; }
            set { usbVersion = value; }
        }

        public byte DeviceClass
        {
            get { return deviceClass; }
            set { deviceClass = value; }
        }

        public byte DeviceSubClass
        {
            get { return deviceSubClass; }
            set { deviceSubClass = value; }
        }

        public byte DeviceProtocol
        {
            get { return deviceProtocol; }
            set { deviceProtocol = value; }
        }

        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        /// <summary>
        /// EEPROM identification data read from the module, null when it could not be read.
        /// </summary>
        public byte[] EepromID
        {
            get { return eepromID; }
            set { eepromID = value; }
        }

        /// <summary>
        /// Extended identification in the layout IdentificationEeprom.FromByteArray reads, null when absent.
        /// </summary>
        public byte[] EepromID128
        {
            get { return eepromID128; }
            set { eepromID128 = value; }
        }
    }
}
