/*
 * Holds a platform power table (a list of voltage sources plus four 16-bit values) and converts it
 * to and from the core bytes of an EEPROM section. BaseEepromSection drives both directions. Its
 * ReadCoreSectionFromStream calls InternalReadCoreSectionFromStream and keeps any bytes this
 * layout does not consume. Its WriteToStream calls InternalWriteCoreSectionToStream to measure the
 * core before writing the header. Reading follows the header's CurrentVersion, writing follows its
 * UpgradeVersion, and both walk the same field order. The constructor is protected, so outside
 * code gets instances through the nested Factory returned by GetFactory.
 */
using System;
using System.Collections.Generic;
using Ralsanex.EepromSections;

namespace Ralsanex.EepromSections
{
    public class PlatformPowerTableEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Section id that the nested Factory hands to its base factory.
        /// </summary>
        public const int DefaultSectionId = 0x3051;

        /// <summary>
        /// Created once during static initialization; GetFactory and getFactory both hand out this
        /// same instance.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();
        /// <summary>
        /// Each read replaces this list, so a reference taken from VoltageSourceList before a read
        /// no longer reflects the section afterwards.
        /// </summary>
        private List<VoltageSource> voltageSourceList = new List<VoltageSource>();
        private ushort maxPowerConversion;
        private ushort maxPowerPerSlot;
        private ushort maxInternalPowerUsage;
        private ushort numberOfSlotAvailable;


        /// <summary>
        /// One entry of the voltage source list; ReadVoltageSourceObject and
        /// WriteVoltageSourceObject handle its three 16-bit fields in the order they are declared
        /// here.
        /// </summary>
        public class VoltageSource
        {
            /// <summary>
            /// Signed, unlike the other two fields, and read and written with the Int16 calls.
            /// </summary>
            private short outputVoltage;
            private ushort outputCurrent;
            private ushort outputCurrentPerSlot;
            
            public short OutputVoltage
            {
                get { return outputVoltage; }
                set { outputVoltage = value; }
            }

            public ushort OutputCurrent
            {
                get { return outputCurrent; }
                set { outputCurrent = value; }
            }

            public ushort OutputCurrentPerSlot
            {
                get { return outputCurrentPerSlot; }
                set { outputCurrentPerSlot = value; }
            }
        }

        /// <summary>
        /// Declaring 1.0 as the only supported version means SetUpgradeVersion on this section
        /// accepts 1.0 and nothing else.
        /// </summary>
        protected PlatformPowerTableEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            this.SupportedVersions = new Version[] { new Version(1, 0) };

        }

        /// <summary>
        /// Getter only, but it returns the live field, so callers edit the list in place and the
        /// next write serializes those edits.
        /// </summary>
        public List<VoltageSource> VoltageSourceList
        {
            get
            {
                return voltageSourceList;
            }
        }


        public ushort MaxPowerConversion
        {
            get
            {
                return this.maxPowerConversion;
            }

            set
            {
                this.maxPowerConversion = value;
            }
        }

        public ushort MaxPowerPerSlot
        {
            get
            {
                return this.maxPowerPerSlot;
            }

            set
            {
                this.maxPowerPerSlot = value;
            }
        }


        public ushort MaxInternalPowerUsage
        {
            get
            {
                return this.maxInternalPowerUsage;
            }

            set
            {
                this.maxInternalPowerUsage = value;
            }
        }

        public ushort NumberOfSlotAvailable
        {
            get
            {
                return this.numberOfSlotAvailable;
            }

            set
            {
                this.numberOfSlotAvailable = value;
            }
        }

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        /// <summary>
        /// Fails before touching the stream when the stored major version is not 1. Otherwise it
        /// reads the list and then four 16-bit values, and the base class compares the bytes
        /// consumed with the header's CoreSectionSize.
        /// </summary>
        protected override void InternalReadCoreSectionFromStream(System.IO.Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1) // Major version mismatched
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
            EepromDataReader reader = new EepromDataReader(inputStream);
            bool versionMatched = false;

            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The per-element callback must read exactly what WriteVoltageSourceObject writes,
                // in the same order, or every later value is misaligned.
                voltageSourceList = reader.ReadObjectList<VoltageSource>(ReadVoltageSourceObject);
                // These four values follow the list and must keep the same order as in
                // InternalWriteCoreSectionToStream.
                maxPowerConversion = reader.ReadUInt16();
                maxPowerPerSlot = reader.ReadUInt16();
                maxInternalPowerUsage = reader.ReadUInt16();
                numberOfSlotAvailable = reader.ReadUInt16();
                versionMatched = true;
            }
            if (!versionMatched)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }



        /// <summary>
        /// Uses UpgradeVersion rather than CurrentVersion because BaseEepromSection.WriteToStream
        /// stamps the rebuilt header with the upgrade version. An upgrade version below 1.0 writes
        /// no core bytes, so the header size then counts only the additional data.
        /// </summary>
        protected override  void InternalWriteCoreSectionToStream(System.IO.Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteObjectList<VoltageSource>(voltageSourceList, WriteVoltageSourceObject);
                writer.WriteUInt16(maxPowerConversion);
                writer.WriteUInt16(maxPowerPerSlot);
                writer.WriteUInt16(maxInternalPowerUsage);
                writer.WriteUInt16(numberOfSlotAvailable);
            }
        }



        /// <summary>
        /// C# evaluates object-initializer assignments top to bottom, so the three reads happen in
        /// wire order: voltage, current, then current per slot.
        /// </summary>
        private VoltageSource ReadVoltageSourceObject(EepromDataReader reader)
        {
            return new VoltageSource
                       {
                           OutputVoltage = reader.ReadInt16(),
                           OutputCurrent = reader.ReadUInt16(),
                           OutputCurrentPerSlot = reader.ReadUInt16()
                       };
        }

        private void WriteVoltageSourceObject(VoltageSource obj, EepromDataWriter writer)
        {
            writer.WriteInt16(obj.OutputVoltage);
            writer.WriteUInt16(obj.OutputCurrent);
            writer.WriteUInt16(obj.OutputCurrentPerSlot);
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
                return new PlatformPowerTableEepromSection(headerEepromSection);
            }
        }
    }
}
