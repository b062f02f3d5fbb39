/*
 * Gives loopcodes that can be injected codes from 0x00 to 0x10. Names shared with LoopcodeId carry
 * other numbers here, so convert between the two by name, not by a cast.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopcodeIdInjection
    {
        Line = 0x00,
        Payload = 0x01,
        Csu = 0x02,
        Facility1 = 0x03,
        Facility2 = 0x04,
        Facility3 = 0x05,
        /// <summary>
        /// For example, InBandUserLoopcode1 is 0x07 here but 5 in LoopcodeId.
        /// </summary>
        InBandUserLoopcode1 = 0x07,
        InBandUserLoopcode2 = 0x08,
        InBandUserLoopcode3 = 0x09,
        InBandUserLoopcode4 = 0x0a,
        InBandUserLoopcode5 = 0x0b,
        InBandUserLoopcode6 = 0x0c,
        InBandUserLoopcode7 = 0x0d,
        InBandUserLoopcode8 = 0x0e,
        InBandUserLoopcode9 = 0x0f,
        InBandUserLoopcode10 = 0x10,
    }
}
