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

        // Units of their own that no member above names, each under a code of its own (an alternate-spelling offset of
        // 1000 to 4000 on the unit it converts as), so that each prints as itself and the names above keep theirs.
        // The CD/PMD (Seda) model's coefficients: ratios of two quantities convert as their scaled part (s per root m to
        // ps per root m as s to ps, ps per root km as km); PathUnit converts as dB.
        KilometerSquareRoot = 16003, SecondPerRootMeter = 32000, PicosecondPerRootMeter = 32012, PathUnit = 143001,
        // The SedaX converters (246): s2 scales as s, ps_per_nm as ns (the group delays it converts are shown in ns),
        // mile as mi; unknown means no unit was given.
        s2 = 30000 + 4000, ps_per_nm = 30000 + 4000 + 9, mile = 100000 + 4000, unknown = 4000,
        // 191's ITU grids convert wavelengths in meters "from Nanometer to Thz" and step the result by channel spacings in
        // Hz: with Thz converting as GHz the two scales cancel, giving the frequency in Hz, and the way back meters.
        Thz = 150000 + 5000 + 1000 + 9,
        // The CD/PMD application model (096): bare prefixes on no unit (None to Nano gives nm from m, None to Kilo km
        // from m, None to Giga GHz from Hz) and on seconds (Micro to ps is the factor from s to ps, so Micro converts as
        // seconds); its setup file keeps PMD thresholds in ps for a value held in seconds (PsPerKmValue).
        Nano = 9, Kilo = 5000 + 3, Giga = 5000 + 9, Tera = 5000 + 12, Micro = 30000 + 7000, PsPerKmValue = 30000 + 3000,
        // Its ITU grids turn a wavelength of no unit (meters) into a wave frequency in Hz and back.
        Wave = 150000 + 4000,
        // The OTDR bidirectional analyser (042): attenuations in dB per km, the helix factor in turns per meter; trace
        // levels (Level, OpticPower) and the marker's power in dBm.
        DBPerKm = 144001, TurnsPerMeter = 204000, Level = 3000, OpticPower = 133000, DecibelmW = 223003,
        // The OLM analysis (208): an area marker (m | Squared); the PPM/OPM plug-in (154): the metre squared.
        Squared = 4000 + 2, MeterSquared = 14000,
        // The unit the MXP iOLM export (203) writes by name beside a backscatter coefficient (dB for a 1 ns pulse), an
        // alternate spelling of nB; nothing converts it.
        NanoDb = 140000 + 4000 + 9,
        // The distance units the OTDR catalog (142) offers beside the fiber ones: distances in air (kilometers, miles),
        // converting as km and mi.
        UnitAirKilometer = 10000 + 5000 + 4000 + 3, UnitAirMile = 100000 + 3000,

        /// <summary>
        /// None is 0 and lies below every base, so a default-initialised Unit reads as None.
        /// </summary>
        [EnumMember] None = 0, /* Unknown, Undefined, or Used to Zero Values */
      }
}
