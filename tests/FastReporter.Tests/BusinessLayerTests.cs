using System.Collections.Generic;
using System.Linq;
using FastReporter.BL.Classes;
using FastReporter.BL.MeasurementMatching;
using FastReporter.BL.Repository;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 011: which identifiers of a measurement file matching compares.
    /// </summary>
    public class BusinessLayerTests
    {
        // Opening a file: the repository gives each of its measurements a row of the measurement window's table that
        // carries the measurement (the window and the project read it back from there), and closing takes it out.
        [Fact]
        public void AnOpenedFileGivesTheMeasurementWindowARowCarryingEachMeasurement()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-pool-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var written = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-7", Length = 1234.5, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } };
            written.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = 0.42 });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(written);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                ITestFile file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);

                DataPool.AddFileToRepository(file.FileName, file);
                var rows = DataPool.MeasurementDataTable.Rows.Cast<System.Data.DataRow>().Where(row => row["MeasurementColumn"] is IMeasurement measurement && measurement.TestFile == file).ToList();
                var carried = rows.Select(row => (IMeasurement)row["MeasurementColumn"]).ToList();
                DataPool.DeleteFileFromRepository(file);

                Assert.Equal(file.Measurements, carried);
                Assert.All(rows, row => Assert.Equal(System.Data.DataRowState.Detached, row.RowState));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        // A value the plug-in grades for the measurement window (an OLTS manual A-B loss of 2.40 dB past its 1.5 dB maximum) gives the
        // window's table the verdict its "<name>_Verdict" column paints the value by, under a caption no filter of the window shows.
        [Fact]
        public void AWindowValueCarriesItsVerdictInAColumnTheWindowPaintsItByAndKeepsOutOfSight()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-pool-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 1.5));
            var written = new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config, DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            written.Measures = new Ralsanex.Kernos.Optical.PMMeasureDataCollection
            {
                new Ralsanex.Kernos.Optical.PMMeasureData
                {
                    Wavelength = 1310e-9, MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.AbsolutePower, MeasurementUnit = Ralsanex.Kernos.Unit.dB, MeasureState = Ralsanex.Kernos.MeasureState.Fail,
                    Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 * System.Math.Pow(10, -0.24) }, ReferencePower = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 },
                },
            };
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(written);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                ITestFile file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);
                var measurement = file.Measurements.Single();

                DataPool.AddFileToRepository(file.FileName, file);
                var row = DataPool.MeasurementDataTable.Rows.Cast<System.Data.DataRow>().Single(r => r["MeasurementColumn"] == measurement);
                var verdict = DataPool.MeasurementDataTable.Columns.Contains("1310LossAToB_Verdict") ? row["1310LossAToB_Verdict"].ToString() : null;
                var caption = verdict == null ? null : DataPool.MeasurementDataTable.Columns["1310LossAToB_Verdict"].Caption;
                DataPool.DeleteFileFromRepository(file);

                Assert.Equal("Fail", verdict);
                Assert.DoesNotContain(caption, measurement.FilterInfo.Values.SelectMany(captions => captions));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        // Apply sort in the Files window has the measurements window follow the files in the order the window hands to
        // the repository (its rows after a sort); a file the window does not show yet comes after them.
        [Fact]
        public void FilesComeInTheFilesWindowsOrderThenInTheOrderOpened()
        {
            ITestFile File(string name)
            {
                var file = new Mock<ITestFile>();
                file.Setup(f => f.FileName).Returns(name);
                file.Setup(f => f.Measurements).Returns(new List<IMeasurement>());
                return file.Object;
            }

            var opened = new[] { File("/sort/a.sor"), File("/sort/b.sor"), File("/sort/c.sor") };
            foreach (var file in opened) DataPool.AddFileToRepository(file.FileName, file);
            DataPool.FilesWindowOrder.AddRange(new[] { "/sort/b.sor", "/sort/a.sor" });
            try
            {
                Assert.Equal(new[] { opened[1], opened[0], opened[2] }, DataPool.GetTestFilesByFilesWindowData().Where(opened.Contains));
            }
            finally
            {
                DataPool.FilesWindowOrder.Clear();
                foreach (var file in opened) DataPool.DeleteFileFromRepository(file);
            }
        }

        [Fact]
        public void MatchingKeepsSelectedIdentifiersAndCustomOnesOnlyWhenAsked()
        {
            var service = new MatchingService();
            service.MatchingIdentifiers.Add(new MatchingIdentifier("CableID", "Cable ID", "Cable ID", true, true, false));
            service.MatchingIdentifiers.Add(new MatchingIdentifier("FiberID", "Fiber ID", "Fiber ID", false, true, false));
            var identifiers = new FieldCollection
            {
                new Field("Identifiers0", "Cable ID", "C12"),
                new Field("Identifiers1", "Fiber ID", "F3"),
                new Field("Identifiers2", "None", string.Empty),
                new Field("Identifiers3", "Splice box", "SB7"),
            };

            var compared = service.GetMeasurementMatchingIdentifiers(identifiers, false);
            var comparedWithCustom = service.GetMeasurementMatchingIdentifiers(identifiers, true);

            Assert.Equal(new[] { "Cable ID" }, new[] { compared[0].Caption });
            Assert.Single(compared);
            Assert.Equal(2, comparedWithCustom.Count);
            Assert.Equal("Splice box", comparedWithCustom[1].Caption);
        }

        // A custom identifier that carries the name of the built-in Location A identifier does not decide for a
        // Location field: the built-in one does, as it does for a Location A field.
        [Fact]
        public void ALocationFieldFollowsTheBuiltInLocationIdentifierNotACustomOneNamedAlike()
        {
            var service = new MatchingService();
            service.MatchingIdentifiers.Add(new MatchingIdentifier("Location-LocationA", "Site", "Site", true, true, true));
            service.MatchingIdentifiers.Add(new MatchingIdentifier("Location-LocationA", "Location", "Location", false, false, false));
            var identifiers = new FieldCollection { new Field("Identifiers0", "Location", "Montreal") };

            Assert.Empty(service.GetMeasurementMatchingIdentifiers(identifiers, false));
        }

        // Sorting the measurements on a span column where one has no value yet orders the others by their value.
        [Fact]
        public void SortingOnASpanColumnWithAnEmptyCellOrdersByValue()
        {
            string column = Ralsanex.FastReporter.Common.Properties.Resources.SpanLoss;
            var table = new System.Data.DataTable();
            table.Columns.Add(column);
            table.Rows.Add("1.5 dB");
            table.Rows.Add("");
            table.Rows.Add("0.5 dB");
            var comparer = new Ralsanex.FastReporter.Common.FieldComparer();

            var rows = table.Rows.Cast<System.Data.DataRow>().ToList();
            rows.Sort((first, second) => comparer.CompareColumnData(column, first, second, null));

            Assert.Equal(new[] { "", "0.5 dB", "1.5 dB" }, rows.Select(row => row[column].ToString()));
        }

        // Matching by the information in the file: a measurement whose first identifier has no value still gets its row
        // in the matched files window, its identifiers the values it has.
        [Fact]
        public void AMeasurementWhoseFirstIdentifierHasNoValueStillGetsItsMatchedRow()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-match-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var written = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-8", Length = 1234.5, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } };
            written.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = 0.42 });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(written);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            var table = DataPool.MatchedWindowDataTable;
            try
            {
                ITestFile file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);
                var measurement = file.Measurements.Single();
                measurement.MatchingInfo = new FieldCollection { new Field("Identifiers0", "Cable ID", null), new Field("Identifiers1", "Fiber ID", "F3") };
                DataPool.MatchedWindowDataTable = new System.Data.DataTable();
                MatchingHandlerBl.UpdateMatchTable();

                MatchingHandlerBl.MatchMeasurements(file, new Dictionary<ITestFile, List<IMeasurement>> { { file, file.Measurements } });

                Assert.Equal("F3", DataPool.MatchedWindowDataTable.Rows.Cast<System.Data.DataRow>().Single()[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers]);
            }
            finally
            {
                DataPool.MatchedWindowDataTable = table;
                System.IO.File.Delete(path);
            }
        }
    }
}
