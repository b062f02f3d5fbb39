/*
 * Holds an EEPROM section describing a battery pack in twelve fields. First come chemistry code
 * and cell count as single bytes, then six unsigned 16-bit voltage, capacity and current figures,
 * then four signed bytes of temperature limits. The read and write methods walk the same fields in
 * the same order, and that order is the whole stream layout, since nothing marks where one field
 * ends. A private nested factory, stored in a static field and returned by GetFactory, binds the
 * type to section ID 12373 at version 1.0. Reading requires a major version of 1 in the header's
 * current version; writing checks the header's upgrade version instead.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    class BatteryEepromSection : BaseEepromSection
	{

        public const int DefaultSectionId = 12373;

        /// <summary>
        /// One factory instance serves every caller; it is created when the type is first
        /// initialized.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        private byte batteryChemistry;

        private byte numberOfCellPacked;

        private ushort voltageNominalPerCell;

        private ushort capacityNominalPerCell;

        private ushort voltageNominalTotal;

        private ushort capacityNominalTotal;

        private ushort chargingCurrentMax;

        private ushort dischargingCurrentMax;

        /// <summary>
        /// Temperature limits are sbyte, so they span -128 to 127 and can hold values below zero,
        /// unlike the other fields.
        /// </summary>
        private sbyte chargeTemperatureMinimum;

        private sbyte chargeTemperatureMaximum;

        private sbyte operatingTemperatureMinimum;

        private sbyte operatingTemperatureMaximum;


		protected BatteryEepromSection(EepromSectionHeader headerEepromSection) : base(headerEepromSection)
		{
			SupportedVersions = new Version[]{ new Version(1, 0) }; 
		}

        public byte BatteryChemistry
        {
            get { return batteryChemistry; }
            set { batteryChemistry = value; }
        }

        public byte NumberOfCellPacked
        {
            get { return numberOfCellPacked; }
            set { numberOfCellPacked = value; }
        }

        public ushort VoltageNominalPerCell
        {
            get { return voltageNominalPerCell; }
            set { voltageNominalPerCell = value; }
        }

        public ushort CapacityNominalPerCell
        {
            get { return capacityNominalPerCell; }
            set { capacityNominalPerCell = value; }
        }

        public ushort VoltageNominalTotal
        {
            get { return voltageNominalTotal; }
            set { voltageNominalTotal = value; }
        }

        public ushort CapacityNominalTotal
        {
            get { return capacityNominalTotal; }
            set { capacityNominalTotal = value; }
        }

        public ushort ChargingCurrentMax
        {
            get { return chargingCurrentMax; }
            set { chargingCurrentMax = value; }
        }

        public ushort DischargingCurrentMax
        {
            get { return dischargingCurrentMax; }
            set { dischargingCurrentMax = value; }
        }

        public sbyte ChargeTemperatureMinimum
        {
            get { return chargeTemperatureMinimum; }
            set { chargeTemperatureMinimum = value; }
        }

        public sbyte ChargeTemperatureMaximum
        {
            get { return chargeTemperatureMaximum; }
            set { chargeTemperatureMaximum = value; }
        }

        public sbyte OperatingTemperatureMinimum
        {
            get { return operatingTemperatureMinimum; }
            set { operatingTemperatureMinimum = value; }
        }

        public sbyte OperatingTemperatureMaximum
        {
            get { return operatingTemperatureMaximum; }
            set { operatingTemperatureMaximum = value; }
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
            // Any header whose major version is not 1 is rejected before the reader is created, so
            // nothing is read from the stream.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            // With the major version already fixed at 1, every minor version passes this test, and
            // all twelve fields are read in one pass.
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // Two single bytes come first, then the six 16-bit values, then the four signed
                // temperature bytes. Changing this sequence without changing the writer breaks
                // round trips.
                this.batteryChemistry = reader.ReadByte();
                this.numberOfCellPacked = reader.ReadByte();
                this.voltageNominalPerCell = reader.ReadUInt16();
                this.capacityNominalPerCell = reader.ReadUInt16();
                this.voltageNominalTotal = reader.ReadUInt16();
                this.capacityNominalTotal = reader.ReadUInt16();
                this.chargingCurrentMax = reader.ReadUInt16();
                this.dischargingCurrentMax = reader.ReadUInt16();
                this.chargeTemperatureMinimum = reader.ReadSByte();
                this.chargeTemperatureMaximum = reader.ReadSByte();
                this.operatingTemperatureMinimum = reader.ReadSByte();
                this.operatingTemperatureMaximum = reader.ReadSByte();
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
			// The gate is UpgradeVersion rather than the CurrentVersion used when reading; below
			// 1.0 the method writes no bytes.
			if(HeaderSection.UpgradeVersion >= new Version(1, 0))
			{
                // Mirrors the read order field for field, including the signed writes for the
                // temperatures.
                writer.WriteByte(this.batteryChemistry);
                writer.WriteByte(this.numberOfCellPacked);
                writer.WriteUInt16(this.voltageNominalPerCell);
                writer.WriteUInt16(this.capacityNominalPerCell);
                writer.WriteUInt16(this.voltageNominalTotal);
                writer.WriteUInt16(this.capacityNominalTotal);
                writer.WriteUInt16(this.chargingCurrentMax);
                writer.WriteUInt16(this.dischargingCurrentMax);
                writer.WriteSByte(this.chargeTemperatureMinimum);
                writer.WriteSByte(this.chargeTemperatureMaximum);
                writer.WriteSByte(this.operatingTemperatureMinimum);
                writer.WriteSByte(this.operatingTemperatureMaximum);

			}
        }


        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Section ID 12373 with default version 1.0, which gives the base a supported major of
            /// 1 and a maximum minor of 0.
            /// </summary>
            public Factory(): base(BatteryEepromSection.DefaultSectionId, new Version(1,0))
            {                
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new BatteryEepromSection(headerEepromSection);                
            }

        }

        
    }
}
