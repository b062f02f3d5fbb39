namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Linear APS bridged channel number, the sixteen channel identifiers in order.
    /// </summary>
    public enum ApsLinearProtectedChannelId
    {
        NEZero,
        NEOne,
        NETwo,
        NEThree,
        NEFour,
        NEFive,
        NESix,
        NESeven,
        NEEight,
        NENine,
        NETen,
        NEEleven,
        NETwelve,
        NEThirteen,
        NEFourteen,
        NEFifteen
    }
}
