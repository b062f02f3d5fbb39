using System.Runtime.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Hardware family of an OTDR module, read as one byte from its EEPROM (ModuleManifest) and stored
    /// as its int value ("OtdrFamily"), so members keep their numbers.
    /// </summary>
    [DataContract(Name = "OtdrModuleFamily")]
    public enum ModuleFamily
    {
        [EnumMember] Unknown = -2,
        [EnumMember] B = -1,
        [EnumMember] E = 1,
        [EnumMember] F = 2,
        [EnumMember] G = 3,
        [EnumMember] C3OTDR = 5,
        [EnumMember] Ftb77xx = 6,
        [EnumMember] IOLM = 7,
        [EnumMember] Test = 8,
        [EnumMember] Mts = 9,
        // Names the OLM analysis (208) reads and sets: the 7000 module families.
        Ftb7000 = 100, Ftbx7000 = 101, OtdrConsolidated = 102,
        // The module families the OTDR catalog (142) refuses the 270 Hz and 330 Hz source modulations on.
        FtbHi = 103, FtbHiSta = 104, FtbHiRat = 105, S400 = 106,
    }
}
