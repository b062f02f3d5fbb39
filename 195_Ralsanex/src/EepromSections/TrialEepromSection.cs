/*
 * Stores a list of 16-bit trial entries, section id 12294, as a count followed by the entries.
 * Reading checks the major version and then rebuilds the array from the stored count. Writing
 * emits the count and each entry with no version test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class TrialEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12294; // 0x3006;

        /// <summary>
        /// Never null: the constructor sets an empty array and the setter rejects null.
        /// </summary>
        private ushort[] trialEntries;

        public ushort[] TrialEntries
        {
            get { return trialEntries; }
            set 
            {
                if (value != null)
                {
                    // The setter copies the caller's array, so later changes to that array do not
                    // reach the section. The getter, however, returns the internal array itself.
                    this.trialEntries = new ushort[value.Length];
                    value.CopyTo(trialEntries, 0);
                }
                else
                {
                    throw new ArgumentNullException();
                }
            }
        }


        protected TrialEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Initialize supported specifications
            this.SupportedVersions = new Version[] { new Version(1,0) };
            this.trialEntries = new ushort[] { };
        }

        public static EepromSectionFactory GetFactory()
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


            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new TrialEepromSection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            
            // The first UInt16 is the count; for example, a stored count of 3 reads three further
            // UInt16 values.
            this.trialEntries = new ushort[reader.ReadUInt16()];

            for (int i = 0; i < this.trialEntries.Length; i++)
            {
                this.trialEntries[i] = reader.ReadUInt16();
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // The count is cast to UInt16, so it matches the entries written only for up to 65535
            // entries.
            writer.WriteUInt16((UInt16)this.trialEntries.Length);

            for (int i = 0; i < this.trialEntries.Length; i++)
            {
                writer.WriteUInt16(this.trialEntries[i]);
            }
        }
    }
}
