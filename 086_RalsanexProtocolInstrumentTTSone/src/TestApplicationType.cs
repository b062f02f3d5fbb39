namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    /// <summary>
    /// Exposes the application type of the protocol.
    /// </summary>
    public enum TestApplicationType
    {
        /// <summary>
        /// Represents the Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert application type.
        /// </summary>
        SonetSdhDsnPdhBert,
        /// <summary>
        /// Represents the Ralsanex.Protocol.Instrument.TTSonetSdhBert application type.
        /// </summary>
        SonetSdhBert,
        /// <summary>
        /// Represents the DsnPdhBert application type.
        /// </summary>
        DsnPdhBert,
        /// <summary>
        /// Represents the Ralsanex.Protocol.Instrument.TTNiCsuEmulation application type.
        /// </summary>
        NiCsuEmulation,
    }
}
