namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumaeration for the types of PDH Signal mapping.
    /// </summary>
    public enum DsnPdhMapping
    {
        /// <summary>
        /// There is no item to map
        /// </summary>
        None,

        /// <summary>
        /// Mapping type E4
        /// </summary>
        E4,

        /// <summary>
        /// Mapping type E4 E3
        /// </summary>
        E4E3,

        /// <summary>
        /// Mapping type E4 E3 E2
        /// </summary>
        E4E3E2,

        /// <summary>
        /// Mapping type E4 E3 E2 E1
        /// </summary>
        E4E3E2E1,

        /// <summary>
        /// Mapping type E3
        /// </summary>
        E3,

        /// <summary>
        /// Mapping type E3 E2
        /// </summary>
        E3E2,

        /// <summary>
        /// Mapping type E3 E2 E1
        /// </summary>
        E3E2E1,

        /// <summary>
        /// Mapping type E2
        /// </summary>
        E2,

        /// <summary>
        /// Mapping type E2 E1
        /// </summary>
        E2E1,

        /// <summary>
        /// Mapping type E1
        /// </summary>
        E1,

        /// <summary>
        /// Mapping type DS3
        /// </summary>
        Ds3,

        /// <summary>
        /// Mapping type DS3 DS1
        /// </summary>
        Ds3Ds1,

        /// <summary>
        /// Mapping type DS3 E1
        /// </summary>
        Ds3E1,

        /// <summary>
        /// Mapping type DS1
        /// </summary>
        Ds1,

        /// <summary>
        /// DS1 tributaries carried in an STS-3 (electrical for Sts3e28Dsn1) or an STM-1 line,
        /// the mappings of a DSn dual receive test.
        /// </summary>
        Sts3Dsn1c28,
        Sts3c28Dsn1,
        Sts3e28Dsn1,
        Stm1Dsn1c21
    }
}
