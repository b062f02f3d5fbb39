/*
 * Stores a list of voltage and current pairs for a module, section id 12544, and serializes it as
 * an object list. Reading checks the major version and then lets EepromDataReader.ReadObjectList
 * call ReadPowerConsumptionObject for each entry. Writing hands the list to
 * EepromDataWriter.WriteObjectList, which calls WritePowerConsumptionObject for each item. The
 * list is created empty and is replaced on every read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class ModulePowerConsumptionEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12544; // 0x3100;
        
        /// <summary>
        /// Starts empty rather than null, so a fresh section has a list that callers can add to.
        /// </summary>
        private List<PowerConsumption> powerConsumptionList = new List<PowerConsumption>();

        /// <summary>
        /// One entry: MilliVolt is signed 16-bit (-32768 to 32767) and MilliAmp is unsigned 16-bit
        /// (0 to 65535).
        /// </summary>
        public class PowerConsumption
        {
            private Int16 milliVoltValue;
            private UInt16 milliAmpValue;

            public Int16 MilliVolt
            {
                get { return milliVoltValue; }
                set { this.milliVoltValue = value; }
            }
            /// <summary>
            /// Lower-case alias that reads and writes the same field as MilliVolt.
            /// </summary>
            [Obsolete("Incompatible StyleCop, use MilliVolt.")]
            public Int16 milliVolt
            {
                get { return MilliVolt; }
                set { MilliVolt = value; }
            }
            public UInt16 MilliAmp
            {
                get { return milliAmpValue; }
                set { this.milliAmpValue = value; }
            }
            [Obsolete("Incompatible StyleCop, use MilliAmp.")]
            public UInt16 milliAmp
            {
                get { return MilliAmp; }
                set { MilliAmp = value; }
            }


        }

        /// <summary>
        /// The property is read-only, but it returns the live list, so callers add or remove
        /// entries directly. A read from a stream swaps in a new list, and earlier references keep
        /// pointing at the old one.
        /// </summary>
        public List<PowerConsumption> PowerConsumptionList
        {
            get { return powerConsumptionList; }
        }

        protected ModulePowerConsumptionEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Initialize supported specifications
            this.SupportedVersions = new Version[] { new Version(1,0) };
        }

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        private static EepromSectionFactory factory = new Factory();
        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1,0))
            {
            }

            protected override BaseEepromSection  InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new ModulePowerConsumptionEepromSection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool dataRead = false;

            if (HeaderSection.CurrentVersion >= new Version(1,0))
            {
                // The delegate is bound to this instance, and the list returned by the reader
                // replaces the current one outright.
                this.powerConsumptionList = reader.ReadObjectList<PowerConsumption>(new EepromDataReader.ReadObjectDelegate<PowerConsumption>(this.ReadPowerConsumptionObject));

                dataRead = true;
            }

            if (!dataRead)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteObjectList(this.powerConsumptionList, new EepromDataWriter.WriteObjectDelegate<PowerConsumption>(this.WritePowerConsumptionObject));
            }
        }

        /// <summary>
        /// Reads a signed 16-bit millivolt value and then an unsigned 16-bit milliamp value;
        /// WritePowerConsumptionObject must keep the same order.
        /// </summary>
        private PowerConsumption ReadPowerConsumptionObject(EepromDataReader reader)
        {
            PowerConsumption powerConsumption = new PowerConsumption();

            powerConsumption.MilliVolt = reader.ReadInt16();
            powerConsumption.MilliAmp = reader.ReadUInt16();

            return powerConsumption;
        }

        private void WritePowerConsumptionObject(object obj, EepromDataWriter writer)
        {
            // Items arrive typed as object and are cast back to PowerConsumption before their two
            // values are written.
            PowerConsumption powerConsumption = obj as PowerConsumption;

            writer.WriteInt16(powerConsumption.MilliVolt);
            writer.WriteUInt16(powerConsumption.MilliAmp);

        }
    }
}
