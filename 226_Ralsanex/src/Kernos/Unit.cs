using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Each code is a base per quantity (a multiple of 10000) plus an offset. Submultiples add the
    /// power-of-ten exponent, so mW = 130000 + 3 means 10^-3 W. Multiples add 5000 plus the
    /// exponent, so kW = 130000 + 5003 means 10^3 W. Adding a further 1000 gives an alternate
    /// spelling of the same prefix, as with EXm beside Em. The numbers are the serialized and
    /// COM-visible values, so existing members must keep their codes.
    /// </summary>
    [DataContract, ComVisible(true)]
    public enum Unit
    {
        // m = 10000
        [EnumMember] Ym = 10000 + 5000 + 24, [EnumMember] Zm = 10000 + 5000 + 21, [EnumMember] Em = 10000 + 5000 + 18, EXm = 10000 + 5000 + 18 + 1000, [EnumMember] Pm = 10000 + 5000 + 15, PEm = 10000 + 5000 + 15 + 1000, [EnumMember] Tm = 10000 + 5000 + 12, [EnumMember] Gm = 10000 + 5000 + 9, [EnumMember] Mm = 10000 + 5000 + 6, MAm = 10000 + 5000 + 6 + 1000, [EnumMember] km = 10000 + 5000 + 3, [EnumMember] hm = 10000 + 5000 + 2, [EnumMember] dam = 10000 + 5000 + 1, [EnumMember] m = 10000,
        [EnumMember] dm = 10000 + 1, [EnumMember] cm = 10000 + 2, [EnumMember] mm = 10000 + 3, [EnumMember] um = 10000 + 6, [EnumMember] nm = 10000 + 9, [EnumMember] pm = 10000 + 12, [EnumMember] fm = 10000 + 15, [EnumMember] am = 10000 + 18, [EnumMember] zm = 10000 + 21, [EnumMember] ym = 10000 + 24,
        // g = 20000
        [EnumMember] g = 20000,
        // s = 30000
        [EnumMember] Ys = 30000 + 5000 + 24, [EnumMember] Zs = 30000 + 5000 + 21, [EnumMember] Es = 30000 + 5000 + 18, EXs = 30000 + 5000 + 18 + 1000, [EnumMember] Ps = 30000 + 5000 + 15, PEs = 30000 + 5000 + 15 + 1000, [EnumMember] Ts = 30000 + 5000 + 12, [EnumMember] Gs = 30000 + 5000 + 9, [EnumMember] Ms = 30000 + 5000 + 6, MAs = 30000 + 5000 + 6 + 1000, [EnumMember] ks = 30000 + 5000 + 3, [EnumMember] hs = 30000 + 5000 + 2, [EnumMember] das = 30000 + 5000 + 1, [EnumMember] s = 30000, [EnumMember] sec = 35000, [EnumMember] second = 36000,
        [EnumMember] ds = 30000 + 1, [EnumMember] cs = 30000 + 2, [EnumMember] ms = 30000 + 3, [EnumMember] us = 30000 + 6, [EnumMember] ns = 30000 + 9, [EnumMember] ps = 30000 + 12, [EnumMember] fs = 30000 + 15, [EnumMember] @as = 30000 + 18, [EnumMember] zs = 30000 + 21, [EnumMember] ys = 30000 + 24,
        // A = 40000
        [EnumMember] YA = 40000 + 5000 + 24, [EnumMember] ZA = 40000 + 5000 + 21, [EnumMember] EA = 40000 + 5000 + 18, EXa = 40000 + 5000 + 18 + 1000, [EnumMember] PA = 40000 + 5000 + 15, PEA = 40000 + 5000 + 15 + 1000, [EnumMember] TA = 40000 + 5000 + 12, [EnumMember] GA = 40000 + 5000 + 9, [EnumMember] MA = 40000 + 5000 + 6, MAA = 40000 + 5000 + 6 + 1000, [EnumMember] kA = 40000 + 5000 + 3, [EnumMember] hA = 40000 + 5000 + 2, [EnumMember] daA = 40000 + 5000 + 1, [EnumMember] A = 40000, [EnumMember] amp = 45000, [EnumMember] ampere = 46000,
        [EnumMember] dA = 40000 + 1, [EnumMember] cA = 40000 + 2, [EnumMember] mA = 40000 + 3, [EnumMember] uA = 40000 + 6, [EnumMember] nA = 40000 + 9, [EnumMember] pA = 40000 + 12, [EnumMember] fA = 40000 + 15, [EnumMember] aA = 40000 + 18, [EnumMember] zA = 40000 + 21, [EnumMember] yA = 40000 + 24,
        // K = 50000
        [EnumMember] K = 50000,
        // mole = 60000
        [EnumMember] mole = 60000,
        // cd = 70000
        [EnumMember] cd = 70000,
        // in = 80000
        [EnumMember] @in = 80000,
        // ft = 90000
        [EnumMember] ft = 90000, [EnumMember] kft = 90000 + 5000 + 3,
        // Names the OLM link view (209) sets: kilometres and (US) feet.
        Kilometers = km, feetUS = ft,
        // mi = 100000
        [EnumMember] mi = 100000,
        // F = 110000
        [EnumMember] F = 110000,
        // C = 120000
        [EnumMember] C = 120000,
        // W = 130000
        [EnumMember] YW = 130000 + 5000 + 24, [EnumMember] ZW = 130000 + 5000 + 21, [EnumMember] EW = 130000 + 5000 + 18, EXW = 130000 + 5000 + 18 + 1000, [EnumMember] PW = 130000 + 5000 + 15, PEW = 130000 + 5000 + 15 + 1000, [EnumMember] TW = 130000 + 5000 + 12, [EnumMember] GW = 130000 + 5000 + 9, [EnumMember] MW = 130000 + 5000 + 6, MAW = 130000 + 5000 + 6 + 1000, [EnumMember] kW = 130000 + 5000 + 3, [EnumMember] hW = 130000 + 5000 + 2, [EnumMember] daW = 130000 + 5000 + 1, [EnumMember] W = 130000, [EnumMember] watt = 135000,
        [EnumMember] dW = 130000 + 1, [EnumMember] cW = 130000 + 2, [EnumMember] mW = 130000 + 3, [EnumMember] uW = 130000 + 6, [EnumMember] nW = 130000 + 9, [EnumMember] pW = 130000 + 12, [EnumMember] fW = 130000 + 15, [EnumMember] aW = 130000 + 18, [EnumMember] zW = 130000 + 21, [EnumMember] yW = 130000 + 24,
        // B = 140000
        [EnumMember] YB = 140000 + 5000 + 24, [EnumMember] ZB = 140000 + 5000 + 21, [EnumMember] EB = 140000 + 5000 + 18, EXB = 140000 + 5000 + 18 + 1000, [EnumMember] PB = 140000 + 5000 + 15, PEB = 140000 + 5000 + 15 + 1000, [EnumMember] TB = 140000 + 5000 + 12, [EnumMember] GB = 140000 + 5000 + 9, [EnumMember] MB = 140000 + 5000 + 6, MAB = 140000 + 5000 + 6 + 1000, [EnumMember] kB = 140000 + 5000 + 3, [EnumMember] hB = 140000 + 5000 + 2, [EnumMember] daB = 140000 + 5000 + 1, [EnumMember] B = 140000,
        [EnumMember] dB = 140000 + 1, [EnumMember] cB = 140000 + 2, [EnumMember] mB = 140000 + 3, [EnumMember] uB = 140000 + 6, [EnumMember] nB = 140000 + 9, [EnumMember] pB = 140000 + 12, [EnumMember] fB = 140000 + 15, [EnumMember] aB = 140000 + 18, [EnumMember] zB = 140000 + 21, [EnumMember] yB = 140000 + 24,
        // Hz = 150000
        [EnumMember] YHz = 150000 + 5000 + 24, [EnumMember] ZHz = 150000 + 5000 + 21, [EnumMember] EHz = 150000 + 5000 + 18, EXHz = 150000 + 5000 + 18 + 1000, [EnumMember] PHz = 150000 + 5000 + 15, PEHz = 150000 + 5000 + 15 + 1000, [EnumMember] THz = 150000 + 5000 + 12, [EnumMember] GHz = 150000 + 5000 + 9, [EnumMember] MHz = 150000 + 5000 + 6, MAHz = 150000 + 5000 + 6 + 1000, [EnumMember] kHz = 150000 + 5000 + 3, [EnumMember] hHz = 150000 + 5000 + 2, [EnumMember] daHz = 150000 + 5000 + 1, [EnumMember] Hz = 150000,
        [EnumMember] dHz = 150000 + 1, [EnumMember] cHz = 150000 + 2, [EnumMember] mHz = 150000 + 3, [EnumMember] uHz = 150000 + 6, [EnumMember] nHz = 150000 + 9, [EnumMember] pHz = 150000 + 12, [EnumMember] fHz = 150000 + 15, [EnumMember] aHz = 150000 + 18, [EnumMember] zHz = 150000 + 21, [EnumMember] yHz = 150000 + 24,
        // min = 160000
        [EnumMember] min = 160000, [EnumMember] minute = 165000,
        // h = 170000
        [EnumMember] h = 170000, [EnumMember] hr = 175000, [EnumMember] hours = 176000,
        // d = 180000
        [EnumMember] d = 180000,
        // y = 190000
        [EnumMember] y = 190000, [EnumMember] yr = 195000, [EnumMember] ANN = 196000,
        // cm-1 = 200000
        [EnumMember] cm1 = 200000,
        // ratio = 210000
        [EnumMember] Ratio = 210000, [EnumMember] Percent = 210000 + 2, [EnumMember] PCT = 210000 + 4000 + 2,
        // dBW = 220000
        [EnumMember] dBYW = 220000 + 5000 + 24, [EnumMember] dBZW = 220000 + 5000 + 21, [EnumMember] dBEW = 220000 + 5000 + 18, dBEXW = 220000 + 5000 + 18 + 1000, [EnumMember] dBPW = 220000 + 5000 + 15, dBPEW = 220000 + 5000 + 15 + 1000, [EnumMember] dBTW = 220000 + 5000 + 12, [EnumMember] dBGW = 220000 + 5000 + 9, [EnumMember] dBMW = 220000 + 5000 + 6, dBMAW = 220000 + 5000 + 6 + 1000, [EnumMember] dBkW = 220000 + 5000 + 3, [EnumMember] dBhW = 220000 + 5000 + 2, [EnumMember] dBdaW = 220000 + 5000 + 1, [EnumMember] dBW = 220000,
        /// <summary>
        /// The code dBm is dBmW plus the 1000 alternate offset, so it names the same level as dBmW,
        /// 220000 + 3, meaning dB relative to 10^-3 W.
        /// </summary>
        [EnumMember] dBdW = 220000 + 1, [EnumMember] dBcW = 220000 + 2, [EnumMember] dBmW = 220000 + 3, [EnumMember] dBm = 220000 + 1000 + 3, [EnumMember] dBuW = 220000 + 6, [EnumMember] dBnW = 220000 + 9, [EnumMember] dBpW = 220000 + 12, [EnumMember] dBfW = 220000 + 15, [EnumMember] dBaW = 220000 + 18, [EnumMember] dBzW = 220000 + 21, [EnumMember] dByW = 220000 + 24,
        // V = 230000
        [EnumMember] YV = 230000 + 5000 + 24, [EnumMember] ZV = 230000 + 5000 + 21, [EnumMember] EV = 230000 + 5000 + 18, EXV = 230000 + 5000 + 18 + 1000, [EnumMember] PV = 230000 + 5000 + 15, PEV = 230000 + 5000 + 15 + 1000, [EnumMember] TV = 230000 + 5000 + 12, [EnumMember] GV = 230000 + 5000 + 9, [EnumMember] MV = 230000 + 5000 + 6, MAV = 230000 + 5000 + 6 + 1000, [EnumMember] kV = 230000 + 5000 + 3, [EnumMember] hV = 230000 + 5000 + 2, [EnumMember] daV = 230000 + 5000 + 1, [EnumMember] V = 230000,
        [EnumMember] dV = 230000 + 1, [EnumMember] cV = 230000 + 2, [EnumMember] mV = 230000 + 3, [EnumMember] uV = 230000 + 6, [EnumMember] nV = 230000 + 9, [EnumMember] pV = 230000 + 12, [EnumMember] fV = 230000 + 15, [EnumMember] aV = 230000 + 18, [EnumMember] zV = 230000 + 21, [EnumMember] yV = 230000 + 24,
        // dBV = 240000
        [EnumMember] dBYV = 240000 + 5000 + 24, [EnumMember] dBZV = 240000 + 5000 + 21, [EnumMember] dBEV = 240000 + 5000 + 18, dBEXV = 240000 + 5000 + 18 + 1000, [EnumMember] dBPV = 240000 + 5000 + 15, dBPEV = 240000 + 5000 + 15 + 1000, [EnumMember] dBTV = 240000 + 5000 + 12, [EnumMember] dBGV = 240000 + 5000 + 9, [EnumMember] dBMV = 240000 + 5000 + 6, dBMAV = 240000 + 5000 + 6 + 1000, [EnumMember] dBkV = 240000 + 5000 + 3, [EnumMember] dBhV = 240000 + 5000 + 2, [EnumMember] dBdaV = 240000 + 5000 + 1, [EnumMember] dBV = 240000,
        [EnumMember] dBdV = 240000 + 1, [EnumMember] dBcV = 240000 + 2, [EnumMember] dBmV = 240000 + 3, [EnumMember] dBuV = 240000 + 6, [EnumMember] dBnV = 240000 + 9, [EnumMember] dBpV = 240000 + 12, [EnumMember] dBfV = 240000 + 15, [EnumMember] dBaV = 240000 + 18, [EnumMember] dBzV = 240000 + 21, [EnumMember] dByV = 240000 + 24,
        // Degree = 250000
        [EnumMember] deg = 250000,
        // Radian = 260000
        [EnumMember] rad = 260000,
        // RPM = 270000
        [EnumMember] RPM = 270000,

        // Spelled-out names, as the CD/PMD (Seda) model writes them. Each takes the code of its unit plus an
        // alternate-spelling offset of 1000 to 4000, so it converts like that unit while the short names keep
        // their own codes (and strings). Ratios of two quantities convert as their scaled part:
        // SecondPerRootMeter to PicosecondPerRootMeter as s to ps.
        Meter = 11000, M = 11000, Metres = 11000, Micrometer = 11006, Nanometer = 11009, Kilofoot = 96003, KilometerSquareRoot = 16003,
        Second = 31000, Seconds = 31000, Millisecond = 31003, PicoSecond = 31012, Picosecond = 31012, SecondPerRootMeter = 32000, PicosecondPerRootMeter = 32012,
        Hertz = 151000, GigaHertz = 156009, Terahertz = 156012, Kelvin = 51000, Celsius = 121000, Ampere = 41000, Volt = 231000, MilliWatt = 131003, WattsLsb = 131000,
        Decibel = 141001, DecibelsRatio = 141001, AttenuationOpticalPower10log = 142001, PathUnit = 143001,
        Dbm = 222003, DecibelMilliWatt = 222003, DecibelMilliwatt = 222003, DecibelsMilliwatts = 222003,
        Percentage = 211002, LinearRatio = 211000, PositivePowerRatio = 211000,

        // Names the SedaX converters use (the 4000 offset is an alternate spelling with the same exponent): s2 scales as s,
        // ps_per_nm as ns (the group delays it converts are shown in ns), mile as mi and unknown as None.
        s2 = 30000 + 4000, SecPerSqMeter = s2, ps_per_nm = 30000 + 4000 + 9, PsPerNmSq = ps_per_nm, mile = 100000 + 4000, unknown = 4000,

        // Names the OTDR model (216, 219, 220) writes in its [Unit(...)] attributes: distances, wavelengths and pulse
        // widths in meters, times in seconds, powers in watts, levels, losses and reflectances in dB.
        Pulse = Meter, ConversionPerMeter = Meter, OpticalDistance = Meter, Wavelength = Meter, NanoMeter = Nanometer,
        TimeSeconds = Second, Nanosecond = 31009, Microamp = 41006, Voltage = Volt, Watt = 131000 + 1000, Power = Watt,
        DecibelRatio = Decibel, DecibelPower = Decibel, Level_dB = Decibel, Reflectance = Decibel, dBPositiveScale = Decibel,
        DecibelUnitRedundantRelativeWatt = Decibel, Decibel_Miliwatt = DecibelMilliWatt, WattPerWatt = LinearRatio, Count = LinearRatio,
        // Units the OTDR values (216's Distance, Pulse, Photocurrent) format and parse in: feet scale up to kilofeet (which
        // the distance formatter calls NauticalMile) and miles (Yard); Raw is a watt value left unscaled; Unknown and Undefined
        // mean no unit was given.
        meter = Meter, Kilometer = 16003, PicoMeter = 11012, Centimeter = 11002, Feet = 91000, inch = 81000, NauticalMile = Kilofoot, Yard = 101000,
        PulseNanoSecond = 31009, Raw = 132000, Unknown = None, Undefined = None,
        // Names the MXP and report modules (201-205, 242) write: feet, micrometres, dBm, distances in meters, times in
        // seconds, wavelengths in nanometers; a power shown in the user's unit (UserDefined) or in none (InvalidResult),
        // and a linear power in watts.
        Foot = Feet, KiloFeet = Kilofoot, Micron = Micrometer, DecibelM = Dbm, DistanceMeter = Meter, TimeSecond = Second, WavelengthNanometer = Nanometer,
        // The OLTS certification wavelengths (143) give their nominal value in whole nanometers.
        NanoMeterExSimple = Nanometer,
        UserDefined = None, InvalidResult = None, Linear = W,
        // Names the reporting program's threshold grid (162) checks a range in: none, and the watt its power limits convert to.
        UNDEFINED = None, WATT = W, WATT_DESCALED = W,
        // Names the OTDR instrument (115), its power meter (131) and the OLM instrument (097) write: lengths in meters,
        // currents in amperes, powers in watts, levels in dB or dBm, temperatures in degrees Celsius; Weightless is a plain
        // ratio and Unspecified no unit.
        Length = Meter, Meters = Meter, Metre = Meter, meters = Meter, ElectricCurrent = Ampere, AmpereRms = Ampere,
        LinearWatt = Watt, Watts = Watt, OtdrPower = Watt, Microsecond = 31006, Microseconds = Microsecond, Microvolt = 231006, Volts = Volt,
        Db = Decibel, Decibels = Decibel, LogarithmicRatioDbRe = Decibel, DecibelPerMillivolt = Decibel, VoltageDb = 240000,
        OpticalPowerDbRefOneMilliWatt = Dbm, dB_mW = Dbm, dB__mW = Dbm, DegreeCelsius = Celsius, Temperature = Celsius,
        // Names the power meter plug-in (051) picks its unit texts by (dBm powers, nm wavelengths) and converts from.
        POWER = Power, LENGTH = Length, DecibelRef1MilliWatt = Dbm,
        Frequency = Hertz, Weightless = LinearRatio, Unspecified = None, Distance = Meter, Time = Second, LinkLoss = Decibel,
        // Names the optical file converters (190, 191), the ORL/FasTest measures (255) and the UMM factories (254) write:
        // wavelengths in nanometers, band limits as frequencies; the power meter's display units (its native unit is dB);
        // referenced power (dBr, dBrm) converts as dB and dBm.
        WAVELEN_NM = Nanometer, Gigahertz = GHz, Thz = GigaHertz, PM_dBm = dBm, PM_NATIVE = dB, PM_uWATT = uW,
        PowerUnitNone = dBm, PowerUnitAttenuation = dB, AttenuationResultsDB = dB, PowerResultsPercent = Percent, dBr = dB, dBrm = dBm,
        // The ratios 191 turns the PMD-B results' coefficient (ps per km or root km) with into 190's (ps per m or root m):
        // 10^-12 from Meter (the ps to s factor, which its 10^12 undoes) and 10^3 from Kilometer (km to m).
        // 191's ITU grids convert wavelengths in meters "from Nanometer to Thz" and step the result by channel spacings in
        // Hz: with Thz converting as GHz the two scales cancel, giving the frequency in Hz, and the way back meters.
        MeterMultiple = Tm + 1000, KilometerMultiple = Meter,
        // Names the CD/PMD application model (096) converts with, under codes of their own (alternate-spelling offsets) so
        // that the names above keep their strings: bare prefixes on no unit (None to Nano gives nm from m, None to Kilo km
        // from m, None to Giga GHz from Hz) and on seconds (Second to Pico; Micro to Pico is its factor from s to ps, so
        // Micro converts as seconds); its setup file keeps PMD thresholds in ps (PsValue) for a value held in seconds
        // (PsPerKmValue); its length units.
        Nano = 9, Kilo = 5000 + 3, Giga = 5000 + 9, Tera = 5000 + 12, Micro = 30000 + 7000, Pico = 30000 + 4000 + 12, PsValue = Pico, PsPerKmValue = 30000 + 3000,
        feet = 90000 + 2000, kilofeet = 90000 + 7000 + 3, kilometer = 10000 + 7000 + 3,
        // Its ITU grids turn a wavelength of no unit (meters) into a wave frequency in Hz and back.
        Wave = 150000 + 4000,

        /// <summary>
        /// None is 0 and lies below every base, so a default-initialised Unit reads as None.
        /// </summary>
        // Names the OTDR bidirectional analyser (042) writes, under codes of their own so that the names above keep their
        // strings: its distance units (Kilometre is Kilometer and Miles is Mile: the setup's list feeds the formatter's
        // switch on Kilometer and Mile), attenuations in dB per km, durations in hours and minutes, fiber core sizes in
        // microns, the helix factor in turns per meter; trace levels (Level, OpticPower) and the marker's power in dBm.
        METER = 12000, Kilometre = Kilometer, DistanceKilometer = 18003, Mile = 102000, Miles = Mile, DBPerKm = 144001,
        Hour = 171000, Minute = 161000, Microns = 12006, TurnsPerMeter = 204000, Level = 3000, OpticPower = 133000, DecibelmW = 223003,
        // Names the OLM model (207) and its analysis (208) write: losses, deviations and thresholds in dB, powers in dBm.
        DB = Decibel, Loss = Decibel, DecibelOrdinal = Decibel, DBM = Dbm,
        // Names the OLM analysis (208) writes in its [Unit(...)] attributes: an area marker (Meter | Squared, under a code
        // of its own), losses in dB and pulse widths as the OTDR model's Pulse.
        Squared = 4000 + 2, DecibelFixed = Decibel, DecibelABS = Decibel, PulseWidth = Pulse,
        // Names the OTDR linear view (240) shows: attenuations in dB per km.
        dBkm = DBPerKm,
        // Names the fibre inspection library (180) converts zone diameters by: millimeters to micrometers.
        millimeter = 11000 + 3, micrometer = Micrometer,
        // The FIP compliance (150) shows a size kept in meters in micrometres as ToUnit(size, Micrometer2, Meter):
        // the unit it names is 10^6 m, so the result is the size times 10^6.
        Micrometer2 = MAm,

        [EnumMember] None = 0, /* Unknown, Undefined, or Used to Zero Values */
        // Names the OFM model (171) converts with: wavelengths in nanometers, lengths in kilofeet, power thresholds kept in
        // hundredths of a dB (mB) and shown in dB.
        Nanometers = Nanometer, Kilofeet = Kilofoot, Hundredthdbm = mB, Dbm10 = dB,
        // The fiber length units of the CD plug-in (155), named with the decimals it shows them with.
        M0 = Meter, Km5 = Kilometer, Mi5 = Mile, Ft0 = Feet, Kft5 = Kilofoot,
        // The wavelength scan frequency unit of the PMD plug-in (156).
        HERTZ = Hertz,
        // Names the OLTS model (211) writes in its [Unit(...)] attributes and values: losses and margins in dB, powers in
        // dBm, wavelengths in nanometers, sizes in micrometers, lengths in meters, kilometers or inches, times of flight in s.
        DecibelsFull = Decibel, PowerLogDbm = Dbm, nanometer = Nanometer, NominalNanometer = Nanometer, Micrometers = Micrometer,
        MicroMeter = Micrometer, GeneralDistance = Meter, KiloMeter = Kilometer, Inch = inch, TimeOfFlight = Second,
        // and the OLTS exchange model (210): link lengths in meters or kilometers.
        RelativeEventDistance = Meter, KilometerDistanceUnit = Kilometer,
        // The name the OLM thresholds page (176) converts power thresholds to.
        Milliwatt = MilliWatt,
        // Names the PPM/OPM plug-in (154) uses: powers in dBm (also as a log ratio to 1 mW) or dB, in uW; wavelengths in nm
        // (also as in vacuum); the linear units it names for linear readings; and the metre squared.
        DBm = dBm, PowerDbm = dBm, LogarithmicRatioPowerOneMW = dBm, PowerDB = dB, MicroWatt = uW, Microwatt = uW,
        Nm = Nanometer, NanometerVacuum = Nanometer, MilliAmps = mA, MeterSquared = 14000,
        // The unit the MXP iOLM export (203) writes by name beside a backscatter coefficient (dB for a 1 ns pulse), under a
        // code of its own (an alternate spelling of nB) so that it prints as itself; nothing converts it.
        NanoDb = 140000 + 4000 + 9,
        // The distance units the OTDR catalog (142) offers beside the fiber ones: distances in air (kilometers, miles),
        // under codes of their own that convert as km and mi.
        UnitAirKilometer = 10000 + 5000 + 4000 + 3, UnitAirMile = 100000 + 3000,
      }
}
