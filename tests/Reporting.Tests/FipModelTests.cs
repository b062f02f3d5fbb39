using System;
using System.Text.Json;
using Com.Dorlerex.Models;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Com.Dorlerex.Models.Fip.Converters;
using Com.Dorlerex.Models.Helpers;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>
    /// FIP standards and threshold sets: written with the zone converters, validated against the
    /// schemas, read back; and the test setups and configuration names the probe plug-in builds.
    /// </summary>
    public class FipModelTests
    {
        static JsonSerializerOptions Options()
        {
            return SerializationHelper.CreateJsonSerializerOptions(new ZoneConverter(), new SizeCriterionConverter());
        }

        static FipStandard Standard()
        {
            var core = new Zone
            {
                Name = ZoneIdentification.A_Core,
                ExternalDiameter = 25,
                InternalDiameter = 0,
                IsDefectsActive = true,
                DefectsCriteria = new[] { new SizeCriterion { Index = 1, MinimumSize = 0, MaximumSize = 3, AllowedCount = 4 } },
                ScratchesCriteria = new SizeCriterion[0],
            };
            var set = new FipThresholdSet { Id = "sm-pc", Name = "SM PC", StandardName = "IEC", ApplicableType = ApplicableType.Sm, Zones = new[] { core } };
            return new FipStandard { Name = "IEC", FipThresholdSets = new[] { set } };
        }

        [Fact]
        public void StandardIsWrittenValidatedAndReadBack()
        {
            string json = JsonSerializer.Serialize(Standard(), Options());
            Assert.Contains("\"FormattedMaxSize\"", json);
            Assert.True(FipValidator.ValidateStandard(json, out ValidatorErrors errors), string.Join("\n", errors));

            FipStandard read = JsonSerializer.Deserialize<FipStandard>(json, Options());
            SizeCriterion criterion = read.FipThresholdSets[0].Zones[0].DefectsCriteria[0];
            Assert.Equal(3, criterion.MaximumSize);
            Assert.Equal(4, criterion.AllowedCount);
            Assert.Equal(ZoneIdentification.A_Core, read.FipThresholdSets[0].Zones[0].Name);
            Assert.Equal(json, JsonSerializer.Serialize(read, Options()));

            string setJson = JsonSerializer.Serialize(read.FipThresholdSets[0], Options());
            Assert.True(FipValidator.ValidateThresholdSet(setJson));
        }

        [Fact]
        public void UnknownNestedValuesInAZoneAreSkippedWhole()
        {
            // The schemas allow further properties; one holding an object must not end the zone or criterion early.
            string json = JsonSerializer.Serialize(Standard().FipThresholdSets[0], Options())
                .Replace("\"ExternalDiameter\"", "\"Note\": { \"Text\": \"x\", \"Tags\": [ 1 ] }, \"ExternalDiameter\"")
                .Replace("\"Index\"", "\"Note\": { \"Text\": \"y\" }, \"Index\"");
            Assert.True(FipValidator.ValidateThresholdSet(json));

            Zone zone = JsonSerializer.Deserialize<FipThresholdSet>(json, Options()).Zones[0];
            Assert.Equal(25, zone.ExternalDiameter);
            Assert.True(zone.IsDefectsActive);
            Assert.Equal(4, zone.DefectsCriteria[0].AllowedCount);
        }

        [Fact]
        public void ThresholdSetWithoutZonesIsRefused()
        {
            FipThresholdSet set = Standard().FipThresholdSets[0];
            set.Zones = null;
            string json = JsonSerializer.Serialize(set, Options());
            Assert.False(FipValidator.ValidateThresholdSet(json, out ValidatorErrors errors));
            Assert.NotEmpty(errors);
            Assert.False(FipValidator.ValidateStandard(json));
        }

        [Fact]
        public void SetupsGetTheirDefaultLayoutOrNeedOne()
        {
            TestSetup single = TestSetupBuilder.BuildSingleFiberSetup(InterfaceType.Connector, FiberType.SM, Polishing.PC);
            Connector connector = single.ExpectedConnector.Connectors[0];
            Assert.Equal(ConnectorType.Simplex, connector.ConnectorType);
            Assert.Equal(new[] { "1" }, connector.RowLayouts);
            Assert.Equal(PolarityType.Unspecified, single.ExpectedConnector.PolarityType);

            Assert.Equal(new[] { "2" }, TestSetupBuilder.BuildSetup(ConnectorType.Duplex, InterfaceType.Connector, FiberType.SM, Polishing.PC).ExpectedConnector.Connectors[0].RowLayouts);
            Assert.Throws<ArgumentNullException>(() => TestSetupBuilder.BuildSetup(ConnectorType.Multifiber, InterfaceType.Connector, FiberType.SM, Polishing.PC));
            Assert.Equal(ConnectorType.Multifiber, TestSetupBuilder.BuildMultiFiberSetup(InterfaceType.Connector, FiberType.SM, Polishing.APC, KeyOrientation.KeyUp, "12").ExpectedConnector.Connectors[0].ConnectorType);
        }

        [Fact]
        public void ConfigurationNamesTellMultiFiberAndFiberStub()
        {
            Assert.Equal("MF Fiber-Stub Grade A (IEC)", TestConfigurationBuilder.GetTestConfigName(ConnectorType.Multifiber, InterfaceType.FiberStubTransceiver, "Grade A", "IEC"));
            Assert.Equal("SF Grade A (IEC)", TestConfigurationBuilder.GetTestConfigName(ConnectorType.Duplex, InterfaceType.Connector, "Grade A", "IEC"));
        }
    }
}
