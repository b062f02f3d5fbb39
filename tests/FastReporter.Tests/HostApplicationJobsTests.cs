using System.Collections.Generic;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010's host jobs that run without a window: the duplicates tool's search.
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
    }
}
