/*
 * Builds and repairs PowerMeterSetup objects so that each supported wavelength has a power meter
 * threshold. The supported wavelengths default to a static list of eight values stored in meters,
 * and can be replaced per instance with ChangeDefaultWavelenghts, which also drops the cached
 * default setup. Missing wavelengths get a default threshold with fixed loss and power limits set
 * by the static constructor; existing thresholds are matched by wavelength within a tiny tolerance
 * and either kept in place or cloned.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm.Olts;
using Convert = Ralsanex.Kernos.Convert;
using Unit = Ralsanex.Kernos.Unit;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class PowerMeterSetupFactory
    {
        #region Members

        /// <summary>
        /// Built lazily by DefaultPowerMeterSetup and cleared by ChangeDefaultWavelenghts, so the
        /// next read rebuilds it from the current wavelength list.
        /// </summary>
        private PowerMeterSetup _defaultPowerMeterSetup;
        private List<double> _wavelenghts;
        /// <summary>
        /// Set once in the static constructor and shared by all instances; SupportedWavelenghts
        /// hands out this same list object when no custom list is set.
        /// </summary>
        private static readonly List<double> DefaultWavelenghts;
        private static readonly double DefaultMinPower;
        private static readonly double DefaultMaxPower;
        private static readonly double DefaultMaxDbLoss;

        #endregion

        #region Properties

        public PowerMeterSetup DefaultPowerMeterSetup
        {
            get
            {
                if (_defaultPowerMeterSetup == null)
                {
                    _defaultPowerMeterSetup = CreateDefault();
                }
                return _defaultPowerMeterSetup;
            }
        }

        /// <summary>
        /// Falls back to the static defaults whenever _wavelenghts is null, including after
        /// ChangeDefaultWavelenghts(null).
        /// </summary>
        private List<double> SupportedWavelenghts
        {
            get
            {
                if (_wavelenghts == null)
                {
                    _wavelenghts = DefaultWavelenghts;
                }
                return _wavelenghts;
            }
        }

        #endregion

        #region Static constructor

        static PowerMeterSetupFactory()
        {
            // Values are converted from nanometres to meters, so 1310 nm is stored as 1.31e-6.
            DefaultWavelenghts = new List<double>()
            {
                Convert.ToUnit(850, Unit.nm, Unit.m),
                Convert.ToUnit(1300, Unit.nm, Unit.m),
                Convert.ToUnit(1310, Unit.nm, Unit.m),
                Convert.ToUnit(1490, Unit.nm, Unit.m),
                Convert.ToUnit(1550, Unit.nm, Unit.m),
                Convert.ToUnit(1577, Unit.nm, Unit.m),
                Convert.ToUnit(1625, Unit.nm, Unit.m),
                Convert.ToUnit(1650, Unit.nm, Unit.m),
            };
            // 31.623 nW is 10^-4.5 mW, so the minimum power fail limit is about -45 dBm; 10 mW
            // gives a maximum of 10 dBm.
            DefaultMinPower = Convert.ToUnit(31.623, Unit.Nanowatt, Unit.dBm);
            DefaultMaxPower = Convert.ToUnit(10, Unit.mW, Unit.dBm);
            // Used as the Fail value of every default MaximumLoss threshold.
            DefaultMaxDbLoss = 2.0;
        }
        #endregion

        #region Public Methods

        public PowerMeterSetup CreateDefault()
        {
            return CreateDefault(SupportedWavelenghts);
        }

        /// <summary>
        /// Creates one threshold per wavelength, in list order; the second constructor argument is
        /// true here, while CopyWithPlatformWavelenght passes the source's ApplyThresholds in the
        /// same position.
        /// </summary>
        private PowerMeterSetup CreateDefault(List<double> supportedWavelenghts)
        {
            var thresholds = new List<PowerMeterThreshold>();
            foreach (var wavelenght in supportedWavelenghts)
            {
                thresholds.Add(CreateDefaultThreshold(wavelenght));
            }
            return new PowerMeterSetup(thresholds, true);
        }

        private static PowerMeterThreshold CreateDefaultThreshold(double wavelenght)
        {
            // Each call creates new ThresholdValue objects, so default thresholds never share
            // limit instances; Warning is NaN for all three limits.
            var result = new BasicPMThreshold
            {
                Wavelength = wavelenght,
                FiberCode = FiberCode.G652_Fast,
                MaximumLoss = new ThresholdValue
                {
                    Applicable = true,
                    Fail = DefaultMaxDbLoss,
                    ThresholdValueType = OltsValueType.NotSet,
                    Id = "MaximumLoss",
                    Warning = double.NaN
                },
                MinimumPower = new ThresholdValue
                {
                    Applicable = true,
                    Fail = DefaultMinPower,
                    ThresholdValueType = OltsValueType.NotSet,
                    Id = "MinimumPower",
                    Warning = double.NaN
                },
                MaximumPower = new ThresholdValue
                {
                    Applicable = true,
                    Fail = DefaultMaxPower,
                    ThresholdValueType = OltsValueType.NotSet,
                    Id = "MaximumPower",
                    Warning = double.NaN
                },
            };
            return new PowerMeterThreshold(result);
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes to that list change the
        /// supported wavelengths.
        /// </summary>
        public void ChangeDefaultWavelenghts(List<double> supportedWavelenghts)
        {
            _wavelenghts = supportedWavelenghts;
            _defaultPowerMeterSetup = null;
        }

        /// <summary>
        /// A null setup yields a fresh default; otherwise the given setup is changed in place,
        /// defaults for absent wavelengths are appended at the end, and the same instance is
        /// returned. Thresholds at unsupported wavelengths are kept.
        /// </summary>
        public PowerMeterSetup AddAllMissingWavelenghts(PowerMeterSetup powerMeterSetup)
        {
            if (powerMeterSetup == null)
            {
                return CreateDefault();
            }
            foreach (var wavelenght in SupportedWavelenghts)
            {
                if (!WavelengthExists(powerMeterSetup, wavelenght))
                {
                    powerMeterSetup.Thresholds.Add(CreateDefaultThreshold(wavelenght));
                }
            }

            return powerMeterSetup;
        }

        private bool WavelengthExists(PowerMeterSetup powerMeterSetup, double wavelenght)
        {
            var threshold = GetThresholdByWavelength(powerMeterSetup, wavelenght);
            return threshold != null;
        }

        private PowerMeterThreshold GetThresholdByWavelength(PowerMeterSetup powerMeterSetup, double wavelenght)
        {
            // Wavelengths are in meters, so 1e-17 absorbs rounding in values near 1e-6 while still
            // separating neighbours such as 1300 and 1310 nm, which differ by 1e-8. With
            // duplicates, the first match wins.
            return powerMeterSetup.Thresholds.FirstOrDefault(x => System.Math.Abs(x.GetWavelength() - wavelenght) < 0.00000000000000001);
        }        

        /// <summary>
        /// Unlike AddAllMissingWavelenghts, returns a new setup holding exactly the supported
        /// wavelengths in list order: matches are cloned, gaps get defaults, and thresholds at
        /// other wavelengths are dropped; the source's Thresholds list is not modified.
        /// </summary>
        public PowerMeterSetup CopyWithPlatformWavelenght(PowerMeterSetup powerMeterSetup)
        {
            if (powerMeterSetup == null)
            {
                return CreateDefault();
            }

            var thresholds = new List<PowerMeterThreshold>();
            foreach (var wavelenght in SupportedWavelenghts)
            {
                var pmThreshold = GetThresholdByWavelength(powerMeterSetup, wavelenght);
                if (pmThreshold != null)
                {
                    thresholds.Add((PowerMeterThreshold)pmThreshold.Clone());
                }
                else
                {
                    thresholds.Add(CreateDefaultThreshold(wavelenght));
                }
            }
            return new PowerMeterSetup(thresholds, powerMeterSetup.ApplyThresholds);
        }
        #endregion

        #region Constructor

        public PowerMeterSetupFactory()
        {
        }

        #endregion
    }
}
