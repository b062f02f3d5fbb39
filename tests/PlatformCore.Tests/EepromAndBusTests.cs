using System;
using System.IO;
using System.Text;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.IO.RalleLix;
using Xunit;

namespace PlatformCore.Tests
{
    public class EepromSectionTests
    {
        private static EepromSectionCollection CreateSections()
        {
            IdentificationEepromSection identification = (IdentificationEepromSection)IdentificationEepromSection.GetFactory().CreateNewInstance();
            identification.SerialNumber = "AB1234";
            identification.ModelName = "FTB-7400";
            identification.FamilyID = 7400;
            SoftwareOptionEepromSection options = (SoftwareOptionEepromSection)SoftwareOptionEepromSection.GetFactory().CreateNewInstance();
            options.RawOptionBytes = new byte[] { 0x05, 0x80 };

            EepromSectionCollection sections = new EepromSectionCollection(4096);
            sections.AddSection(identification);
            sections.AddSection(options);
            return sections;
        }

        private static byte[] Save(EepromSectionCollection sections)
        {
            MemoryStream stream = new MemoryStream();
            sections.SaveToStream(stream);
            return stream.ToArray();
        }

        [Fact]
        public void SectionsWrittenAndReadBackAreEqual()
        {
            EepromSectionCollection read = EepromSectionCollection.CreateFromStream(new MemoryStream(Save(CreateSections())));

            IdentificationEepromSection identification = (IdentificationEepromSection)read.GetSectionById(IdentificationEepromSection.DefaultSectionId);
            Assert.Equal("AB1234", identification.SerialNumber);
            Assert.Equal("FTB-7400", identification.ModelName);
            Assert.Equal(7400, identification.FamilyID);
            SoftwareOptionEepromSection options = (SoftwareOptionEepromSection)read.GetSectionById(SoftwareOptionEepromSection.DefaultSectionId);
            Assert.Equal(new byte[] { 0x05, 0x80 }, options.RawOptionBytes);
            Assert.True(options[0] && !options[1] && options[2]);
        }

        [Fact]
        public void CorruptedDataOrUnknownMajorVersionIsRefused()
        {
            byte[] image = Save(CreateSections());
            image[image.Length - 1] ^= 0xFF;
            Assert.Throws<ChecksumValidationException>(() => EepromSectionCollection.CreateFromStream(new MemoryStream(image)));

            // An identification section stamped with major version 9, wrapped with a valid checksum.
            MemoryStream section = new MemoryStream();
            IdentificationEepromSection.GetFactory().CreateNewInstance().WriteToStream(section);
            byte[] bytes = section.ToArray();
            bytes[4] = 9;
            bytes[5] = 9;
            Stream wrapped = SizeChecksumEepromSection.Wrap(new MemoryStream(bytes), 4096);
            wrapped.Position = 0;
            Assert.Throws<UnsupportedVersionException>(() => EepromSectionCollection.CreateFromStream(wrapped));
        }
    }

    public class RalleLixTests
    {
        [Fact]
        public void AddressParsesFillingFromTheRightAndRefusesOtherText()
        {
            Address address = Address.Parse("rallelix:2.5");
            Assert.Equal(new Address(0, 0, 2, 5), address);
            Assert.Equal("rallelix:0.0.2.5", address.ToString());
            Assert.Equal(address, Address.Parse(address.ToString()));
            Assert.True(address.IsModule);
            Assert.True(Address.Parse("rallelix:0.0.1.254").IsUnit);

            Assert.Null(Address.Parse(null));
            Assert.Null(Address.Parse("com:2.5"));
            Assert.Null(Address.Parse("rallelix:2.x"));
        }

        [Fact]
        public void CrcCcittOfTheCheckStringIs29B1AndCanBeComputedInParts()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            CrcCcitt crc = new CrcCcitt();
            Assert.Equal(0x29B1, crc.ComputeCrc(data, 0, data.Length));

            ushort remain = crc.ComputeCrc(CrcCcitt.FirstRemain, data, 0, 4);
            remain = crc.ComputeCrc(remain, data, 4, 5);
            Assert.Equal(0x29B1, CrcCcitt.GetFinalCrc(remain));
        }

        [Fact]
        public void IdentificationEepromImageRoundTripsAndShortBufferIsRefused()
        {
            IdentificationEeprom eeprom = new IdentificationEeprom();
            eeprom.Id = 24582;
            eeprom.Version = new Version(2, 1);
            eeprom.SerialNumber = "123456";
            eeprom.AdditionalInformation[27] = 0x03;

            byte[] image = eeprom.GetBytes();
            Assert.Equal(IdentificationEeprom.Size, image.Length);
            IdentificationEeprom read = IdentificationEeprom.FromByteArray(image);
            Assert.Equal(24582, read.Id);
            Assert.Equal(new Version(2, 1), read.Version);
            Assert.Equal("123456", read.SerialNumber);
            Assert.Equal(eeprom.AdditionalInformation, read.AdditionalInformation);

            Assert.Throws<ArgumentException>(() => IdentificationEeprom.FromByteArray(new byte[IdentificationEeprom.Size - 1]));
        }
    }
}
