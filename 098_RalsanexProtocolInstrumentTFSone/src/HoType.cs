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
    }
}
