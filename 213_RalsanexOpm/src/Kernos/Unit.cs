/*
 * Assigns a number to each measurement unit. The enum is exposed to COM and serialized through a
 * data contract. Each value is built as group * 10000 + marker * 1000 + low digits. value / 10000
 * gives the quantity group named in the section comments, and the low three digits are shared by
 * related members within a group. The thousands digit tells apart members that have the same low
 * digits. For example, km is 15003 (group 1, marker 5, low 003) and mm is 10003 (group 1, marker
 * 0, low 003).
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Opm.Kernos
{
    /// <summary>
    /// ComVisible passes the enum to COM clients as its integer values, so renumbering a member
    /// changes what those clients receive even if its name stays the same.
    /// </summary>
    [ComVisible(true)]
    [DataContract]
    public enum Unit
    {
        // 1xxxx - length
        [EnumMember] None = 00000,
        /// <summary>
        /// A base unit ends in 0000, here m at 10000. Members with marker 0 add the exponent of
        /// their metric prefix, so dm is 10001 and ym is 10000 + 24 = 10024.
        /// </summary>
        [EnumMember] m = 10000,
        /// <summary>
        /// Members with marker 5 take the exponent of a larger prefix, so Ym is 10000 + 5000 + 24 =
        /// 15024. The time, current, power, bel, frequency, decibel-watt, volt and decibel-volt
        /// groups repeat this layout.
        /// </summary>
        [EnumMember] Ym = 15024,
        [EnumMember] Zm = 15021,
        [EnumMember] Em = 15018,
        /// <summary>
        /// EXm has no EnumMember attribute, so it lies outside the data contract, and
        /// DataContractSerializer fails on a value holding it. It uses marker 6 with the same low
        /// digits as Em (16018 against 15018), as do PEm and MAm with Pm and Mm.
        /// </summary>
        EXm = 16018,
        [EnumMember] Pm = 15015,
        PEm = 16015,
        [EnumMember] Tm = 15012,
        [EnumMember] Gm = 15009,
        [EnumMember] Mm = 15006,
        MAm = 16006,
        [EnumMember] km = 15003,
        [EnumMember] hm = 15002,
        [EnumMember] dam = 15001,
        /// <summary>
        /// dam (15001) and dm (10001) share the low digits 001, so only the thousands digit
        /// separates a multiple from a fraction.
        /// </summary>
        [EnumMember] dm = 10001,
        [EnumMember] cm = 10002,
        [EnumMember] mm = 10003,
        [EnumMember] um = 10006,
        [EnumMember] nm = 10009,
        [EnumMember] pm = 10012,
        [EnumMember] fm = 10015,
        [EnumMember] am = 10018,
        [EnumMember] zm = 10021,
        [EnumMember] ym = 10024,

        // 2xxxx - mass
        [EnumMember] g = 20000,  // NOTE: gram as unit
    
        // 3xxxx - time
        [EnumMember] s = 30000,
        /// <summary>
        /// sec and second share the low digits 000 with s but use markers 5 and 6, which keeps all
        /// three distinct. The same pairing gives amp 45000 and ampere 46000, watt 135000, and hr
        /// 175000 and hours 176000.
        /// </summary>
        [EnumMember] sec = 35000,
        [EnumMember] second = 36000,
        [EnumMember] Ys = 35024,
        [EnumMember] Zs = 35021,
        [EnumMember] Es = 35018,
        EXs = 36018,
        [EnumMember] Ps = 35015,
        PEs = 36015,
        [EnumMember] Ts = 35012,
        [EnumMember] Gs = 35009,
        [EnumMember] Ms = 35006,
        MAs = 36006,
        [EnumMember] ks = 35003,
        [EnumMember] hs = 35002,
        [EnumMember] das = 35001,
        [EnumMember] ds = 30001,
        [EnumMember] cs = 30002,
        [EnumMember] ms = 30003,
        [EnumMember] us = 30006,
        [EnumMember] ns = 30009,
        [EnumMember] ps = 30012,
        [EnumMember] fs = 30015,
        [EnumMember] @as = 30018,
        [EnumMember] zs = 30021,
        [EnumMember] ys = 30024,

        // 4xxxx - electric current
        [EnumMember] A = 40000,
        [EnumMember] amp = 45000,
        [EnumMember] ampere = 46000,
        [EnumMember] YA = 45024,
        [EnumMember] ZA = 45021,
        [EnumMember] EA = 45018,
        EXa = 46018,
        [EnumMember] PA = 45015,
        PEA = 46015,
        [EnumMember] TA = 45012,
        [EnumMember] GA = 45009,
        [EnumMember] MA = 45006,
        MAA = 46006,
        [EnumMember] kA = 45003,
        [EnumMember] hA = 45002,
        [EnumMember] daA = 45001,
        [EnumMember] dA = 40001,
        [EnumMember] cA = 40002,
        [EnumMember] mA = 40003,
        [EnumMember] uA = 40006,
        [EnumMember] nA = 40009,
        [EnumMember] pA = 40012,
        [EnumMember] fA = 40015,
        [EnumMember] aA = 40018,
        [EnumMember] zA = 40021,
        [EnumMember] yA = 40024,

        // 5xxxx - thermodynamic temperature
        [EnumMember] K = 50000,  // NOTE: kelvin as unit

        // 6xxxx - amount of substance
        [EnumMember] mole = 60000,  // NOTE: mole as unit

        // 7xxxx - luminous intensity
        [EnumMember] cd = 70000,

        // 8xxxx - international yard/pound
        [EnumMember] @in = 80000,
        /// <summary>
        /// Each unit under the yard/pound heading has its own group by value / 10000: in is 8, ft
        /// is 9 and mi is 10.
        /// </summary>
        [EnumMember] ft = 90000,
        /// <summary>
        /// kft puts marker 5 and low digits 003 on the ft group: 90000 + 5000 + 3 = 95003.
        /// </summary>
        [EnumMember] kft = 95003,
        [EnumMember] mi = 100000,

        /// <summary>
        /// F is not preceded by a section comment, and its value 110000 places it in group 11.
        /// </summary>
        [EnumMember] F = 110000,

        // 12xxxx - temperature
        [EnumMember] C = 120000,  // NOTE: Celsius

        // 13xxxx - power
        [EnumMember] W = 130000,
        [EnumMember] watt = 135000,
        [EnumMember] YW = 135024,
        [EnumMember] ZW = 135021,
        [EnumMember] EW = 135018,
        EXW = 136018,
        [EnumMember] PW = 135015,
        PEW = 136015,
        [EnumMember] TW = 135012,
        [EnumMember] GW = 135009,
        [EnumMember] MW = 135006,
        MAW = 136006,
        [EnumMember] kW = 135003,
        [EnumMember] hW = 135002,
        [EnumMember] daW = 135001,
        [EnumMember] dW = 130001,
        [EnumMember] cW = 130002,
        [EnumMember] mW = 130003,
        [EnumMember] uW = 130006,
        [EnumMember] nW = 130009,
        [EnumMember] pW = 130012,
        [EnumMember] fW = 130015,
        [EnumMember] aW = 130018,
        [EnumMember] zW = 130021,
        [EnumMember] yW = 130024,

        // 14xxxx - bel
        [EnumMember] B = 140000,
        [EnumMember] YB = 145024,
        [EnumMember] ZB = 145021,
        [EnumMember] EB = 145018,
        EXB = 146018,
        [EnumMember] PB = 145015,
        PEB = 146015,
        [EnumMember] TB = 145012,
        [EnumMember] GB = 145009,
        [EnumMember] MB = 145006,
        MAB = 146006,
        [EnumMember] kB = 145003,
        [EnumMember] hB = 145002,
        [EnumMember] daB = 145001,
        [EnumMember] dB = 140001,
        [EnumMember] cB = 140002,
        [EnumMember] mB = 140003,
        [EnumMember] uB = 140006,
        [EnumMember] nB = 140009,
        [EnumMember] pB = 140012,
        [EnumMember] fB = 140015,
        [EnumMember] aB = 140018,
        [EnumMember] zB = 140021,
        [EnumMember] yB = 140024,

        // 15xxxx - frequency
        [EnumMember] Hz = 150000,
        [EnumMember] YHz = 155024,
        [EnumMember] ZHz = 155021,
        [EnumMember] EHz = 155018,
        EXHz = 156018,
        [EnumMember] PHz = 155015,
        PEHz = 156015,
        [EnumMember] THz = 155012,
        [EnumMember] GHz = 155009,
        [EnumMember] MHz = 155006,
        MAHz = 156006,
        [EnumMember] kHz = 155003,
        [EnumMember] hHz = 155002,
        [EnumMember] daHz = 155001,
        [EnumMember] dHz = 150001,
        [EnumMember] cHz = 150002,
        [EnumMember] mHz = 150003,
        [EnumMember] uHz = 150006,
        [EnumMember] nHz = 150009,
        [EnumMember] pHz = 150012,
        [EnumMember] fHz = 150015,
        [EnumMember] aHz = 150018,
        [EnumMember] zHz = 150021,
        [EnumMember] yHz = 150024,

        // 16xxxx - time, other units
        [EnumMember] min = 160000,
        [EnumMember] minute = 165000,
        /// <summary>
        /// Groups 16 to 19 each hold one time unit with its aliases: min is 16, h is 17, d is 18
        /// and y is 19. The aliases take markers 5 and 6, as in yr 195000 and ANN 196000.
        /// </summary>
        [EnumMember] h = 170000,
        [EnumMember] hr = 175000,
        [EnumMember] hours = 176000,
        [EnumMember] d = 180000,
        [EnumMember] y = 190000,
        [EnumMember] yr = 195000,
        [EnumMember] ANN = 196000,

        // 20xxxx - other
        [EnumMember] cm1 = 200000,
        /// <summary>
        /// Ratio is group 21 with low digits 000. Percent adds 002 (210002), the same low digits cm
        /// uses under m, and PCT reuses them with marker 4 (214002).
        /// </summary>
        [EnumMember] Ratio = 210000,  // NOTE: 1 as base unit
        [EnumMember] Percent = 210002,
        [EnumMember] PCT = 214002,
        /// <summary>
        /// The block after the 20xxxx heading spans several groups by value / 10000: cm1 is 20,
        /// Ratio is 21, dBW is 22, V is 23, dBV is 24, deg is 25, rad is 26 and RPM is 27.
        /// </summary>
        [EnumMember] dBW = 220000,  // NOTE: power
        [EnumMember] dBYW = 225024,
        [EnumMember] dBZW = 225021,
        [EnumMember] dBEW = 225018,
        dBEXW = 226018,
        [EnumMember] dBPW = 225015,
        dBPEW = 226015,
        [EnumMember] dBTW = 225012,
        [EnumMember] dBGW = 225009,
        [EnumMember] dBMW = 225006,
        dBMAW = 226006,
        [EnumMember] dBkW = 225003,
        [EnumMember] dBhW = 225002,
        [EnumMember] dBdaW = 225001,
        [EnumMember] dBdW = 220001,
        [EnumMember] dBcW = 220002,
        [EnumMember] dBmW = 220003,
        /// <summary>
        /// dBm has the same low digits as dBmW but marker 1 (221003 against 220003), so the two
        /// names map to different values.
        /// </summary>
        [EnumMember] dBm = 221003,
        [EnumMember] dBuW = 220006,
        [EnumMember] dBnW = 220009,
        [EnumMember] dBpW = 220012,
        [EnumMember] dBfW = 220015,
        [EnumMember] dBaW = 220018,
        [EnumMember] dBzW = 220021,
        [EnumMember] dByW = 220024,
        /// <summary>
        /// V follows the same prefix layout as W one group up the scale, for example kV 235003 and
        /// mV 230003.
        /// </summary>
        [EnumMember] V = 230000,  // NOTE: voltage
        [EnumMember] YV = 235024,
        [EnumMember] ZV = 235021,
        [EnumMember] EV = 235018,
        EXV = 236018,
        [EnumMember] PV = 235015,
        PEV = 236015,
        [EnumMember] TV = 235012,
        [EnumMember] GV = 235009,
        [EnumMember] MV = 235006,
        MAV = 236006,
        [EnumMember] kV = 235003,
        [EnumMember] hV = 235002,
        [EnumMember] daV = 235001,
        [EnumMember] dV = 230001,
        [EnumMember] cV = 230002,
        [EnumMember] mV = 230003,
        [EnumMember] uV = 230006,
        [EnumMember] nV = 230009,
        [EnumMember] pV = 230012,
        [EnumMember] fV = 230015,
        [EnumMember] aV = 230018,
        [EnumMember] zV = 230021,
        [EnumMember] yV = 230024,
        /// <summary>
        /// dBV mirrors V prefix for prefix, so each decibel-volt member equals its volt counterpart
        /// plus 10000. For example, dBkV 245003 = kV 235003 + 10000, and dBMAV 246006 = MAV 236006
        /// + 10000.
        /// </summary>
        [EnumMember] dBV = 240000,  // NOTE: voltage
        [EnumMember] dBYV = 245024,
        [EnumMember] dBZV = 245021,
        [EnumMember] dBEV = 245018,
        dBEXV = 246018,
        [EnumMember] dBPV = 245015,
        dBPEV = 246015,
        [EnumMember] dBTV = 245012,
        [EnumMember] dBGV = 245009,
        [EnumMember] dBMV = 245006,
        dBMAV = 246006,
        [EnumMember] dBkV = 245003,
        [EnumMember] dBhV = 245002,
        [EnumMember] dBdaV = 245001,
        [EnumMember] dBdV = 240001,
        [EnumMember] dBcV = 240002,
        [EnumMember] dBmV = 240003,
        [EnumMember] dBuV = 240006,
        [EnumMember] dBnV = 240009,
        [EnumMember] dBpV = 240012,
        [EnumMember] dBfV = 240015,
        [EnumMember] dBaV = 240018,
        [EnumMember] dBzV = 240021,
        [EnumMember] dByV = 240024,
        /// <summary>
        /// deg, rad and RPM are single base units in groups 25, 26 and 27, with no prefixed
        /// members.
        /// </summary>
        [EnumMember] deg = 250000,
        [EnumMember] rad = 260000,
        [EnumMember] RPM = 270000
    }
}
