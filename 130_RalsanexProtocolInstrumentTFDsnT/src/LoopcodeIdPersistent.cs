/*
 * Numbers the ten in-band user loopcodes from 0x00 to 0x09, one less than each user index;
 * InBandUserLoopcode4, for example, is 0x03.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopcodeIdPersistent
    {
        InBandUserLoopcode1 = 0x00,
        InBandUserLoopcode2 = 0x01,
        InBandUserLoopcode3 = 0x02,
        InBandUserLoopcode4 = 0x03,
        InBandUserLoopcode5 = 0x04,
        InBandUserLoopcode6 = 0x05,
        InBandUserLoopcode7 = 0x06,
        InBandUserLoopcode8 = 0x07,
        InBandUserLoopcode9 = 0x08,
        InBandUserLoopcode10 = 0x09,
    }
}
