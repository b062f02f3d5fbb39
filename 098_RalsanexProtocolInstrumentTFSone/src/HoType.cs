namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// High-order container. Members are in size order within each standard, SONET before SDH,
    /// with Sonet_Max between them: SonetSdhUtil and TFSonetSdhHoPositionUtil compare values.
    /// </summary>
    public enum HoType
    {
        None = 0,
        Sts1 = 10,
        Sts3c = 20,
        Sts12c = 30,
        Sts48c = 40,
        Sts192c = 50,
        Sts768c = 60,
        Sonet_Max = 65,
        Au3 = 70,
        Au4 = 80,
        Au44c = 90,
        Au416c = 100,
        Au464c = 110,
        Au4256c = 120,

        /// <summary>
        /// The same types under the names the instrument code gives them: the numbered forms of its mapping
        /// tables (Ho1 to Ho6 the STS-1 to STS-768c paths, Ho7 to Ho12 the AU-3 to AU-4-256c paths in this order)
        /// and the spelled forms of its canvas, hardware and interconnect tables (VC-3 and VC-4 the paths of an AU-3
        /// and an AU-4).
        /// </summary>
        Ho1 = Sts1, Ho2 = Sts3c, Ho3 = Sts12c, Ho4 = Sts48c, Ho5 = Sts192c, Ho6 = Sts768c,
        Ho7 = Au3, Ho8 = Au4, Ho9 = Au44c, Ho10 = Au416c, Ho11 = Au464c, Ho12 = Au4256c,
        Sts3 = Sts3c, Sts12 = Sts12c, Sts48 = Sts48c, Sts192 = Sts192c, Sts768 = Sts768c,
        Au4_4c = Au44c, Au4_16c = Au416c, Au4_64c = Au464c, Au4_256c = Au4256c,
        AU3 = Au3, AU4 = Au4, STS1 = Sts1, STS3c = Sts3c, VC3 = Au3, VC4 = Au4, AU4_4C = Au44c, AU4_16C = Au416c, AU4_64C = Au464c, AU4_256C = Au4256c,

        /// <summary>
        /// The other names of the factory's high-order list and the hardware configuration's map, which name the
        /// twelve types once each: the SONET paths, which the AU names leave out, in size order.
        /// </summary>
        AU3_3V3 = Sts1, AU3_7V3 = Sts3c, AU3_21V3 = Sts12c, AU3_24V3 = Sts48c, AU3_28V3 = Sts192c, AU3_84V3 = Sts768c,

        // Name 107 (Client.SonetSdh) gives the absence of a high-order path.
        Disabled = None
    }
}
