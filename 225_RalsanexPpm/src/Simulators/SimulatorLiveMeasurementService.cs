/*
 * Simulates a live-measurement service for a simulated device. Init registers four
 * characteristics: Live Data, Measurement Type, Upstream Status and VFL Status. OnLiveMeasurement
 * is the routine handed to Live Data, and it loops until cancelled. On each pass it takes over
 * measurement type and upstream status from the current test configuration and builds a device
 * measurement from a fixed seven-channel template passed through CopyAndRandomize(-3.0, 3.0). It
 * then analyzes that measurement, serializes the result into the Live Data value and sleeps 333
 * ms. Public static fields mirror the latest state, and IsPausedStopwatch freezes the randomized
 * values while it runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Simulators;
using Ralsanex.Ppm.LiveMeasurements;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.TestConfigurations;


namespace Ralsanex.Ppm.Simulators
{
    /// <summary>
    /// Its characteristics are read and written through the inherited _chars list, so the private
    /// status properties only work once Init has added them.
    /// </summary>
    internal class SimulatorLiveMeasurementService : SimulatorService
    {
        /// <summary>
        /// Template for every randomized power measurement; after the static constructor fills it,
        /// it is only passed to CopyAndRandomize.
        /// </summary>
        private static PonMeasurement _ponMeasurement = null;
        /// <summary>
        /// These public static fields are shared by every instance and are overwritten from the
        /// characteristics or the test configuration on each loop pass.
        /// </summary>
        public static bool LiveMeasurementHasStoredMeasurement = false;
        public static string LiveMeasurementName = string.Empty;
        /// <summary>
        /// While this stopwatch runs, the loop keeps the previous name, stored-measurement flag and
        /// PowerPonMeasurement instead of refreshing them, and the serialized live measurement
        /// reports IsPaused as true.
        /// </summary>
        public static Stopwatch IsPausedStopwatch = new Stopwatch();
        public static VflStatus VflStatus = VflStatus.Disabled;
        public static MeasurementType MeasurementType = MeasurementType.Power;
        public static UpstreamStatus UpstreamStatus = UpstreamStatus.Enabled;
        /// <summary>
        /// Seeded in the static constructor, so readers have a value before the loop's first pass.
        /// </summary>
        public static PonMeasurement PowerPonMeasurement = null;
        
        private readonly IPpmTestAnalyzer _testAnalyzer;
        private readonly IPpmBinarySerializer _serializer;


        public override Guid Id => PpmGattServices.PPM_LIVE_MEASUREMENT_SERVICE;

        public override string Name => "Live Measurement Service";

        /// <summary>
        /// Reads the first byte of the VFL Status characteristic and writes a one-byte array back.
        /// First throws if Init has not yet added the characteristic, and an empty value would fail
        /// at index 0.
        /// </summary>
        private VflStatus _vflStatus
        {
            get => (VflStatus)_chars.First(x => x.Id == PpmGattCharacteristics.VFL_STATUS).Value[0];
            set => _chars.First(x => x.Id == PpmGattCharacteristics.VFL_STATUS).Value = new[] { (byte)value };
        }

        /// <summary>
        /// Same one-byte pattern as _vflStatus, applied to the Measurement Type characteristic.
        /// </summary>
        private MeasurementType _measurementType
        {
            get => (MeasurementType)_chars.First(x => x.Id == PpmGattCharacteristics.MEASUREMENT_TYPE).Value[0];
            set => _chars.First(x => x.Id == PpmGattCharacteristics.MEASUREMENT_TYPE).Value = new[] { (byte)value };
        }

        /// <summary>
        /// Same one-byte pattern, applied to the Upstream Status characteristic.
        /// </summary>
        private UpstreamStatus _upstreamStatus
        {
            get => (UpstreamStatus)_chars.First(x => x.Id == PpmGattCharacteristics.UPSTREAM_STATUS).Value[0];
            set => _chars.First(x => x.Id == PpmGattCharacteristics.UPSTREAM_STATUS).Value = new[] { (byte)value };
        }

        /// <summary>
        /// Builds seven channels with indices 0 to 6: four Up channels followed by three Out
        /// channels, each holding one to three wavelength readings with their own validity.
        /// </summary>
        static SimulatorLiveMeasurementService()
        {
            _ponMeasurement = new PonMeasurement
            {
                SchemaVersion = 0,
                ChannelMeasurements = new System.Collections.ObjectModel.Collection<ChannelMeasurement>
                {
                    new ChannelMeasurement
                    {
                        Index = 0, // Uni 1
                        Direction = Direction.Up,
                        Signal = Signal.Cw,
                        IsActive = true,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1270, Validity = Validity.Valid, Value = 0.0 },
                            new WavelengthMeasurement { Wavelength = 1534, Validity = Validity.Valid, Value = 0.0 },
                            new WavelengthMeasurement { Wavelength = 1610, Validity = Validity.Valid, Value = 0.0 },
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 1, // Uni 2
                        Direction = Direction.Up,
                        Signal = Signal.Burst,
                        IsActive = false,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1270, Validity = Validity.Underrange, Value = -96.99 },
                            new WavelengthMeasurement { Wavelength = 1534, Validity = Validity.Underrange, Value = -96.99 },
                            new WavelengthMeasurement { Wavelength = 1610, Validity = Validity.Underrange, Value = -96.99 },
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 2, // Uni 3
                        Direction = Direction.Up,
                        Signal = Signal.Cw,
                        IsActive = false,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1310, Validity = Validity.Underrange, Value = -96.99 },
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 3, // Uni 4
                        Direction = Direction.Up,
                        Signal = Signal.Burst,
                        IsActive = true,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1310, Validity = Validity.Valid, Value = -16.0 },
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 4, // Bi 1
                        Direction = Direction.Out,
                        Signal = Signal.Cw,
                        IsActive = true,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1578, Validity = Validity.Overrange, Value = 96.99 },
                            new WavelengthMeasurement { Wavelength = 1600, Validity = Validity.Underrange, Value = -96.99 }
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 5, // Bi 2
                        Direction = Direction.Out,
                        Signal = Signal.Cw,
                        IsActive = true,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1550, Validity = Validity.Valid, Value = 20.0 },
                        },
                    },
                    new ChannelMeasurement
                    {
                        Index = 6, // Bi 3
                        Direction = Direction.Out,
                        Signal = Signal.Cw,
                        IsActive = true,
                        WavelengthMeasurements = new System.Collections.ObjectModel.Collection<WavelengthMeasurement>
                        {
                            new WavelengthMeasurement { Wavelength = 1490, Validity = Validity.Valid, Value = -1.5 },
                        },
                    },
                }
            };
            // Produces the first randomized snapshot from the template, using the same range as
            // the loop.
            PowerPonMeasurement = _ponMeasurement.CopyAndRandomize(-3.0, 3.0);
        }

        /// <summary>
        /// Keeps the analyzer and serializer for the loop; the analyzer is later handed to the
        /// static CreateLiveMeasurement.
        /// </summary>
        public SimulatorLiveMeasurementService(SimulatorDevice sim, IPpmTestAnalyzer testAnalyzer,
            IPpmBinarySerializer serializer) : base(sim)
        {
            _testAnalyzer = testAnalyzer;
            _serializer = serializer;
        }

        /// <summary>
        /// Each characteristic except Live Data is seeded with exactly one byte, which the private
        /// enum accessors require. Live Data starts null and gets its value only from
        /// OnLiveMeasurement.
        /// </summary>
        override protected void Init()
        {
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.LIVE_DATA, "UUID5", "Live Data",
                (byte[])null, false, false, true, this, null, null, OnLiveMeasurement));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.MEASUREMENT_TYPE, "UUID6",
                "Measurement Type", new byte[] { (byte)MeasurementType.Power }, true,
                true, false, this, null, null, null));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.UPSTREAM_STATUS, "UUID7",
                "Upstream Status", new byte[] { 1 }, true,
                true, false, this, null, null, null));
            _chars.Add(new SimulatorCharacteristic(PpmGattCharacteristics.VFL_STATUS, "UUID8", "VFL Status",
                new byte[1] { (byte)VflStatus.Disabled }, true, true, false, this, null, null, null));
        }

        /// <summary>
        /// Each pass rebuilds and republishes the complete live measurement, so the characteristic
        /// value is replaced roughly every 333 ms plus the time the work takes.
        /// </summary>
        private void OnLiveMeasurement(CancellationToken cancelToken, SimulatorCharacteristic chr)
        {
            while (!cancelToken.IsCancellationRequested)
            {
                // Read again on every pass, so a changed test configuration takes effect at the
                // next iteration.
                var desiredMeasurementConfig = SimulatorTestConfigService.CurrentTestConfig;
                // Undefined in the test configuration means "leave as is", so only a concrete value
                // overwrites the characteristic; otherwise a value written by a client over
                // Bluetooth is kept.
                if (desiredMeasurementConfig.MeasurementType != MeasurementType.Undefined &&
                    _measurementType != desiredMeasurementConfig.MeasurementType)
                {
                    // Writing through the property replaces the characteristic's byte, so the
                    // configured value also overrides anything a client wrote earlier.
                    _measurementType = desiredMeasurementConfig.MeasurementType;
                }
                if (desiredMeasurementConfig.UpstreamStatus != UpstreamStatus.Undefined &&
                    _upstreamStatus != desiredMeasurementConfig.UpstreamStatus)
                {
                    _upstreamStatus = desiredMeasurementConfig.UpstreamStatus;
                }
                // The characteristic bytes, possibly just changed above or written by a client,
                // are copied to the shared static fields.
                MeasurementType = _measurementType;
                UpstreamStatus = _upstreamStatus;
                VflStatus = _vflStatus;
                // Example: after 1.6 s of pause, Reset stops the stopwatch and zeroes it, so
                // IsRunning is false and the refresh block below runs in this same pass.
                if (IsPausedStopwatch.Elapsed > TimeSpan.FromSeconds(1.5))
                {
                    // Resume once the pause has lasted long enough
                    IsPausedStopwatch.Reset();
                }
                if (!IsPausedStopwatch.IsRunning)
                {
                    // True when MeasurementsCount exceeds OldMeasurementsCount; for example, 3
                    // stored against 2 old gives true.
                    LiveMeasurementHasStoredMeasurement = SimulatorMeasurementService.OldMeasurementsCount < SimulatorMeasurementService.MeasurementsCount;
                    // The zero-based index is shown one-based and padded to five digits; index 4
                    // gives "Auto-PPM00005", and larger numbers are not truncated.
                    LiveMeasurementName = $"Auto-PPM{SimulatorMeasurementService.CurrentMeasurementIndex + 1:D5}";
                    PowerPonMeasurement = _ponMeasurement.CopyAndRandomize(-3.0, 3.0);
                }
                // Copies are handed over so the analysis never holds the shared
                // PowerPonMeasurement or the reference itself. If no reference exists, the
                // null-conditional leaves ReferencePonMeasurement null.
                var ponMeasurement = new PpmDeviceMeasurement
                {
                    TestConfig = SimulatorTestConfigService.CurrentTestConfig,
                    MeasurementType = MeasurementType,
                    UpstreamStatus = UpstreamStatus,
                    UpstreamSignal = SimulatorSettingsService.ModuleSettings.UpstreamSignalIsCw ? Signal.Cw : Signal.Burst,
                    ReferencePonMeasurement = SimulatorMeasurementService.Reference?.ReferencePonMeasurement.Copy(),
                    PowerPonMeasurement = PowerPonMeasurement.Copy(),
                };
                // The analyzer's verdict and layer results become the TestResult; the fields set
                // below describe this pass's state.
                var liveMeasurement = CreateLiveMeasurement(ponMeasurement, _testAnalyzer);
                liveMeasurement.Name = LiveMeasurementName;
                liveMeasurement.JobId = Ralsanex.Opm.Jobs.Job.LocalJobId;
                // No test point is tied to a simulated live measurement, so an empty Guid is sent.
                liveMeasurement.TestPointId = Guid.Empty;
                liveMeasurement.TestConfigId = SimulatorTestConfigService.CurrentTestConfig.Id;
                // Evaluated after the possible reset above, so a pause that just expired is
                // reported as not paused.
                liveMeasurement.IsPaused = IsPausedStopwatch.IsRunning;
                liveMeasurement.HasStoredMeasurement = LiveMeasurementHasStoredMeasurement;
                liveMeasurement.VflStatus = VflStatus;
                liveMeasurement.MeasurementType = MeasurementType;
                liveMeasurement.UpstreamStatus = UpstreamStatus;
                // The serialized bytes become the new Live Data value; ToArray returns only the
                // written bytes, not the stream's whole buffer.
                using (var stream = new MemoryStream())
                {
                    _serializer.Serialize(liveMeasurement, (byte)0, stream);
                    chr.Value = stream.ToArray();
                }

                // The sleep does not watch the token, so cancellation is noticed only at the next
                // loop check, up to 333 ms later.
                Thread.Sleep(333); // Measurement time
            }
        }

        /// <summary>
        /// Always returns exactly three layer results. Missing ones are filled with unnamed
        /// inactive layers, and any beyond the third are dropped. Example: one analyzed layer gives
        /// [layer 0, empty, empty], while five layers keep only the first three.
        /// </summary>
        public static PpmLiveMeasurement CreateLiveMeasurement(PpmDeviceMeasurement deviceMeasurement, IPpmTestAnalyzer testAnalyzer)
        {
            var result = testAnalyzer.Analyze(deviceMeasurement);
            var layerResults = new System.Collections.ObjectModel.Collection<LayerResult>();
            for (int i = 0; i < 3; i++)
            {
                if (i < result.LayerResults.Count)
                {
                    layerResults.Add(result.LayerResults[i]);
                }
                else
                {
                    layerResults.Add(new LayerResult
                    {
                        Name = string.Empty,
                        IsActive = false
                    });
                }
            }
            return new PpmLiveMeasurement
            {
                TestResult = new PpmTestResult(result.Verdict, layerResults),
            };
        }
    }
}
