/*
 * Holds an EEPROM section describing a processor: a model name string, then three unsigned 16-bit
 * values for speed grade, RAM size and flash size. Reading and writing walk these four fields in
 * the same order. Reads are gated on the header's current version being major 1, writes on the
 * header's upgrade version being at least 1.0. A private nested factory in a static field,
 * returned by GetFactory, binds the type to section ID 12372 at version 1.0.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    class CpuEepromSection : BaseEepromSection
    {

        public const int DefaultSectionId = 12372;

        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// Null in a new instance until assigned. It is the only variable-length field here, so its
        /// encoding decides where the numeric fields start.
        /// </summary>
        private string cpuModelName;

        private UInt16 cpuGradeSpeed;

        private UInt16 ramMemorySize;

        private UInt16 flashMemorySize;

        protected CpuEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public String CpuModelName
        {
            get { return cpuModelName; }
            set { cpuModelName = value; }
        }

        public UInt16 CpuGradeSpeed
        {
            get { return cpuGradeSpeed; }
            set { cpuGradeSpeed = value; }
        }

        public UInt16 RamMemorySize
        {
            get { return ramMemorySize; }
            set { ramMemorySize = value; }
        }

        public UInt16 FlashMemorySize
        {
            get { return flashMemorySize; }
            set { flashMemorySize = value; }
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
            // Rejects any major version other than 1 before anything is read.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The string comes first, so the three 16-bit values that follow are positioned by
                // however many bytes ReadString consumes.
                this.cpuModelName = reader.ReadString();
                this.cpuGradeSpeed = reader.ReadUInt16();
                this.ramMemorySize = reader.ReadUInt16();
                this.flashMemorySize = reader.ReadUInt16();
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
            // Below an upgrade version of 1.0 no bytes are written.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteString(this.cpuModelName);
                writer.WriteUInt16(this.cpuGradeSpeed);
                writer.WriteUInt16(this.ramMemorySize);
                writer.WriteUInt16(this.flashMemorySize);

            }
        }

        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Version 1.0 here becomes the major and maximum minor stamped on headers made by
            /// CreateNewInstance.
            /// </summary>
            public Factory() : base(CpuEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new CpuEepromSection(headerEepromSection);
            }

        }


    }
}
