namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E2 alarm flags
    /// </summary>
    public enum E2AlarmType
    {
        /// <summary>
        /// AIS alarms
        /// </summary>
        Ais,

        /// <summary>
        /// RAI alarms
        /// </summary>
        Rai,

        /// <summary>
        /// LOF alarms
        /// </summary>
        Lof
    }
}
