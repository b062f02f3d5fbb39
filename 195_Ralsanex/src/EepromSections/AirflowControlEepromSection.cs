/*
 * Models one EEPROM section: a 16-bit total fan power figure, then a list of per-fan records of
 * three 16-bit values each, moved to and from a stream in that fixed order. A private nested
 * factory ties the type to section ID 12292 at version 1.0 and creates instances from a header.
 * That factory is built once into a static field and handed out by GetFactory. Reading is gated on
 * the header's current version and rejects any major version other than 1. Writing is gated on the
 * header's upgrade version. The two record delegates must stay in step so that written bytes read
 * back into the same fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.EepromSections
{
    class AirflowControlEepromSection : BaseEepromSection
	{

        public const int DefaultSectionId = 12292;

        private static EepromSectionFactory factory = new Factory();

        private ushort fanPowerUsageTotal;

        /// <summary>
        /// Starts empty, so a freshly created section writes an empty list. A read replaces this
        /// list object rather than adding to it, so references taken earlier from FanPowerUsageList
        /// still point at the old list.
        /// </summary>
        private List<AirflowControlEepromSection.FanPowerUsage> fanPowerUsageList = new List<AirflowControlEepromSection.FanPowerUsage>();


		protected AirflowControlEepromSection(EepromSectionHeader headerEepromSection) : base(headerEepromSection)
		{
			SupportedVersions = new Version[]{ new Version(1, 0) }; 
		}

        public ushort FanPowerUsageTotal
        {
            get { return fanPowerUsageTotal; }
            set { fanPowerUsageTotal = value; }
        }

        public List<AirflowControlEepromSection.FanPowerUsage> FanPowerUsageList
        {
            get { return fanPowerUsageList; }
        }
        #region Factory

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory().")]
        public static EepromSectionFactory getFactory()
		{
			return factory;
		}
		#endregion

		protected override void InternalReadCoreSectionFromStream(Stream inputStream)
		{
            // A header at 2.0 or 0.9 fails here before any byte is consumed from the stream.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The total is read before the list, matching the write order.
                this.fanPowerUsageTotal = reader.ReadUInt16();
                this.fanPowerUsageList = reader.ReadObjectList<AirflowControlEepromSection.FanPowerUsage>(new EepromDataReader.ReadObjectDelegate<AirflowControlEepromSection.FanPowerUsage>(ReadFanPowerUsageObject));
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
			// Keyed on UpgradeVersion, not the CurrentVersion used when reading; below 1.0 nothing
			// is written at all.
			if(HeaderSection.UpgradeVersion >= new Version(1, 0))
			{
                writer.WriteUInt16(this.fanPowerUsageTotal);
                writer.WriteObjectList<AirflowControlEepromSection.FanPowerUsage>(this.fanPowerUsageList, new EepromDataWriter.WriteObjectDelegate<AirflowControlEepromSection.FanPowerUsage>(WriteFanPowerUsageObject));

			}
        }

        /// <summary>
        /// Object initializer members are assigned left to right, so the three values are taken
        /// from the stream in the order FanPower, FanVoltageMax, FanVelocityMax.
        /// </summary>
        private AirflowControlEepromSection.FanPowerUsage ReadFanPowerUsageObject(EepromDataReader reader)
        {
            return new AirflowControlEepromSection.FanPowerUsage
            {

                FanPower = reader.ReadUInt16(),
                FanVoltageMax = reader.ReadUInt16(),
                FanVelocityMax = reader.ReadUInt16()
            };
        }

        /// <summary>
        /// Must emit the values in exactly the order ReadFanPowerUsageObject consumes them.
        /// </summary>
        private void WriteFanPowerUsageObject(AirflowControlEepromSection.FanPowerUsage obj, EepromDataWriter writer)
        {
            writer.WriteUInt16(obj.FanPower);
            writer.WriteUInt16(obj.FanVoltageMax);
            writer.WriteUInt16(obj.FanVelocityMax);
        }


        public class FanPowerUsage
        {
            private ushort fanPower;
            private ushort fanVoltageMax;
            private ushort fanVelocityMax;

            public ushort FanPower
            {
                get { return fanPower; }
                set { fanPower = value; }
            }

            public ushort FanVoltageMax
            {
                get { return fanVoltageMax; }
                set { fanVoltageMax = value; }
            }

            public ushort FanVelocityMax
            {
                get { return fanVelocityMax; }
                set { fanVelocityMax = value; }
            }

        }


        private class Factory : EepromSectionFactory
        {
            public Factory(): base(AirflowControlEepromSection.DefaultSectionId, new Version(1,0))
            {                
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new AirflowControlEepromSection(headerEepromSection);                
            }

        }

        
    }
}
