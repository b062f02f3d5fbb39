namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible DS1 alarm flags
    /// </summary>
    public enum Ds1AlarmType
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
        /// OOF alarms
        /// </summary>
        Oof
    }
}
