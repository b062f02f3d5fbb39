using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Ralsanex.Common.ByteUtil;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Opm.Measurements;
using Layer = Ralsanex.Ppm.Data.Layer;
using TestConfig = Ralsanex.Ppm.Data.TestConfig;
using Ralsanex.Ppm.Standards;
using Xunit;

namespace OpmMobile.Tests
{
    public class OpmLibrariesTests
    {
        [Fact]
        public void MpcTestConfigFileRoundTripsAndRejectsATamperedSignature()
        {
            var converter = new MpcTestConfigConverter();
            var config = new MpcTestConfigDataModel { Name = "Setup", IsDuplex = true };

            var bytes = converter.ConvertToByteArray(new[] { config });
            var read = converter.ConvertToMpcTestConfigs(bytes).Single();
            Assert.Equal("Setup", read.Name);
            Assert.True(read.IsDuplex);

            var jws = Encoding.UTF8.GetString(bytes);
            var tampered = jws.Substring(0, jws.Length - 2) + (jws.EndsWith("AA") ? "BB" : "AA");
            Assert.ThrowsAny<Exception>(() => converter.ConvertToMpcTestConfigs(Encoding.UTF8.GetBytes(tampered)).ToList());
        }

        [Fact]
        public void TheMetersClockReadsBackALeapYearsFebruaryAndMarchDates()
        {
            var rtc = typeof(MpcTestConfigConverter).Assembly.GetType("Ralsanex.Mpc.Instruments.Rtc");
            foreach (var date in new[] { new DateTime(2024, 2, 29, 14, 5, 0), new DateTime(2024, 3, 31, 9, 0, 0) })
            {
                var ticks = rtc.GetMethod("DateTimeToTicks").Invoke(null, new object[] { date });
                Assert.Equal(date, rtc.GetMethod("TicksToUtcDateTime").Invoke(null, new[] { ticks }));
            }
        }

        [Fact]
        public void LossIsReferenceMinusPowerOnlyWhenBothAreValid()
        {
            IChannelResult Loss(Validity reference) => ChannelResult.From(1310, -12.5, Validity.Valid, -2.0, reference,
                null, null, null, Direction.Down, Signal.Cw, true, Verdict.Pass, false, MeasurementType.Loss);

            Assert.Equal(10.5, Loss(Validity.Valid).Value, 6);
            Assert.Equal(Validity.Valid, Loss(Validity.Valid).Validity);
            Assert.True(double.IsNaN(Loss(Validity.Invalid).Value));
            Assert.Equal(Validity.Invalid, Loss(Validity.Invalid).Validity);
        }

        [Fact]
        public void PpmTestConfigWithoutLayersIsIncomplete()
        {
            var valid = TestConfigValidator.Validate(new TestConfig { Layers = new Collection<Layer>() }, out var errors);

            Assert.False(valid);
            Assert.IsType<IncompleteTestConfigException>(Assert.Single(errors.InnerExceptions));
            Assert.False(TestConfigValidator.Validate(null, out errors));
            Assert.IsType<NullTestConfigException>(Assert.Single(errors.InnerExceptions));
        }

        [Fact]
        public void BitFieldsAreReadAndWrittenAtTheirIndex()
        {
            byte flags = 0;
            flags = flags.AddBool(3, true).AddBits(5, 0b10);

            Assert.True(flags.GetBool(3));
            Assert.False(flags.GetBool(4));
            Assert.Equal(0b10, flags.GetBits(5, 2));
        }
    }
}
