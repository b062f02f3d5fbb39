using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Com.Dorlerex.Models;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Com.Dorlerex.Models.Helpers;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>
    /// The JSON exchange models as the plug-ins read and write them: SerializationHelper's options,
    /// the measurement registry, the converters and the schema validators.
    /// </summary>
    public class ModelJsonTests
    {
        static string JobJson(string testPoints)
        {
            return "{ \"Schema\": \"JOBS-UNIT-1.0\", \"JobId\": \"3f2504e0-4f89-11d3-9a0c-0305e82c3301\", \"Name\": \"Feeder 12\", "
                + "\"Source\": \"TestUnit\", \"TestPointNames\": " + testPoints + " }";
        }

        [Fact]
        public void JobIsReadWrittenBackAndValidated()
        {
            string json = JobJson("[ { \"Name\": \"P1\", \"TestId\": \"t-1\", \"Identifiers\": { \"Cable\": \"C7\" } } ]");
            var options = SerializationHelper.CreateJsonSerializerOptions();

            TestUnitJob job = JsonSerializer.Deserialize<TestUnitJob>(json, options);
            Assert.Equal(JobSource.TestUnit, job.Source);
            Assert.Equal("C7", job.TestPointNames[0].Identifiers["Cable"]);

            string written = JsonSerializer.Serialize(job, options);
            Assert.True(Validator.ValidateJob(written));
            Assert.Equal(written, JsonSerializer.Serialize(JsonSerializer.Deserialize<TestUnitJob>(written, options), options));
        }

        [Fact]
        public void JobValidationReportsWhatIsMissing()
        {
            Assert.False(Validator.ValidateJob(JobJson("[ { \"Name\": \"P1\" } ]"), out ValidatorErrors errors));
            Assert.Contains(errors, e => e.Contains("TestId"));

            Assert.False(Validator.ValidateJob("{ not json", out errors));
            Assert.Equal(new[] { "Not a valid JSON document." }, errors);

            // A version 1.0 job is not a version 2 job.
            Assert.True(Validator.ValidateJob(JobJson("[]"), JobVersion.V1));
            Assert.False(Validator.ValidateJob(JobJson("[]"), JobVersion.V2));
        }

        [Fact]
        public void FipMeasurementTravelsThroughTheRegistry()
        {
            MeasurementRegistry.Register(typeof(FipMeasurementBase), new RegistryEntry { TypeID = FipMeasurementBase.TypeID });
            var options = SerializationHelper.CreateJsonSerializerOptions();
            var measurement = new OpticalMeasurement
            {
                TestDateTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc),
                GlobalVerdict = Verdict.Pass,
                Hardware = new Hardware(),
                Measurement = new FipMeasurement { InspectionVerdict = Verdict.Fail, ProbeFirmwareVersion = "2.1" },
            };

            string json = JsonSerializer.Serialize(measurement, options);
            Assert.Contains("\"__type\": \"FIP\"", json);

            OpticalMeasurement read = JsonSerializer.Deserialize<OpticalMeasurement>(json, options);
            var fip = Assert.IsType<FipMeasurement>(read.Measurement);
            Assert.Equal(Verdict.Fail, fip.InspectionVerdict);
            Assert.Equal("2.1", fip.ProbeFirmwareVersion);
            Assert.Equal(json, JsonSerializer.Serialize(read, options));
        }

        [Fact]
        public void UnknownFipSchemaKeepsOnlyItsTags()
        {
            MeasurementRegistry.Register(typeof(FipMeasurementBase), new RegistryEntry { TypeID = FipMeasurementBase.TypeID });
            var options = SerializationHelper.CreateJsonSerializerOptions();
            string json = "{ \"JsonVersion\": \"1.0\", \"TestDateTime\": \"2024-05-06T07:08:09Z\", \"GlobalVerdict\": \"Pass\", \"Hardware\": {}, "
                + "\"Measurement\": { \"__type\": \"FIP\", \"__subType\": \"MF\", \"Schema\": \"FIP-R-9.0\", \"Fibers\": [] } }";

            OpticalMeasurement read = JsonSerializer.Deserialize<OpticalMeasurement>(json, options);
            Assert.IsNotType<FipMeasurement>(read.Measurement);
            var fip = Assert.IsAssignableFrom<FipMeasurementBase>(read.Measurement);
            Assert.Equal("MF", fip.SubType);
            Assert.Equal("FIP-R-9.0", fip.Schema);
        }

        [Fact]
        public void InfiniteAndMissingValuesAreWrittenAsText()
        {
            var options = SerializationHelper.CreateJsonSerializerOptions();
            string json = JsonSerializer.Serialize(new[] { double.PositiveInfinity, double.NaN, 1.5 }, options);
            Assert.Equal(new[] { "\"Infinity\"", "\"NaN\"", "1.5" }, JsonSerializer.Deserialize<JsonElement[]>(json).Select(e => e.GetRawText()));
            Assert.Equal(new[] { double.PositiveInfinity, double.NaN, 1.5 }, JsonSerializer.Deserialize<double[]>(json, options));
        }

        [Fact]
        public void ConnectorTypeAliasesAreReadAndNamesWritten()
        {
            var options = SerializationHelper.CreateJsonSerializerOptions();
            Func<string, ConnectorType> read = value => JsonSerializer.Deserialize<Connector>("{ \"ConnectorType\": " + value + " }", options).ConnectorType;

            Assert.Equal(ConnectorType.Simplex, read("\"single-fiber\""));
            Assert.Equal(ConnectorType.Duplex, read("\"2\""));
            Assert.Equal(ConnectorType.Multifiber, read("\"MultipleFibers\""));
            Assert.Equal(ConnectorType.Multifiber, read("3"));
            Assert.Equal(ConnectorType.NotDefined, read("\"ribbon\""));
            Assert.Equal(ConnectorType.NotDefined, read("null"));
            Assert.Throws<JsonException>(() => read("true"));

            Assert.Contains("\"ConnectorType\": \"Duplex\"", JsonSerializer.Serialize(new Connector { ConnectorType = ConnectorType.Duplex }, options));
        }
    }
}
