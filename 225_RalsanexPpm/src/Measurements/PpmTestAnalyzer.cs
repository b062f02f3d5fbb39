/*
 * Turns one device measurement into an overall test verdict plus a result for each configured
 * layer, checking each layer's downstream channel and, when upstream is enabled, its upstream
 * channel against the configured thresholds. The public Analyze makes a private instance for each
 * call; that instance checks the measurement against its test config and keeps it in a field.
 * Layer results are built first. Layer active flags are then set from upstream activity, and only
 * after that is the overall verdict taken from the active layers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Opm.Measurements;
using Ralsanex.Common.Enums;

namespace Ralsanex.Ppm.Measurements
{
    internal class PpmTestAnalyzer : TestAnalyzer, IPpmTestAnalyzer
    {
        /// <summary>
        /// Set only by the private constructor; an instance made with the public constructor has it
        /// null and serves only to call Analyze.
        /// </summary>
        private readonly PpmDeviceMeasurement _deviceMeasurement;

        public PpmTestAnalyzer()
        {
        }

        /// <summary>
        /// Rejects an Undefined measurement type or upstream status, and any value that differs
        /// from the config's; a config value of Undefined accepts any defined value.
        /// </summary>
        private PpmTestAnalyzer(PpmDeviceMeasurement deviceMeasurement)
        {
            if (deviceMeasurement.MeasurementType == MeasurementType.Undefined)
                throw new ArgumentException("The value cannot be unspecified.",
                    $"{nameof(deviceMeasurement)}.{nameof(deviceMeasurement.MeasurementType)}");

            if (deviceMeasurement.TestConfig.MeasurementType != MeasurementType.Undefined &&
                deviceMeasurement.MeasurementType != deviceMeasurement.TestConfig.MeasurementType)
                throw new ArgumentException("The value must be compatible with the test configuration.",
                    $"{nameof(deviceMeasurement)}.{nameof(deviceMeasurement.MeasurementType)}");

            if (deviceMeasurement.UpstreamStatus == UpstreamStatus.Undefined)
                throw new ArgumentException("The value cannot be unspecified.",
                    $"{nameof(deviceMeasurement)}.{nameof(deviceMeasurement.UpstreamStatus)}");

            if (deviceMeasurement.TestConfig.UpstreamStatus != UpstreamStatus.Undefined &&
                deviceMeasurement.UpstreamStatus != deviceMeasurement.TestConfig.UpstreamStatus)
                throw new ArgumentException("The value must be compatible with the test configuration.",
                    $"{nameof(deviceMeasurement)}.{nameof(deviceMeasurement.UpstreamStatus)}");

            _deviceMeasurement = deviceMeasurement;
        }

        /// <summary>
        /// A fresh analyzer is made on each call, so no state carries over between measurements.
        /// </summary>
        public PpmTestResult Analyze(PpmDeviceMeasurement deviceMeasurement) =>
            new PpmTestAnalyzer(deviceMeasurement).Analyze();

        private PpmTestResult Analyze()
        {
            var layerResults = GetLayerResults();
            // Must run before GetVerdict, because the verdict skips inactive layers and this step
            // can overwrite upstream verdicts.
            DetectPon(layerResults);
            return new PpmTestResult(GetVerdict(layerResults), layerResults);
        }

        private Collection<LayerResult> GetLayerResults()
        {
            var layerResults = new Collection<LayerResult>();
            // Yields one result per configured layer, in config order; a config with no layers
            // gives an empty collection.
            foreach (var layerConfig in _deviceMeasurement.TestConfig.Layers)
            {
                var layerResult = GetLayerResult(_deviceMeasurement.PowerPonMeasurement,
                    _deviceMeasurement.ReferencePonMeasurement, layerConfig);
                layerResults.Add(layerResult);
            }

            return layerResults;
        }

        private LayerResult GetLayerResult(PonMeasurement? powerPonMeasurement, PonMeasurement? referencePonMeasurement,
            LayerConfigDataModel layerConfig)
        {
            string name = layerConfig.Standard.GetDescription();

            var downstreamChannelResult = GetChannelResult(powerPonMeasurement,
                referencePonMeasurement, layerConfig, Direction.Down, Signal.Cw);

            // The upstream channel is looked up with no reference measurement, so its reference
            // value ends up NaN.
            var upstreamChannelResult = _deviceMeasurement.UpstreamStatus == UpstreamStatus.Enabled
                ? GetChannelResult(powerPonMeasurement, (PonMeasurement?) null, layerConfig,
                    Direction.Up, _deviceMeasurement.UpstreamSignal)
                : null;

            return new LayerResult
                {
                    Name = name,
                    DownstreamChannelResult = downstreamChannelResult,
                    UpstreamChannelResult = upstreamChannelResult
                };
        }

        private IChannelResult? GetChannelResult(PonMeasurement? powerPonMeasurement,
            PonMeasurement? referencePonMeasurement, LayerConfigDataModel layerConfig, Direction direction, Signal signal)
        {
            // With no thresholds for this direction the channel gets no result, as for upstream
            // under any non-Power measurement type.
            var channelConfig = GetChannelConfig(layerConfig, direction);
            if (channelConfig == null)
                return null;

            // Takes the first channel that matches the direction and signal and has a reading at
            // the configured wavelength; if there is none, or no power measurement, the channel
            // gets no result.
            var powerChannelMeasurement = powerPonMeasurement?.ChannelMeasurements.FirstOrDefault(x =>
                x.Direction == direction && x.Signal == signal &&
                x.WavelengthMeasurements.Any(y => y.Wavelength == channelConfig.Wavelength));
            if (powerChannelMeasurement == null)
                return null;

            // The reference channel is optional; if it is missing, the result is built with no
            // reference reading.
            var referenceChannelMeasurement = referencePonMeasurement?.ChannelMeasurements.FirstOrDefault(x =>
                x.Direction == direction && x.Signal == signal &&
                x.WavelengthMeasurements.Any(y => y.Wavelength == channelConfig.Wavelength));

            return GetChannelResult(powerChannelMeasurement, referenceChannelMeasurement, channelConfig);
        }

        private PpmThresholdsDataModel? GetChannelConfig(LayerConfigDataModel layerConfig, Direction direction)
        {
            switch (_deviceMeasurement.MeasurementType)
            {
                case MeasurementType.Power:
                    return direction == Direction.Down
                        ? layerConfig.DownstreamPowerThresholds
                        : layerConfig.UpstreamPowerThresholds;
                default:
                {
                    // Every type other than Power reads only the downstream loss thresholds, so
                    // those results never carry an upstream channel.
                    return direction != Direction.Down ? null : layerConfig.DownstreamLossThresholds;
                }
            }
        }

        private IChannelResult GetChannelResult(ChannelMeasurement powerChannelMeasurement,
            ChannelMeasurement? referenceChannelMeasurement, PpmThresholdsDataModel channelConfig)
        {
            // First cannot fail here, because the channel was selected for having a reading at
            // this wavelength.
            var powerWavelengthMeasurement = powerChannelMeasurement.WavelengthMeasurements
                .First(x => x.Wavelength == channelConfig.Wavelength);
            var referenceWavelengthMeasurement = referenceChannelMeasurement?.WavelengthMeasurements
                .FirstOrDefault(x => x.Wavelength == channelConfig.Wavelength);

            var direction = powerChannelMeasurement.Direction;
            var signal = powerChannelMeasurement.Signal;
            bool isActive = powerChannelMeasurement.IsActive;
            int wavelength = powerWavelengthMeasurement.Wavelength;
            var validity = powerWavelengthMeasurement.Validity;
            double absoluteValue = powerWavelengthMeasurement.Value;
            // With no reference reading, the reference is treated as Valid with a NaN value.
            var referenceValidity = referenceWavelengthMeasurement?.Validity ?? Validity.Valid;
            double referenceValue = referenceWavelengthMeasurement?.Value ?? double.NaN;
            // A NaN threshold means no limit on that side and is passed on as null.
            double? minimum = !double.IsNaN(channelConfig.Minimum) ? channelConfig.Minimum : default(double?);
            double? maximum = !double.IsNaN(channelConfig.Maximum) ? channelConfig.Maximum : default(double?);
            var verdict = GetVerdict(_deviceMeasurement.MeasurementType, validity, absoluteValue, referenceValidity,
                referenceValue, minimum, maximum);

            return ChannelResult.From(wavelength, absoluteValue, validity, referenceValue,
                referenceValidity, minimum, maximum, default, direction, signal, isActive, verdict, false,
                _deviceMeasurement.MeasurementType);
        }

        private static void DetectPon(Collection<LayerResult> layerResults)
        {
            // If any upstream channel is active, layers whose upstream is inactive are marked
            // inactive; otherwise every layer stays active. Example: layer A has an active
            // upstream and layer B an inactive one, so B becomes inactive and is left out of the
            // verdict.
            if (layerResults.Any(x => x.UpstreamChannelResult != null && x.UpstreamChannelResult.IsActive))
                SetLayerResultIsActives(layerResults);
            else
                SetLayerResultIsActivesToTrue(layerResults);
        }

        private static void SetLayerResultIsActives(Collection<LayerResult> layerResults)
        {
            foreach (var layerResult in layerResults)
            {
                // A layer with no upstream result counts as active.
                layerResult.IsActive = layerResult.UpstreamChannelResult == null ||
                                       layerResult.UpstreamChannelResult.IsActive;
                // An inactive upstream channel is set to Pass so that it does not report a failure
                // of its own.
                if (layerResult.UpstreamChannelResult != null && !layerResult.UpstreamChannelResult.IsActive)
                    layerResult.UpstreamChannelResult.Verdict = Verdict.Pass;
            }
        }

        private static void SetLayerResultIsActivesToTrue(Collection<LayerResult> layerResults)
        {
            foreach (var layerResult in layerResults)
            {
                layerResult.IsActive = true;
            }
        }

        /// <summary>
        /// Fail outranks everything; otherwise Pass unless some verdict is Unknown. Example: [Pass,
        /// Unknown] gives Unknown and [Pass, Fail, Unknown] gives Fail. With no verdicts collected,
        /// because all layers are inactive or have no channel results, the result is Pass.
        /// </summary>
        private static Verdict GetVerdict(Collection<LayerResult> layerResults)
        {
            var verdicts = new Collection<Verdict>();
            foreach (var layerResult in layerResults)
            {
                if (!layerResult.IsActive)
                    continue;

                if (layerResult.DownstreamChannelResult != null)
                    verdicts.Add(layerResult.DownstreamChannelResult.Verdict);

                if (layerResult.UpstreamChannelResult != null)
                    verdicts.Add(layerResult.UpstreamChannelResult.Verdict);
            }
            
            if (verdicts.Any(x => x == Verdict.Fail))
                return Verdict.Fail;
            
            if (!verdicts.Any(x => x == Verdict.Unknown))
                return Verdict.Pass;
            
            return Verdict.Unknown;
        }
    }
}
