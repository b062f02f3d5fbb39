namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Ring APS source node, the sixteen node identifiers in order.
    /// </summary>
    public enum ApsRingSourceNodeId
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
