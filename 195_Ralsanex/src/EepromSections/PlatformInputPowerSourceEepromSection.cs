/*
 * Holds an EEPROM section of three values: a 16-bit input power, a single-byte maximum battery
 * quantity and a 16-bit battery input power. Read and write move them in that order, with the byte
 * between the two 16-bit values, so widths and order together fix the layout. A private nested
 * factory in a static field, returned by GetFactory, binds the type to section ID 12368 at version
 * 1.0.
 */
using System;
using System.IO;


namespace Ralsanex.EepromSections
{
    class PlatformInputPowerSourceEepromSection : BaseEepromSection
    {

        public const int DefaultSectionId = 12368;

        private static EepromSectionFactory factory = new Factory();

        private ushort inputPower;

        private byte batteryQtyMax;

        private ushort inputPowerBattery;

        protected PlatformInputPowerSourceEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public ushort InputPower
        {
            get { return inputPower; }
            set { inputPower = value; }
        }

        public byte BatteryQtyMax
        {
            get { return batteryQtyMax; }
            set { batteryQtyMax = value; }
        }

        public ushort InputPowerBattery
        {
            get { return inputPowerBattery; }
            set { inputPowerBattery = value; }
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
            // Major versions other than 1 are rejected before any read.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // Swapping the byte read with a 16-bit read would misalign the field that follows.
                this.inputPower = reader.ReadUInt16();
                this.batteryQtyMax = reader.ReadByte();
                this.inputPowerBattery = reader.ReadUInt16();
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
            // Uses UpgradeVersion; under 1.0 nothing is written.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // Same order and widths as the read: 16-bit, byte, 16-bit.
                writer.WriteUInt16(this.inputPower);
                writer.WriteByte(this.batteryQtyMax);
                writer.WriteUInt16(this.inputPowerBattery);

            }
        }

        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Section ID 12368 at version 1.0, so new headers get major 1 and minor 0.
            /// </summary>
            public Factory() : base(PlatformInputPowerSourceEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new PlatformInputPowerSourceEepromSection(headerEepromSection);
            }

        }


    }
}
