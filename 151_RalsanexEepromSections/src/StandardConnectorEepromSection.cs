/*
 * Describes a unit's connector inventory as single-byte values plus five byte lists, and maps it
 * to the core bytes of an EEPROM section at version 1.0. BaseEepromSection calls
 * InternalReadCoreSectionFromStream while loading and InternalWriteCoreSectionToStream when
 * saving. Both methods walk one fixed order that differs from the order of the field declarations,
 * so the two methods, not the fields, define the layout. Reading follows the header's
 * CurrentVersion and writing its UpgradeVersion. The constructor is protected, so outside code
 * gets instances through the nested Factory.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.EepromSections
{
    public class StandardConnectorEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Section id that the nested Factory hands to its base factory.
        /// </summary>
        public const int DefaultSectionId = 0x3052;

        /// <summary>
        /// Created once during static initialization and returned by both GetFactory and
        /// getFactory.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();
        /// <summary>
        /// Each read replaces all five list fields, so a list taken from a getter before a read is
        /// detached from the section afterwards.
        /// </summary>
        private List<byte> usbPortList = new List<byte>();
        private List<byte> ieee1394PortList = new List<byte>();
        private List<byte> ethernetPortList = new List<byte>();
        private List<byte> memoryCardList = new List<byte>();
        private List<byte> expansionCardList = new List<byte>();
        /// <summary>
        /// Several properties do not share their field's name: this one is Rs232PortQty,
        /// portPs2Quantity is Ps2PortQty, and dorlerexFipConnectorQuantity is
        /// DorlerexFipConnectorQty. Match them through the getter bodies when changing the layout.
        /// </summary>
        private byte serialPort232Quantity;
        private byte ieee1288Qty;
        private byte audioInternal;
        private byte audioIn;
        private byte audioOut;
        private byte portPs2Quantity;
        private byte usbSlavePort;
        private byte sata15GbQuantity;
        private byte sata30GbQuantity;
        private byte integratedWireless;
        private byte bluetooth;
        private byte gps;
        private byte dorlerexFipConnectorQuantity;

        /// <summary>
        /// Listing 1.0 as the only supported version means SetUpgradeVersion on this section
        /// accepts 1.0 and nothing else.
        /// </summary>
        protected StandardConnectorEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            this.SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public byte Sata30GbQuantity
        {
            get
            {
                return this.sata30GbQuantity;
            }

            set
            {
                this.sata30GbQuantity = value;
            }
        }

        /// <summary>
        /// Obsolete alias that goes through Sata30GbQuantity, so both names always read and write
        /// the same field.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        [System.Obsolete("Incompatible StyleCop, use Sata30GbQuantity.")]
        public byte eSata30GbQty
        {
            get
            {
                return this.Sata30GbQuantity;
            }

            set
            {
                this.Sata30GbQuantity = value;
            }
        }

        /// <summary>
        /// Getter only, but it returns the live list. Callers change its contents in place, and the
        /// next write serializes those contents.
        /// </summary>
        public List<byte> EthernetPortList
        {
            get
            {
                return ethernetPortList;
            }
        }

        public List<byte> MemoryCardList
        {
            get
            {
                return memoryCardList;
            }
        }

        public List<byte> ExpansionCardList
        {
            get
            {
                return expansionCardList;
            }
        }

        public byte IntegratedWireless
        {
            get
            {
                return this.integratedWireless;
            }

            set
            {
                this.integratedWireless = value;
            }
        }

        public byte Bluetooth
        {
            get
            {
                return this.bluetooth;
            }

            set
            {
                this.bluetooth = value;
            }
        }

        public byte Gps
        {
            get
            {
                return this.gps;
            }

            set
            {
                this.gps = value;
            }
        }

        public byte DorlerexFipConnectorQty
        {
            get
            {
                return this.dorlerexFipConnectorQuantity;
            }

            set
            {
                this.dorlerexFipConnectorQuantity = value;
            }
        }

        public byte Rs232PortQty
        {
            get
            {
                return this.serialPort232Quantity;
            }

            set
            {
                this.serialPort232Quantity = value;
            }
        }

        public byte Ieee1288Qty
        {
            get
            {
                return this.ieee1288Qty;
            }

            set
            {
                this.ieee1288Qty = value;
            }
        }

        public byte AudioInternal
        {
            get
            {
                return this.audioInternal;
            }

            set
            {
                this.audioInternal = value;
            }
        }

        public byte AudioIn
        {
            get
            {
                return this.audioIn;
            }

            set
            {
                this.audioIn = value;
            }
        }

        public byte AudioOut
        {
            get
            {
                return this.audioOut;
            }

            set
            {
                this.audioOut = value;
            }
        }

        public byte Ps2PortQty
        {
            get
            {
                return this.portPs2Quantity;
            }

            set
            {
                this.portPs2Quantity = value;
            }
        }

        public byte UsbSlavePort
        {
            get
            {
                return this.usbSlavePort;
            }

            set
            {
                this.usbSlavePort = value;
            }
        }

        public List<byte> UsbPortList
        {
            get
            {
                return usbPortList;
            }
        }

        public List<byte> Ieee1394PortList
        {
            get
            {
                return ieee1394PortList;
            }
        }

        public byte Sata15GbQuantity
        {
            get
            {
                return this.sata15GbQuantity;
            }

            set
            {
                this.sata15GbQuantity = value;
            }
        }

        /// <summary>
        /// Obsolete alias that goes through Sata15GbQuantity, so both names always share one field.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        [System.Obsolete("Incompatible StyleCop, use Sata15GbQuantity.")]
        public byte eSata15GbQty
        {
            get
            {
                return this.Sata15GbQuantity;
            }

            set
            {
                this.Sata15GbQuantity = value;
            }
        }

        /// <summary>
        /// Returns the single factory created at type initialization; getFactory returns the same
        /// object.
        /// </summary>
        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        [System.Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        /// <summary>
        /// Rejects any major version other than 1 before reading. Otherwise it reads, in order:
        /// seven single bytes, two lists, two bytes, three lists and four bytes. BaseEepromSection
        /// then compares the bytes consumed with the header's CoreSectionSize. It keeps any surplus
        /// as additional data and throws if the header declared fewer bytes than were read.
        /// </summary>
        protected override void InternalReadCoreSectionFromStream(System.IO.Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1) // Major version mismatched
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
            EepromDataReader reader = new EepromDataReader(inputStream);
            bool versionMatched = false;

            // Runs for every 1.x version. A later minor version keeps this 1.0 prefix, and any
            // bytes it adds after the prefix end up in the additional data the base class keeps.
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // Each read must mirror the write at the same position in
                // InternalWriteCoreSectionToStream. Swapping two of them shifts every value that
                // follows.
                this.serialPort232Quantity = reader.ReadByte();
                this.ieee1288Qty = reader.ReadByte();
                this.audioInternal = reader.ReadByte();
                this.audioIn = reader.ReadByte();
                this.audioOut = reader.ReadByte();
                this.portPs2Quantity = reader.ReadByte();
                this.usbSlavePort = reader.ReadByte();
                // The lists use the reader's own list encoding, with ReadByteObject handling each
                // element.
                this.usbPortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.ieee1394PortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                // The two SATA bytes sit between ieee1394PortList and ethernetPortList, not next
                // to the leading single bytes.
                this.sata15GbQuantity = reader.ReadByte();
                this.sata30GbQuantity = reader.ReadByte();
                this.ethernetPortList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.memoryCardList = reader.ReadObjectList<byte>(this.ReadByteObject);
                this.expansionCardList = reader.ReadObjectList<byte>(this.ReadByteObject);
                // The last four single bytes come after all five lists, and
                // dorlerexFipConnectorQuantity is the final value of the 1.0 layout.
                this.integratedWireless = reader.ReadByte();
                this.bluetooth = reader.ReadByte();
                this.gps = reader.ReadByte();
                this.dorlerexFipConnectorQuantity = reader.ReadByte();
                versionMatched = true;
            }
            if (!versionMatched)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        /// <summary>
        /// Follows UpgradeVersion, and an upgrade version below 1.0 writes nothing, so the header
        /// size then counts only the additional data. With all five lists empty, the core holds
        /// thirteen single bytes plus whatever the writer emits for five empty lists.
        /// </summary>
        protected override void InternalWriteCoreSectionToStream(System.IO.Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteByte(this.serialPort232Quantity);
                writer.WriteByte(this.ieee1288Qty);
                writer.WriteByte(this.audioInternal);
                writer.WriteByte(this.audioIn);
                writer.WriteByte(this.audioOut);
                writer.WriteByte(this.portPs2Quantity);
                writer.WriteByte(this.usbSlavePort);
                // Written between the seven leading bytes and the SATA bytes, matching the read
                // order.
                writer.WriteObjectList<byte>(this.usbPortList, this.WriteByteObject);
                writer.WriteObjectList<byte>(this.ieee1394PortList, this.WriteByteObject);
                writer.WriteByte(this.sata15GbQuantity);
                writer.WriteByte(this.sata30GbQuantity);
                writer.WriteObjectList<byte>(this.ethernetPortList, this.WriteByteObject);
                writer.WriteObjectList<byte>(this.memoryCardList, this.WriteByteObject);
                writer.WriteObjectList<byte>(this.expansionCardList, this.WriteByteObject);
                writer.WriteByte(this.integratedWireless);
                writer.WriteByte(this.bluetooth);
                writer.WriteByte(this.gps);
                writer.WriteByte(this.dorlerexFipConnectorQuantity);
            }
        }


        /// <summary>
        /// Per-element callbacks for the byte lists. This one and WriteByteObject must stay
        /// symmetric, each handling one element with ReadByte and WriteByte.
        /// </summary>
        private byte ReadByteObject(EepromDataReader reader)
        {
            return reader.ReadByte();
        }

        private void WriteByteObject(byte obj, EepromDataWriter writer)
        {
            writer.WriteByte(obj);
        }

        /// <summary>
        /// Private factory bound to DefaultSectionId and version 1.0. As a nested class it can call
        /// the protected constructor.
        /// </summary>
        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new StandardConnectorEepromSection(headerEepromSection);
            }
        }
    }
}
