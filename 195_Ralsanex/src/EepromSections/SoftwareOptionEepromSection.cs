/*
 * Stores software options as a bit set in a byte array, section id 12291, and serializes the raw
 * bytes for version 1. Option n lives in byte n / 8 at bit n % 8, counted from the least
 * significant bit. Reading past the end returns false, and setting past the end grows the array.
 * Reading replaces the array with the stored bytes, and writing emits it when the upgrade version
 * is at least 1.0.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class SoftwareOptionEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12291; // 0x3003
        
        /// <summary>
        /// Starts empty, so every option reads as false and OptionCount is 0.
        /// </summary>
        private Byte[] rawOptionBytes = new byte[] { };


        public Byte[] RawOptionBytes
        {
            get { return this.rawOptionBytes; }
            set 
            {
                // Null is rejected so the indexer and OptionCount can use the array without a null
                // test; the array is kept by reference.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.rawOptionBytes = value; 
            }
        }

        public Int32 OptionCount
        {
            // Counts bit positions, not set options: 3 bytes give 24, whatever their values.
            get { return this.RawOptionBytes.Length * 8; }
        }

        public bool this[int index]
        {
            get
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("Index cannot be negative");
                }

                // RawToCountConversion
                int rawPosition = index / 8;

                // If not found, return false
                if (rawPosition >= this.rawOptionBytes.Length)
                {
                    // Indexes beyond the stored bytes read as false rather than throwing.
                    return false;
                }
                
                int bitPosition = index % 8;

                // Calculation of inverted masking
                int invertedMask = 0x01 << bitPosition;

                // Example: index 10 gives byte 1, bit 2 and mask 0x04, so the option is on when
                // byte 1 has that bit set.
                return (this.rawOptionBytes[rawPosition] & invertedMask) != 0;
            }
            set
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("Index cannot be negative");
                }

                // RawToCountConversion
                int rawPosition = index / 8;

                // Check if we need to resize the raw bytes array to fit all options
                if (rawPosition >= this.rawOptionBytes.Length)
                {
                    // Grows the array to exactly rawPosition + 1 bytes, and the new bytes are
                    // zero, so every added option starts off. Setting index 20 on a 1-byte array
                    // yields 3 bytes, and this happens even when the value being set is false.
                    Byte[] newArray = new byte[rawPosition + 1];

                    // Copy old array
                    Array.Copy(this.rawOptionBytes, newArray, this.rawOptionBytes.Length);
                    this.rawOptionBytes = newArray;
                }

                int bitPosition = index % 8;

                // Calculation of inverted masking
                int invertedMask = 0x01 << bitPosition;

                if (value == true)
                {
                    this.rawOptionBytes[rawPosition] = (Byte)(this.rawOptionBytes[rawPosition] | invertedMask);
                }
                else
                {
                    // Clears only the chosen bit; ~mask keeps the other seven bits of the byte.
                    this.rawOptionBytes[rawPosition] = (Byte)(this.rawOptionBytes[rawPosition] & ~invertedMask);
                }
            }
        }

        protected SoftwareOptionEepromSection(EepromSectionHeader headerEepromSection)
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

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new SoftwareOptionEepromSection(headerEepromSection);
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
                // The array from the stream replaces the current one, so options set before the
                // read are lost.
                this.rawOptionBytes = reader.ReadByteArray8();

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

            if (HeaderSection.UpgradeVersion >= new Version(1,0))
            {
                writer.WriteByteArray8(this.rawOptionBytes);
            }
        }
    }
}
