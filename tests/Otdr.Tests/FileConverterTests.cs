using System;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Xunit;

namespace Otdr.Tests
{
    /// <summary>
    /// Jobs of 217's FileConverter: an OTDR trace saved and loaded back in the native, Bellcore
    /// (SOR) and XML formats, a measurement converted to CIDM, a file of an unknown format refused;
    /// and the rules those rest on.
    /// </summary>
    public class FileConverterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "otdr-tests-" + Guid.NewGuid().ToString("N"));

        public FileConverterTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private string PathOf(string name)
        {
            return Path.Combine(this.folder, name);
        }

        private static SinglePulseTrace OnlyTrace(OtdrData otdrData)
        {
            Assert.Single(otdrData.SinglePulseTraces);
            return otdrData.SinglePulseTraces[0];
        }

        /// <summary>The loaded trace has the saved one's settings, samples, identification and events.</summary>
        private static void AssertSameTrace(SinglePulseTrace saved, SinglePulseTrace loaded)
        {
            Assert.Equal(saved.Wavelength, loaded.Wavelength, 12);
            Assert.Equal(saved.Pulse, loaded.Pulse, 12);
            Assert.Equal(saved.SamplingPeriod, loaded.SamplingPeriod, 15);
            Assert.Equal(saved.RawSamples, loaded.RawSamples);
            Assert.Equal("generated", loaded.Comment);
            Assert.Equal("F012", loaded.FiberInformation.Id);
            Assert.Equal("Central office", loaded.FiberInformation.LocationA);
            Assert.Equal(saved.Permissions, loaded.Permissions);
            Assert.Equal(saved.EventTable.Count, loaded.EventTable.Count);
            for (int i = 0; i < saved.EventTable.Count; i++)
            {
                Assert.IsType(saved.EventTable[i].GetType(), loaded.EventTable[i]);
                Assert.Equal(saved.EventTable[i].Position, loaded.EventTable[i].Position, 6);
                Assert.Equal(saved.EventTable[i].Status, loaded.EventTable[i].Status);
            }
            Assert.Equal(saved.PhysicalEvents[1].Loss, loaded.PhysicalEvents[1].Loss, 6);
            Assert.Equal(saved.EventTable.SpanEndEvent.Reflectance, loaded.EventTable.SpanEndEvent.Reflectance, 6);
        }

        [Fact]
        public void NativeFileRoundTrip()
        {
            OtdrData measurement = TraceFactory.Measurement();
            // The fiber end the user picked holds the top bit of the int the file stores; it reads back with none of the bits above.
            OnlyTrace(measurement).EventTable.SpanEndEvent.Status |= EventStatus.LossThreshold;
            FileConverter converter = new FileConverter();
            string path = this.PathOf("link.trc");

            converter.Save(measurement, path);
            FileFormat format;
            OtdrData loaded = converter.Load(path, out format);

            Assert.Equal(FileFormat.Dorlerex, format);
            AssertSameTrace(OnlyTrace(measurement), OnlyTrace(loaded));
        }

        [Fact]
        public void BellcoreFileRoundTrip()
        {
            OtdrData measurement = TraceFactory.Measurement();
            FileConverter converter = new FileConverter();
            string path = this.PathOf("link.sor");

            converter.Save(measurement, path, FileFormat.DorlerexBellcore200);
            FileFormat format;
            OtdrData loaded = converter.Load(path, out format);

            Assert.Equal(FileFormat.DorlerexBellcore200, format);
            AssertSameTrace(OnlyTrace(measurement), OnlyTrace(loaded));
        }

        [Fact]
        public void BellcoreFileReadAsPlainBellcoreRebuildsEventsFromItsKeyEvents()
        {
            OtdrData measurement = TraceFactory.Measurement();
            FileConverter converter = new FileConverter();
            string path = this.PathOf("link.sor");
            converter.Save(measurement, path, FileFormat.DorlerexBellcore200);

            converter.ForgetProprietaryBlockInBellcore = true;
            FileFormat format;
            SinglePulseTrace loaded = OnlyTrace(converter.Load(path, out format));

            // Read as any vendor's SOR: the standard blocks only, loss to 0.001 dB, positions from
            // the key events' times.
            Assert.Equal(FileFormat.Bellcore200, format);
            Assert.Equal(25000, loaded.NumberOfSamples);
            Assert.Equal("F012", loaded.FiberInformation.Id);
            Assert.Equal(3, loaded.PhysicalEvents.Count);
            Assert.InRange(loaded.PhysicalEvents[1].Position, TraceFactory.SpliceAt - 15, TraceFactory.SpliceAt + 15);
            Assert.Equal(Math.Round(OnlyTrace(measurement).PhysicalEvents[1].Loss, 3), loaded.PhysicalEvents[1].Loss, 6);
            Assert.InRange(loaded.EventTable.SpanEndEvent.Position, TraceFactory.FiberEnd - 15, TraceFactory.FiberEnd + 15);
        }

        [Fact]
        public void SmallerBellcoreFileLeavesTheSamplesOutOfTheProprietaryBlock()
        {
            OtdrData measurement = TraceFactory.Measurement();
            FileConverter converter = new FileConverter();
            converter.Save(measurement, this.PathOf("full.sor"), FileFormat.DorlerexBellcore200);
            converter.ReduceBellcoreSize = true;
            converter.Save(measurement, this.PathOf("reduced.sor"), FileFormat.DorlerexBellcore200);

            Assert.True(new FileInfo(this.PathOf("reduced.sor")).Length < new FileInfo(this.PathOf("full.sor")).Length);
            Assert.Equal(25000, OnlyTrace(converter.Load(this.PathOf("reduced.sor"))).NumberOfSamples);
        }

        [Fact]
        public void EachBellcoreFileOfATwoWavelengthSaveKeepsThePowerReadingOnce()
        {
            OtdrData measurement = TraceFactory.Measurement();
            SinglePulseTrace second = (SinglePulseTrace)OnlyTrace(measurement).Clone();
            second.Wavelength = 1310e-9;
            measurement.Measures.Add(second);
            PMMeasure reading = new PMMeasure { DetectorType = DetectorType.InGaAs };
            reading.Measures.Add(new PMMeasureData { Wavelength = 1550e-9, Power = new PMMeasureValue { Value = 1e-4 } });
            measurement.PMMeasures.Add(reading);

            new FileConverter().Save(measurement, this.PathOf("link.sor"), FileFormat.DorlerexBellcore200);

            Assert.Single(new FileConverter().Load(this.PathOf("link_1550.sor")).PMMeasures);
            Assert.Single(new FileConverter().Load(this.PathOf("link_1310.sor")).PMMeasures);
        }

        [Fact]
        public void XmlFileRoundTrip()
        {
            OtdrData measurement = TraceFactory.Measurement();
            string path = this.PathOf("link.xml");

            FileConverter.XmlSave(measurement, path, false);
            FileFormat format;
            OtdrData loaded = new FileConverter().Load(path, out format);

            Assert.Equal(FileFormat.Dorlerex, format);
            AssertSameTrace(OnlyTrace(measurement), OnlyTrace(loaded));
            Assert.Equal(OnlyTrace(measurement).AcquisitionDatas[0].SummedSamples, OnlyTrace(FileConverter.XmlLoad(path)).AcquisitionDatas[0].SummedSamples);
        }

        [Fact]
        public void MeasurementFileIsConvertedToCidm()
        {
            FileConverter converter = new FileConverter();
            string path = this.PathOf("link.trc");
            converter.Save(TraceFactory.Measurement(), path);
            string json = this.PathOf("link.json");

            converter.ConvertMeasurementFileToCidm(path, json, false);

            string text = File.ReadAllText(json);
            Assert.StartsWith("{", text);
            Assert.Contains("\"OtdrMeasurements\"", text);
            Assert.Contains("\"Comment\":\"generated\"", text);
            Assert.Contains("\"NumberOfPoints\":\"25000\"", text);
            Assert.Contains("\"Wavelength\":\"1550\"", text);
        }

        [Fact]
        public void EveryPowerMeterReadingOfOneMeasureIsConvertedToCidm()
        {
            OtdrData measurement = TraceFactory.Measurement();
            var meter = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            foreach (double wavelength in new[] { 1550e-9, 1310e-9 })
                meter.Measures.Add(new Ralsanex.Otdr.PowerValue.PmMeasureData { Wavelength = wavelength, MeasurementUnit = Unit.dBm, Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-4, CorrectedValue = 1e-4 } });
            measurement.PMMeasures.Add(meter);

            var cidm = new Ralsanex.Otdr.Cidm.Converter().ToOpticalMeasurement(measurement, null, null, null, false);

            var results = ((Ralsanex.Otdr.Cidm.OtdrMeasurements)cidm.Measurement).Measurements[0].OpmResults.Results;
            Assert.Equal(new[] { "1310", "1550" }, System.Linq.Enumerable.Select(results, r => r.Wavelength));
        }

        [Fact]
        public void CidmConversionRefusesToOverwriteUnlessAsked()
        {
            FileConverter converter = new FileConverter();
            string path = this.PathOf("link.trc");
            converter.Save(TraceFactory.Measurement(), path);
            string json = this.PathOf("link.json");
            File.WriteAllText(json, "kept");

            Assert.Throws<IOException>(() => converter.ConvertMeasurementFileToCidm(path, json, false));
            Assert.Equal("kept", File.ReadAllText(json));

            converter.ConvertMeasurementFileToCidm(path, json, true);
            Assert.Contains("\"OtdrMeasurements\"", File.ReadAllText(json));
        }

        [Fact]
        public void CidmConversionOfAStreamReadsItsFormat()
        {
            FileConverter converter = new FileConverter();
            using (MemoryStream sor = new MemoryStream())
            using (MemoryStream json = new MemoryStream())
            {
                converter.Save(TraceFactory.Measurement(), sor, FileFormat.DorlerexBellcore200);
                sor.Position = 0;
                converter.ConvertMeasurementStreamToCidm(sor, json);
                Assert.Contains("\"OtdrMeasurements\"", System.Text.Encoding.UTF8.GetString(json.ToArray()));
            }
        }

        [Fact]
        public void FileOfAnUnknownFormatIsRefusedWithItsName()
        {
            string path = this.PathOf("notes.txt");
            File.WriteAllText(path, "not a trace");

            // Native, Bellcore, the legacy COM converter (a stand-in with none installed) and XML
            // all fail to read it.
            UnknownFileTypeException error = Assert.Throws<UnknownFileTypeException>(() => new FileConverter().Load(path));
            Assert.Contains("notes.txt", error.Message);
            Assert.DoesNotContain(this.folder, error.Message);
        }

        [Fact]
        public void CidmConversionOfAnUnknownFileLeavesNoOutput()
        {
            string path = this.PathOf("notes.txt");
            File.WriteAllText(path, "not a trace");
            string json = this.PathOf("notes.json");

            Assert.Throws<UnknownFileTypeException>(() => new FileConverter().ConvertMeasurementFileToCidm(path, json, true));
            Assert.False(File.Exists(json));
        }

        [Fact]
        public void StreamOfAnUnknownFormatIsInvalidData()
        {
            using (MemoryStream stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes("not a trace")))
            {
                Exception error = Assert.ThrowsAny<InvalidDataFormatException>(() => new FileConverter().Load(stream));
                Assert.IsNotType<UnknownFileTypeException>(error);
            }
        }

        [Fact]
        public void OnlyDorlerexFormatsAreWritten()
        {
            FileConverter converter = new FileConverter();
            OtdrData measurement = TraceFactory.Measurement();

            Assert.Throws<NotImplementedException>(() => converter.Save(measurement, this.PathOf("other.sor"), FileFormat.Bellcore200));
            Assert.False(File.Exists(this.PathOf("other.sor")));
            using (MemoryStream stream = new MemoryStream())
            {
                Assert.Throws<NotImplementedException>(() => converter.Save(measurement, stream, FileFormat.DorlerexBellcore100));
            }
        }

        [Fact]
        public void SavingOverAnExistingFileNeedsOverwrite()
        {
            FileConverter converter = new FileConverter();
            OtdrData measurement = TraceFactory.Measurement();
            string path = this.PathOf("link.trc");
            converter.Save(measurement, path);

            Assert.Throws<IOException>(() => converter.Save(measurement, path));
            converter.Save(measurement, path, FileFormat.Dorlerex, true);
            Assert.Single(converter.Load(path).SinglePulseTraces);
        }

        [Fact]
        public void TraceOfNoModuleWithTooFewEventsLosesItsPermissionsOnLoad()
        {
            FileConverter converter = new FileConverter();
            OtdrData measurement = TraceFactory.Measurement();
            SinglePulseTrace trace = OnlyTrace(measurement);
            PhysicalEvent spanEnd = trace.EventTable.SpanEndEvent;
            trace.EventTable.Clear();
            trace.EventTable.Add(spanEnd);
            string path = this.PathOf("short.trc");
            converter.Save(measurement, path);

            Assert.Equal(TracePermission.None, OnlyTrace(converter.Load(path)).Permissions);
            // Read from a stream, permissions stay as saved.
            using (FileStream stream = File.OpenRead(path))
            {
                Assert.Equal(trace.Permissions, OnlyTrace(converter.Load(stream)).Permissions);
            }
        }

        [Fact]
        public void TraceOfANamedModuleKeepsItsPermissionsOnLoad()
        {
            FileConverter converter = new FileConverter();
            OtdrData measurement = TraceFactory.Measurement();
            SinglePulseTrace trace = OnlyTrace(measurement);
            trace.Permissions = TracePermission.DisplayMeasurementData;
            ModuleInformation module = new ModuleInformation();
            module.ModelName = "FTB-7400E";
            trace.UnitA = module;
            string path = this.PathOf("module.trc");
            converter.Save(measurement, path);

            SinglePulseTrace loaded = OnlyTrace(converter.Load(path));
            Assert.Equal(TracePermission.DisplayMeasurementData, loaded.Permissions);
            Assert.Equal("FTB-7400E", loaded.UnitA.ModelName);
        }
    }
}
