/*
 * Stores a unit's connector counts and types as EEPROM section 12370 and converts them to and from
 * the section body. The body has one layout for all 1.x versions: seven single-byte counts, the
 * USB and IEEE 1394 lists, two SATA counts, the Ethernet, memory card and expansion card lists,
 * then four more single bytes. Each list is a count byte followed by one byte per entry.
 * InternalReadCoreSectionFromStream and InternalWriteCoreSectionToStream walk this layout in the
 * same order, so any change to one must also be made to the other. Instances are built by the
 * nested Factory, which the registry reaches through GetFactory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ralsanex.EepromSections;
using System.IO;
using System.Diagnostics.CodeAnalysis;

[assembly: InternalsVisibleTo("EFCommon.Tests")]

#pragma warning disable 1591

namespace Ralsanex.EepromSections.StandardConnectorEepromSections
{
    /// <summary>
    /// EEPROM section that manages all the connectors
    /// </summary>
    internal class StandardConnectorEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Default Section Id
        /// </summary>
        public const int DefaultSectionId = 12370;

        /// <summary>
        /// One shared factory; GetFactory returns this same instance on every call.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// Each byte property below reads or writes one of these fields directly, with no range
        /// check; every field takes exactly one byte in the body.
        /// </summary>
        private byte serialPort232Quantity;
        private byte ieee1288Qty;
        private byte audioInternal;
        private byte audioIn;
        private byte audioOut;
        private byte portPs2Quantity;
        private byte usbSlavePort;
        /// <summary>
        /// The list properties have no setters, so callers fill these through the getter. Each list
        /// is limited to 255 entries by WriteObjectList when the section is saved.
        /// </summary>
        private List<byte> usbPortList = new List<byte>();
        private List<byte> ieee1394PortList = new List<byte>();
        private byte sata15GbQuantity;
        private byte sata30GbQuantity;
        private List<byte> ethernetPortList = new List<byte>();
        private List<byte> memoryCardList = new List<byte>();
        private List<byte> expansionCardList = new List<byte>();
        private byte integratedWireless;
        private byte bluetooth;
        private byte gps;
        private byte dorlerexFipConnectorQuantity;

        /// <summary>
        /// Protected, so instances come from Factory. The header passed in decides which layout is
        /// read and written.
        /// </summary>
        protected StandardConnectorEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Lists 1.0 as the only supported version, matching the single layout handled below.
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public byte Sata30GbQuantity
        {
            get { return sata30GbQuantity; }
            set { sata30GbQuantity = value; }
        }

        /// <summary>
        /// Forwards to Sata30GbQuantity; marked obsolete so the compiler warns its callers.
        /// </summary>
        [System.Obsolete("Incompatible StyleCop, use Sata30GbQuantity.")]
        public byte eSata30GbQty { get { return Sata30GbQuantity; } set { Sata30GbQuantity = value; } }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<byte> EthernetPortList
        {
            get { return ethernetPortList; }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<byte> MemoryCardList
        {
            get { return memoryCardList; }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<byte> ExpansionCardList
        {
            get { return expansionCardList; }
        }

        public byte IntegratedWireless
        {
            get { return integratedWireless; }
            set { integratedWireless = value; }
        }

        public byte Bluetooth
        {
            get { return bluetooth; }
            set { bluetooth = value; }
        }

        /// <summary>
        /// GPS Connector Quantity.
        /// 0: None
        /// 1: Type 1
        /// 2: Type 2
        /// </summary>
        public byte Gps
        {
            get { return gps; }
            set { gps = value; }
        }

        /// <summary>
        /// Dorlerex FIP Connector Quantity.
        /// 0: None
        /// 1: One connector.
        /// </summary>
        public byte DorlerexFipConnectorQty
        {
            get { return dorlerexFipConnectorQuantity; }
            set { dorlerexFipConnectorQuantity = value; }
        }

        /// <summary>
        /// Get/Set the quantity of RS-232 Serial ports.
        /// </summary>
        public byte Rs232PortQty
        {
            get { return serialPort232Quantity; }
            set { serialPort232Quantity = value; }
        }

        /// <summary>
        /// Get/Set the quantity of IEEE-1288 (Parallel port).
        /// </summary>
        public byte Ieee1288Qty
        {
            get { return ieee1288Qty; }
            set { ieee1288Qty = value; }
        }

        /// <summary>
        /// Get/Set the Internal Audio quantity.
        /// 0: No internal audio.
        /// 1: Has an internal audio.
        /// </summary>
        public byte AudioInternal
        {
            get { return audioInternal; }
            set { audioInternal = value; }
        }

        /// <summary>
        /// Get/Set the Audio In access quantity.
        /// 0: No Audio In connector
        /// 1: Has an Audio In connector.
        /// </summary>
        public byte AudioIn
        {
            get { return audioIn; }
            set { audioIn = value; }
        }

        /// <summary>
        /// Get/Set the Audio Out access quantity.
        /// 0: No Audio Out connector
        /// 1: Has an Audio Out connector.
        /// </summary>
        public byte AudioOut
        {
            get { return audioOut; }
            set { audioOut = value; }
        }
        
        /// <summary>
        /// Get/Set the Ps2 Port access quantity.
        /// 0: None
        /// 1: 1 Combo Port
        /// 2: 1 keyboard Port
        /// 3: 1 mouse port.
        /// </summary>
        public byte Ps2PortQty
        {
            get { return portPs2Quantity; }
            set { portPs2Quantity = value; }
        }

        /// <summary>
        /// Get/Set the USB Slave access quantity.
        /// 0: None
        /// 1: 1 connector.
        /// </summary>
        public byte UsbSlavePort
        {
            get { return usbSlavePort; }
            set { usbSlavePort = value; }
        }
        
        /// <summary>
        /// Get the number of connectors of each type of USB port associated with external USB connectors. See ExternalUsbPortType enum
        /// for supported connector types..
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<byte> UsbPortList
        {
            get { return usbPortList; }
        }
        
        /// <summary>
        /// Get the number of connectors of each type of IEEE1394 port associated with external IEEE1394 connectors. See ExternalIeee1394PortType enum
        /// for supported connector types..
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<byte> Ieee1394PortList
        {
            get { return ieee1394PortList; }
        }
        
        /// <summary>
        /// Get/Set the quantity SATA 1.5-Gbps ports.
        /// </summary>
        public byte Sata15GbQuantity
        {
            get { return sata15GbQuantity; }
            set { sata15GbQuantity = value; }
        }

        /// <summary>
        /// Forwards to Sata15GbQuantity; marked obsolete so the compiler warns its callers.
        /// </summary>
        [System.Obsolete("Incompatible StyleCop, use Sata15GbQuantity.")]
        public byte eSata15GbQty { get { return Sata15GbQuantity; } set { Sata15GbQuantity = value; } }

        /// <summary>
        /// Returns the shared static factory that the registry registers under this section's id.
        /// </summary>
        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        /// <summary>
        /// Forwards to GetFactory; marked obsolete so the compiler warns its callers.
        /// </summary>
        [System.Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory() { return GetFactory(); }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Any major version other than 1 is rejected before a byte is read, so the stream
            // position is left unchanged.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool isVersionSupported = false;

            // With major fixed at 1, every minor version passes this check, so all 1.x headers use
            // the 1.0 layout.
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // Field order here is the wire order and must match the write order below byte for
                // byte; a change to either side shifts every later field.
                this.serialPort232Quantity = reader.ReadByte();
                this.ieee1288Qty = reader.ReadByte();
                this.audioInternal = reader.ReadByte();
                this.audioIn = reader.ReadByte();
                this.audioOut = reader.ReadByte();
                this.portPs2Quantity = reader.ReadByte();
                this.usbSlavePort = reader.ReadByte();
                // Each list read allocates a new List and replaces the field. A list reference
                // taken from a getter before reading no longer reflects the section afterwards.
                this.usbPortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.ieee1394PortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.sata15GbQuantity = reader.ReadByte();
                this.sata30GbQuantity = reader.ReadByte();
                this.ethernetPortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.memoryCardList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.expansionCardList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.integratedWireless = reader.ReadByte();
                this.bluetooth = reader.ReadByte();
                this.gps = reader.ReadByte();
                this.dorlerexFipConnectorQuantity = reader.ReadByte();

                isVersionSupported = true;
            }

            if (!isVersionSupported)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            var writer = new EepromDataWriter(outputStream);

            // Chooses the layout by UpgradeVersion, the version the header will write, so the body
            // and header agree. An upgrade version below 1.0 writes an empty body.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteByte(this.serialPort232Quantity);
                writer.WriteByte(this.ieee1288Qty);
                writer.WriteByte(this.audioInternal);
                writer.WriteByte(this.audioIn);
                writer.WriteByte(this.audioOut);
                writer.WriteByte(this.portPs2Quantity);
                writer.WriteByte(this.usbSlavePort);
                // A list with more than 255 entries throws here, after the preceding single bytes
                // have already reached the stream.
                writer.WriteObjectList(this.usbPortList, this.WriteByteObject);
                writer.WriteObjectList(this.ieee1394PortList, this.WriteByteObject);
                writer.WriteByte(this.sata15GbQuantity);
                writer.WriteByte(this.sata30GbQuantity);
                writer.WriteObjectList(this.ethernetPortList, this.WriteByteObject);
                writer.WriteObjectList(this.memoryCardList, this.WriteByteObject);
                writer.WriteObjectList(this.expansionCardList, this.WriteByteObject);
                writer.WriteByte(this.integratedWireless);
                writer.WriteByte(this.bluetooth);
                writer.WriteByte(this.gps);
                writer.WriteByte(this.dorlerexFipConnectorQuantity);
            }
        }
    
        /// <summary>
        /// Element callback for ReadObjectList: one byte per list entry.
        /// </summary>
        private byte ReadByteObject(EepromDataReader reader)
        {
            return reader.ReadByte();
        }

        /// <summary>
        /// Element callback for WriteObjectList and the inverse of ReadByteObject.
        /// </summary>
        private void WriteByteObject(byte obj, EepromDataWriter writer)
        {
            writer.WriteByte(obj);
        }

        /// <summary>
        /// Nested so it can call the protected constructor. It is reached from outside only through
        /// GetFactory.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Passes DefaultSectionId and version 1.0 to the base factory.
            /// </summary>
            public Factory()
                : base((ushort)DefaultSectionId, new Version(1, 0))
            {
            }

            /// <summary>
            /// Returns a section bound to the given header, with every count zero and every list
            /// empty.
            /// </summary>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new StandardConnectorEepromSection(headerEepromSection);
            }
        }
    }
}
