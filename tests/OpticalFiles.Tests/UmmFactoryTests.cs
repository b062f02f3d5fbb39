using System;
using System.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Umm.Factory;
using Ralsanex.Umm.Factory.Loader;
using Xunit;

namespace OpticalFiles.Tests
{
    /// <summary>254's optical file system: the factory for a file, by its extension, else by its content.</summary>
    public class UmmFactoryTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ummfactory-" + Guid.NewGuid().ToString("N"));

        public UmmFactoryTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static OpticalData NewData()
        {
            var pm = new PMMeasure { JobInformation = new JobInformation { CustomerName = "ACME" } };
            pm.Measures.Add(new PMMeasureData { Wavelength = 1550e-9, MeasurementMode = PMMeasurementMode.AbsolutePower, Power = new PMMeasureValue { Value = -12.5 } });
            var data = new OpticalData();
            data.Measures.Add(pm);
            return data;
        }

        [Fact]
        public void OltsxFileIsSavedAndReadBackThroughItsFactory()
        {
            var file = Path.Combine(folder, "link.oltsx");

            Assert.True(OpticalFileSystem.Instance.GetFactory(file).SaveOpticalFile(NewData()));
            var read = (OpticalData)OpticalFileSystem.Instance.GetFactory(file).CreateOpticalFile();

            Assert.Equal(FileFormat.OLTSX, OpticalFileSystem.Instance.GetFileFormat(file));
            var pm = Assert.IsType<PMMeasure>(Assert.Single(read.Measures));
            Assert.Equal("ACME", pm.JobInformation.CustomerName);
            var data = Assert.Single(pm.Measures);
            Assert.Equal(1550e-9, data.Wavelength);
            Assert.Equal(-12.5, data.Power.Value);
        }

        [Fact]
        public void AFileIsRecognizedByItsContentWhenItsExtensionNamesNoFactory()
        {
            var native = Path.Combine(folder, "link.bak");
            OpticalFileSystem.Instance.GetFactory(Path.Combine(folder, "new.oltsx")).SaveOpticalFile(NewData());
            File.Move(Path.Combine(folder, "new.oltsx"), native);
            var other = Path.Combine(folder, "notes.olts");
            File.WriteAllText(other, "Ralsanex.Kernos.Serialization.Serialize but not light");

            Assert.IsType<SerializeLightFactory>(OpticalFileSystem.Instance.GetFactory(native));
            Assert.Equal(FileFormat.OLTSX, OpticalFileSystem.Instance.GetFileFormat(native));
            // Neither the OLTS reader (the results library's COM server, absent) nor the native header takes it.
            Assert.Null(OpticalFileSystem.Instance.GetFactory(other));
            Assert.Equal("Unsupported File Format", Assert.Throws<Exception>(() => OpticalFileSystem.Instance.GetFileFormat(other)).Message);
        }
    }
}
