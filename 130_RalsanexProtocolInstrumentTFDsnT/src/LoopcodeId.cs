/*
 * Numbers every loopcode from 1 to 29, in-band codes first (1 to 14) and out-band codes after (15
 * to 29), so a range check on the value tells the two groups apart.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopcodeId
    {
        /// <summary>
        /// No member is 0, so a default-initialized LoopcodeId matches no named loopcode.
        /// </summary>
        InBandCsu = 1,
        InBandNiuFacility1 = 2,
        InBandNiuFacility2 = 3,
        InBandNiuFacility3 = 4,
        InBandUserLoopcode1 = 5,
        InBandUserLoopcode2 = 6,
        InBandUserLoopcode3 = 7,
        InBandUserLoopcode4 = 8,
        InBandUserLoopcode5 = 9,
        InBandUserLoopcode6 = 10,
        InBandUserLoopcode7 = 11,
        InBandUserLoopcode8 = 12,
        InBandUserLoopcode9 = 13,
        InBandUserLoopcode10 = 14,
        OutBandLineLoopback = 15,
        OutBandPayloadLoopback = 16,
        OutBandNetworkUse = 17,
        OutBandIsdnLoopback = 18,
        OutBandCiCsuLoopback = 19,
        OutBandUserLoopcode1 = 20,
        OutBandUserLoopcode2 = 21,
        OutBandUserLoopcode3 = 22,
        OutBandUserLoopcode4 = 23,
        OutBandUserLoopcode5 = 24,
        OutBandUserLoopcode6 = 25,
        OutBandUserLoopcode7 = 26,
        OutBandUserLoopcode8 = 27,
        OutBandUserLoopcode9 = 28,
        OutBandUserLoopcode10 = 29,
    }
}
