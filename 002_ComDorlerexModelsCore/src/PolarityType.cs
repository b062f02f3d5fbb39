namespace Com.Dorlerex.Models.Core
{
    /// <summary>
    /// Polarity schemes with fixed values 0 to 7. Unspecified (zero) is the default and Custom is
    /// 7.
    /// </summary>
    public enum PolarityType
    {
        Unspecified = 0,
        MPO_A = 1,
        MPO_B = 2,
        MPO_C = 3,
        MPO_NorrazoPnP = 4,
        Duplex_AA = 5,
        Duplex_AB = 6,
        Custom = 7
    }
}
