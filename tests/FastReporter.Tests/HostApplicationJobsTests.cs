using System.Collections.Generic;
using System.ComponentModel;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010's host jobs that run without a window: the duplicates tool's search, the JSON export's dialog filter and the
    /// find and replace form's layout.
    /// </summary>
    public class HostApplicationJobsTests
    {
        // Measurements with the same identifiers are duplicates; one with other identifiers is not.
        [Fact]
        public void MeasurementsWithTheSameIdentifiersAreDuplicates()
        {
            IMeasurement Measurement(string identifiers)
            {
                var ids = new FieldCollection { new Field(MeasurementField.Identifiers, (object)identifiers) };
                var measurement = new Mock<IMeasurement>();
                measurement.Setup(m => m.MeasurementWindowInfo).Returns(new MeasurementWindowInfo(null, null, null, null, new FieldCollection(), null, null, ids));
                return measurement.Object;
            }

            var first = Measurement("Cable 1 / Fiber 7");
            var second = Measurement("Cable 1 / Fiber 7");
            var other = Measurement("Cable 1 / Fiber 8");

            var duplicates = new DuplicatedMeasurementsFinder().SearchDuplicatedMeasurements(new List<IMeasurement> { first, other, second });

            Assert.Equal(new[] { first, second }, duplicates);
        }

        // Export to JSON hands this filter to its save dialog, which throws on anything but "description|pattern" pairs.
        [Fact]
        public void JsonExportFilterIsADescriptionAndAPattern()
        {
            var parts = Ralsanex.FastReporter.HostApplication.Properties.Resources.JsonFilter.Split('|');

            Assert.Equal(new[] { "JSON files (*.json)", "*.json" }, parts);
        }

        // The find and replace form takes every position from its resources: without them all fields sit at 0,0.
        [Fact]
        public void FindAndReplaceFieldsAndButtonsHaveTheirOwnPlaces()
        {
            var resources = new ComponentResourceManager(typeof(InformationFinderForm));
            var names = new[] { "cmbBoxFindIn", "txtBoxFindWhat", "txtBoxReplaceWith", "btnFindNext", "btnFindAll", "btnReplace", "btnReplaceAll", "btnClose" };

            var places = new HashSet<object>();
            foreach (var name in names) Assert.True(places.Add(resources.GetObject(name + ".Location")), name);
            Assert.DoesNotContain(null, places);
        }
    }
}
