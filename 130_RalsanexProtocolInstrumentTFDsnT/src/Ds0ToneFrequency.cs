namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible DS0 tone frequencies
    /// </summary>
    public enum Ds0ToneFrequency
    {
        /// <summary>
        /// Frequency of 1000 Hz
        /// </summary>
        _1000Hz,

        /// <summary>
        /// Frequency of 1004 Hz
        /// </summary>
        _1004Hz
    }
}
