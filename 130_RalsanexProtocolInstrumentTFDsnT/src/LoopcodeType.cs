/*
 * Two loopcode kinds; InBand is 0 and therefore the default.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum LoopcodeType
    {
        InBand = 0,
        OutBand = 1,
    }
}
