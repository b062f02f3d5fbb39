using System;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.Pmd.PmdB;
using Xunit;

// The COM stand-ins reached through Mono's COM interop (ole32 stand-in) are not safe to call from two test classes at once:
// run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpticalFiles.Tests
{
    /// <summary>PMD-B, CD 5800 and native files through 190's FileReadWrite.</summary>
    public class PmdBFileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "opticalfiles-" + Guid.NewGuid().ToString("N"));

        public PmdBFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static PmdB NewPmdB(double pmd, double length, FiberCouplingType coupling, Guid link)
        {
            var pmdB = new PmdB { FiberCouplingType = coupling, Link = link, UseForStatistics = true, LimitMinBand = 1.52e-6, LimitMaxBand = 1.57e-6 };
            pmdB.Pmd.Value = pmd;
            pmdB.FiberLength.Value = length;
            pmdB.CableInformation = new CableInformation { Id = "Cable 7" };
            pmdB.FiberInformation = new FiberInformation { Id = "F" + pmd };
            pmdB.JobInformation = new JobInformation { CustomerName = "ACME" };
            pmdB.UnitA = new UnitInformationPmdB { SerialNumber = "PB-1", Identifier = 3, VersionDsp = new[] { "2.1" }, VersionFpga = new[] { "7" } };
            pmdB.Thresholds = new PmdBThresholds { Pmd = 0.5, PmdEnabled = true, PmdCoefficient = 0.1, PmdCoefficientEnabled = false, Name = "Set A" };
            var graphic = (IPmdGraphic)pmdB;
            graphic.Points = new[] { 1.0, 3.0, 2.0 };
            graphic.StartingPoint = -1e-12;
            graphic.Step = 1e-13;
            return pmdB;
        }

        [Fact]
        public void PmdBFileIsWrittenAndReadBackWithItsCoefficientsAndFiberGroups()
        {
            var data = new OpticalData();
            var fiber = Guid.NewGuid();
            data.Measures.Add(NewPmdB(2.0, 4000, FiberCouplingType.Telecom, fiber));
            data.Measures.Add(NewPmdB(4.0, 4000, FiberCouplingType.Telecom, fiber));
            data.Measures.Add(NewPmdB(1.0, 500, FiberCouplingType.PolarizationMaintaining, Guid.NewGuid()));
            var file = Path.Combine(folder, "cable.pmdB");

            FileReadWrite.Write(file, data, FileType.pmdB);
            var read = FileReadWrite.Read(file);

            Assert.Equal(FileType.pmdB, read.FileType);
            Assert.Single(read.Exception); // the native format, always tried first
            var measures = read.OpticalData.Measures;
            Assert.Equal(3, measures.Count);
            // The writer groups the measures by link, so they come back in the order of their links.
            Func<double, PmdB> byPmd = pmd => (PmdB)System.Linq.Enumerable.Single(System.Linq.Enumerable.Cast<PmdMeasure>(measures), m => m.Pmd.Value == pmd);
            var first = byPmd(2.0);
            var second = byPmd(4.0);
            var alone = byPmd(1.0);
            // A random (fiber to chip) coupling scales with the square root of the length, the other with the length.
            Assert.Equal(2.0 / Math.Sqrt(4000), first.Coefficient.Value, 12);
            Assert.Equal(1.0 / 500, alone.Coefficient.Value, 12);
            Assert.Equal(4000, first.FiberLength.Value, 9);
            // The two acquisitions of one DUT share a link; the single one does not.
            Assert.Equal(first.Link, second.Link);
            Assert.NotEqual(Guid.Empty, first.Link);
            Assert.Equal(Guid.Empty, alone.Link);
            Assert.Equal("Cable 7", first.CableInformation.Id);
            // A DUT holds one fiber identification, that of the last of its measures written.
            Assert.Equal(first.FiberInformation.Id, second.FiberInformation.Id);
            Assert.Equal("F1", alone.FiberInformation.Id);
            Assert.Equal("PB-1", first.UnitA.SerialNumber);
            Assert.Equal(3, ((UnitInformationPmdB)first.UnitA).Identifier);
            // A disabled threshold is stored as -1 and read back disabled at 0.
            Assert.True(first.Thresholds.PmdEnabled);
            Assert.Equal(0.5, first.Thresholds.Pmd);
            Assert.False(first.Thresholds.PmdCoefficientEnabled);
            Assert.Equal(0.0, first.Thresholds.PmdCoefficient);
            Assert.Equal(new[] { 1.0, 3.0, 2.0 }, ((IPmdGraphic)first).Points);
            Assert.Equal(3, first.SampleQuantity);
            // The band limits are kept as wavelengths and as frequencies (the longest wavelength starts).
            Assert.Equal(1.57e-6, first.LimitMaxBand, 15);
            Assert.Equal(299792458 / 1.57e-6 / 1e9, first.FrequencyStart, 3);
        }

        [Fact]
        public void TheAcquisitionsOfOneFiberKeepTheirOrderInAPmdBFile()
        {
            var data = new OpticalData();
            var fiber = Guid.NewGuid();
            for (var pmd = 1; pmd <= 20; pmd++)
                data.Measures.Add(NewPmdB(pmd, 4000, FiberCouplingType.Telecom, fiber));
            var file = Path.Combine(folder, "order.pmdB");

            FileReadWrite.Write(file, data, FileType.pmdB);
            var read = FileReadWrite.Read(file);

            var order = System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<PmdMeasure>(read.OpticalData.Measures), m => (int)m.Pmd.Value);
            Assert.Equal(System.Linq.Enumerable.Range(1, 20), order);
        }

        [Fact]
        public void UnknownCouplingIsWrittenAsFiberToChip()
        {
            var data = new OpticalData();
            data.Measures.Add(NewPmdB(2.0, 1000, FiberCouplingType.Unknown, Guid.Empty));
            var file = Path.Combine(folder, "unknown.pmdB");

            FileReadWrite.Write(file, data, FileType.pmdB);
            var read = FileReadWrite.Read(file, FileType.pmdB);

            Assert.Equal(FiberCouplingType.Telecom, ((PmdB)read.OpticalData.Measures[0]).FiberCouplingType);
        }

        [Fact]
        public void NativeFileKeepsThePmdBMeasure()
        {
            var data = new OpticalData();
            data.Measures.Add(NewPmdB(2.5, 3000, FiberCouplingType.PolarizationMaintaining, Guid.Empty));
            var file = Path.Combine(folder, "cable.cdpmd");

            FileReadWrite.Write(file, data, FileType.native);
            var read = FileReadWrite.Read(file);

            Assert.True(read.Exception.Count == 0, string.Join("\n", read.Exception));
            Assert.Equal(FileType.native, read.FileType);
            var pmdB = Assert.IsType<PmdB>(read.OpticalData.Measures[0]);
            Assert.Equal(2.5, pmdB.Pmd.Value);
            Assert.Equal(new[] { 1.0, 3.0, 2.0 }, ((IPmdGraphic)pmdB).Points);
            Assert.Equal("Set A", pmdB.Thresholds.Name);
        }

        [Fact]
        public void AFileNoFormatReadsIsUnknownWithOneErrorPerAttempt()
        {
            var file = Path.Combine(folder, "notes.exfocd");
            File.WriteAllText(file, "not an optical file");

            var read = FileReadWrite.Read(file);

            Assert.Equal(FileType.unknown, read.FileType);
            Assert.Null(read.OpticalData);
            // native, exfocd (by extension), then the fallbacks exfocd, pmdB and pmd.
            Assert.Equal(5, read.Exception.Count);
            // The CD 5800 instrument and the PMD import/export COM servers are not installed.
            Assert.IsType<COMException>(read.Exception[1]);
            Assert.IsType<InvalidCastException>(read.Exception[4]);
        }

        [Fact]
        public void AMissingFileStopsTheSearch()
        {
            Assert.ThrowsAny<IOException>(() => FileReadWrite.Read(Path.Combine(folder, "missing.pmdB")));
        }

        [Fact]
        public void WritingAnUnknownTypeIsRefused()
        {
            var e = Assert.Throws<ApplicationException>(() => FileReadWrite.Write(Path.Combine(folder, "x"), new OpticalData(), FileType.unknown));
            Assert.Equal("Unsupported file type: unknown", e.Message);
        }
    }
}
