namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration for the types of background traffic when using unframed PDH signal mapping.
    /// </summary>
    public enum DsnPdhBackgroundTraffic
    {
        /// <summary>
        /// Unframed All Ones.
        /// </summary>
        UnframedAllOnes,

        /// <summary>
        /// Unframed All Zeros.
        /// </summary>
        UnframedAllZeros
    } ;
}
