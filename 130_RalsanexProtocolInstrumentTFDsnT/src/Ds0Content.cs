namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumeration to describe the DS0 Content type.
    /// </summary>
    public enum Ds0Content
    {
        /// <summary>
        /// Content corresponding to none is set
        /// </summary>
        None,

        /// <summary>
        /// Content corresponding to Pattern is set
        /// </summary>
        Pattern,

        /// <summary>
        /// Content corresponding to Idle is set
        /// </summary>
        Idle,

        /// <summary>
        /// Content corresponding to Tone is set
        /// </summary>
        Tone
    }
}
