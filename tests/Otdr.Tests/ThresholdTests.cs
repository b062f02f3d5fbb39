using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using Xunit;

namespace Otdr.Tests
{
    /// <summary>216's pass/fail checks of events and power meter readings, and test cord limits read from saved data.</summary>
    public class ThresholdTests
    {
        [Fact]
        public void AReflectanceUnderItsLimitPassesWhenTheEventLossIsUnderestimated()
        {
            BasicThreshold threshold = new BasicThreshold { Wavelength = 1550e-9, Reflectance = new ThresholdValue { Fail = -40, Applicable = true } };
            ThresholdsValidator validator = new ThresholdsValidator(new BasicThresholdCollection { threshold }, null, 1550e-9);

            PhysicalEvent connector = new PhysicalEvent { Reflectance = -50, Status = EventStatus.UnderEstimatedLoss };

            Assert.Equal(MeasureState.Good, validator.ValidateReflectance(connector));
        }

        [Fact]
        public void ALossJustUnderItsMinimumFailsWithAWarning()
        {
            BasicPMThreshold threshold = new BasicPMThreshold { Wavelength = 1310e-9, MinimumLoss = new ThresholdValue { Fail = 1, Applicable = true } };
            PowerMeterThresholdsValidator validator = new PowerMeterThresholdsValidator(new BasicPMThresholdCollection { threshold });

            Assert.Equal(MeasureState.Fail | MeasureState.Warning, validator.ValidateLoss("0.8", 0.5, (Wavelength)1310e-9));
        }

        [Fact]
        public void TestCordLimitsSavedBeforeTheLaunchAndReceiveMinimumKeepTheOtherLimits()
        {
            SerializationInfo saved = new SerializationInfo(typeof(TestCordLengthLimits), new FormatterConverter());
            foreach (string name in new[] { "loss", "minimumLaunch", "maximumLaunch", "minimumReceive", "maximumReceive", "minimumLoop", "maximumLoop" })
                saved.AddValue(name, 100.0);

            Assert.Equal(100, new SavedLimits(new SerializationInfoWrapper(saved)).MaximumLoop);
        }

        private class SavedLimits : TestCordLengthLimits
        {
            public SavedLimits(ISerializationInfo info) : base(info, new StreamingContext()) { }
        }
    }
}
