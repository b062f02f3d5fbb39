using System.Runtime.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Output power class of an OTDR laser, written as one byte in the module EEPROM (ModuleManifest),
    /// so members keep their numbers.
    /// </summary>
    [DataContract(Name = "OtdrPowerLevel")]
    public enum PowerLevel
    {
        [EnumMember] UltraLow = 0,
        [EnumMember] Low = 1,
        [EnumMember] Regular = 2,
        [EnumMember] High = 3,
        [EnumMember] Ultrahigh = 4,
        [EnumMember] Highest = 5,
        // Power levels of the OTDR module's lasers as its calibration EEPROM names them (115).
        [EnumMember] VFL = 6, [EnumMember] PowerLevel22 = 7, [EnumMember] PowerLevel23 = 8, [EnumMember] PowerLevel232 = 9,
        [EnumMember] ZALRONEX_PowerLevel = 10, [EnumMember] ZALRONEX_PowerLevel232 = 11,
    }
}
