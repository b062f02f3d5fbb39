namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E4 alarm flags
    /// </summary>
    public enum E4AlarmType
    {
        /// <summary>
        /// AIS alarms
        /// </summary>
        Ais,

        /// <summary>
        /// Rai alarms
        /// </summary>
        Rai,

        /// <summary>
        /// Lof alarms
        /// </summary>
        Lof
    }
}
