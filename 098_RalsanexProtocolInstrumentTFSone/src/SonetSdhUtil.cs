/*
 * Static lookups that classify SONET/SDH enum values and size rates and high-order paths in
 * STS-1/STM-0 timeslots. The IsSonet and IsSdh overloads rely on enum order. SONET values run from
 * after None up to Sonet_Max, and SDH values come after Sonet_Max, so a new enum member must be
 * placed on the correct side of Sonet_Max. The size and structure queries are plain dictionary
 * lookups, and any value without an entry makes the indexer throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  public static class SonetSdhUtil
  {
    /// <summary>
    /// Timeslot count per line rate. SONET and SDH rates of the same bandwidth share a count: Oc48
    /// and Stm16 both give 48, and Stm1 gives 3 because one STM-1 spans three STS-1 timeslots.
    /// </summary>
    private readonly static Dictionary<RateType, uint> RateSizeDictionary = new Dictionary<RateType, uint>()
    {
      { RateType.None, 0 },
      { RateType.Sts1e, 1 },
      { RateType.Sts3e, 3 }, 
      { RateType.Oc3, 3 },
      { RateType.Oc12, 12 },
      { RateType.Oc48, 48 },
      { RateType.Oc192, 192 },
      { RateType.Oc768, 768 },
      { RateType.Stm0e, 1 },
      { RateType.Stm1e, 3 },
      { RateType.Stm1, 3 },
      { RateType.Stm4, 12 },
      { RateType.Stm16, 48 },
      { RateType.Stm64, 192 },
      { RateType.Stm256, 768}
    };

    /// <summary>
    /// Same scheme for high-order paths. A concatenated STS-Nc gives N, and each AU-4 entry gives
    /// three times its multiplier: Au4 gives 3 and Au44c gives 12. Au3 matches Sts1 at 1.
    /// </summary>
    private readonly static Dictionary<HoType, uint> HopSizeDictionary = new Dictionary<HoType, uint>() 
    { 
      { HoType.None, 0 },
      { HoType.Sts1, 1 },
      { HoType.Sts3c, 3 },
      { HoType.Sts12c, 12 },
      { HoType.Sts48c, 48 },
      { HoType.Sts192c, 192 },
      { HoType.Sts768c, 768 },
      { HoType.Au3, 1 },
      { HoType.Au4, 3 },
      { HoType.Au44c, 12},
      { HoType.Au416c, 48 },
      { HoType.Au464c, 192 },
      { HoType.Au4256c, 768 }
    };

    /// <summary>
    /// True for mappings that carry VT or TU tributaries inside the path, such as Sts1Vt15 or
    /// Au4Tu3. False for bare or concatenated paths such as Sts3c or Au4, and for None.
    /// </summary>
    private readonly static Dictionary<SonetSdhMapping, bool> VtTuStructuredDictionary = new Dictionary<SonetSdhMapping, bool>()
      {
        { SonetSdhMapping.None, false },
        { SonetSdhMapping.Sts1, false },
        { SonetSdhMapping.Sts1Vt15, true },
        { SonetSdhMapping.Sts1Vt2, true },
        { SonetSdhMapping.Sts1Vt6, true },
        { SonetSdhMapping.Sts3c, false },
        { SonetSdhMapping.Sts12c, false },
        { SonetSdhMapping.Sts48c, false },
        { SonetSdhMapping.Sts192c, false },
        { SonetSdhMapping.Sts768c, false },
        { SonetSdhMapping.Au3, false },
        { SonetSdhMapping.Au3Tu11, true },
        { SonetSdhMapping.Au3Tu12, true },
        { SonetSdhMapping.Au3Tu2, true },
        { SonetSdhMapping.Au4, false },
        { SonetSdhMapping.Au4Tu11, true },
        { SonetSdhMapping.Au4Tu12, true },
        { SonetSdhMapping.Au4Tu2, true },
        { SonetSdhMapping.Au4Tu3, true },
        { SonetSdhMapping.Au44c, false },
        { SonetSdhMapping.Au416c, false },
        { SonetSdhMapping.Au464c, false },
        { SonetSdhMapping.Au4256c, false }
    };


    #region SONET/SDH Utility

    public static Boolean IsSonet(LoType loType)
    {
      // None gives false, and a value equal to Sonet_Max gives true, so Sonet_Max itself counts as
      // SONET.
      return LoType.None != loType && LoType.Sonet_Max >= loType;
    }

    public static Boolean IsSdh(LoType loType)
    {
      return LoType.Sonet_Max < loType;
    }

    public static Boolean IsSonet(HoType hoType)
    {
      return HoType.None != hoType && HoType.Sonet_Max >= hoType;
    }

    public static Boolean IsSdh(HoType hoType)
    {
      return HoType.Sonet_Max < hoType;
    }

    /// <summary>
    /// Only the RateType overloads are extension methods, so a rate can be tested as
    /// rate.IsSonet(). The LoType, HoType and mapping overloads must be called statically.
    /// </summary>
    public static Boolean IsSonet(this RateType rateType)
    {
      return RateType.None != rateType && RateType.Sonet_Max >= rateType;
    }

    public static Boolean IsSdh(this RateType rateType)
    {
      return RateType.Sonet_Max < rateType;
    }

    public static Boolean IsSonet(SonetSdhMapping mapping)
    {
      return SonetSdhMapping.None != mapping && SonetSdhMapping.Sonet_Max >= mapping;
    }

    public static Boolean IsSdh(SonetSdhMapping mapping)
    {
      return SonetSdhMapping.Sonet_Max < mapping;
    }

    /// <summary>
    /// Returns the table entry: Oc192 or Stm64 yields 192, and None yields 0 rather than throwing.
    /// </summary>
    public static UInt32 NbSts1Stm0Timeslots(RateType rateType)
    {
      return RateSizeDictionary[rateType];
    }

    public static UInt32 NbSts1Stm0Timeslots(HoType hoType)
    {
      return HopSizeDictionary[hoType];
    }

    public static Boolean IsVtTuStructured(SonetSdhMapping mapping)
    {
      // Throws KeyNotFoundException for any mapping missing from the table.
      return VtTuStructuredDictionary[mapping];
    }

    #endregion
  }
}
