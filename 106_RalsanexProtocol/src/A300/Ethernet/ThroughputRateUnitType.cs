/*
 * Enumerates which throughput rate unit set applies, from base units only to all units, with a
 * String attribute key per choice; its four members parallel the four unit enums.
 */
using System;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public enum ThroughputRateUnitType
    {
        [String(@"StringThroughputBaseRateUnit")]
        BaseRateUnits,
        [String(@"StringThroughputBaseRateUnitPlusframeps")]
        BaseRateUnitsPlusframeps,
        [String(@"StringThroughputBaseRateUnitPlusGbps")]
        BaseRateUnitPlusGbps,
        [String(@"StringThroughputAllRateUnit")]
        AllRateUnits
    };
}
