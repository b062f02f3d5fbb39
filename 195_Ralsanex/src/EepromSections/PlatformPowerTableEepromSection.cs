/*
 * Holds an EEPROM section listing voltage sources followed by four unsigned 16-bit power and slot
 * figures. Each list entry is a nested VoltageSource: a signed 16-bit output voltage and two
 * unsigned 16-bit currents. Entries are moved by a pair of per-entry delegates handed to the
 * reader's and writer's list methods. The list comes first on the stream, so the four scalar
 * fields sit after however many bytes the list takes. A private nested factory in a static field
 * binds the type to section ID 12369 at version 1.0; reading needs current major version 1 and
 * writing checks the upgrade version.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.EepromSections
{
    class PlatformPowerTableEepromSection : BaseEepromSection
    {

        public const int DefaultSectionId = 12369;

        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// Empty for a new instance, so writing it produces an empty list. A read swaps in a new
        /// list object, and with no setter, callers change entries through the list returned by
        /// VoltageSourceList.
        /// </summary>
        private List<PlatformPowerTableEepromSection.VoltageSource> voltageSourceList = new List<PlatformPowerTableEepromSection.VoltageSource>();

        private ushort maxPowerConversion;

        private ushort maxPowerPerSlot;

        private ushort maxInternalPowerUsage;

        private ushort numberOfSlotAvailable;

        protected PlatformPowerTableEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public List<PlatformPowerTableEepromSection.VoltageSource> VoltageSourceList
        {
            get { return voltageSourceList; }
        }

        public ushort MaxPowerConversion
        {
            get { return maxPowerConversion; }
            set { maxPowerConversion = value; }
        }

        public ushort MaxPowerPerSlot
        {
            get { return maxPowerPerSlot; }
            set { maxPowerPerSlot = value; }
        }

        public ushort MaxInternalPowerUsage
        {
            get { return maxInternalPowerUsage; }
            set { maxInternalPowerUsage = value; }
        }

        public ushort NumberOfSlotAvailable
        {
            get { return numberOfSlotAvailable; }
            set { numberOfSlotAvailable = value; }
        }

        #region Factory

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }
        #endregion

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // A major other than 1 throws before the reader is created.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The list is read before the four scalars, matching the write order, so its
                // length decides where the scalars begin.
                this.voltageSourceList = reader.ReadObjectList<PlatformPowerTableEepromSection.VoltageSource>(new EepromDataReader.ReadObjectDelegate<PlatformPowerTableEepromSection.VoltageSource>(ReadVoltageSourceObject));
                this.maxPowerConversion = reader.ReadUInt16();
                this.maxPowerPerSlot = reader.ReadUInt16();
                this.maxInternalPowerUsage = reader.ReadUInt16();
                this.numberOfSlotAvailable = reader.ReadUInt16();
                found = true;
            }

            if (!found)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);
            // Gated on UpgradeVersion; below 1.0 no bytes are written.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteObjectList<PlatformPowerTableEepromSection.VoltageSource>(this.voltageSourceList, new EepromDataWriter.WriteObjectDelegate<PlatformPowerTableEepromSection.VoltageSource>(WriteVoltageSourceObject));
                writer.WriteUInt16(this.maxPowerConversion);
                writer.WriteUInt16(this.maxPowerPerSlot);
                writer.WriteUInt16(this.maxInternalPowerUsage);
                writer.WriteUInt16(this.numberOfSlotAvailable);

            }
        }

        /// <summary>
        /// Output voltage is read as a signed Int16, unlike the two currents, so it spans -32768 to
        /// 32767. Initializer members are assigned left to right, which fixes the read order.
        /// </summary>
        private PlatformPowerTableEepromSection.VoltageSource ReadVoltageSourceObject(EepromDataReader reader)
        {
            return new PlatformPowerTableEepromSection.VoltageSource
            {

                OutputVoltage = reader.ReadInt16(),
                OutputCurrent = reader.ReadUInt16(),
                OutputCurrentPerSlot = reader.ReadUInt16()
            };
        }

        /// <summary>
        /// Writes the three values in the order ReadVoltageSourceObject reads them, with WriteInt16
        /// for the signed voltage.
        /// </summary>
        private void WriteVoltageSourceObject(PlatformPowerTableEepromSection.VoltageSource obj, EepromDataWriter writer)
        {
            writer.WriteInt16(obj.OutputVoltage);
            writer.WriteUInt16(obj.OutputCurrent);
            writer.WriteUInt16(obj.OutputCurrentPerSlot);
        }


        /// <summary>
        /// Data holder for one list entry; any change to its fields must be matched in both
        /// delegates above.
        /// </summary>
        public class VoltageSource
        {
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

        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Version 1.0 gives new headers major 1 and minor 0.
            /// </summary>
            public Factory() : base(PlatformPowerTableEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new PlatformPowerTableEepromSection(headerEepromSection);
            }

        }


    }
}
