namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible DS3 alarm flags
    /// </summary>
    public enum Ds3AlarmType
    {
        /// <summary>
        /// AIS alarms
        /// </summary>
        Ais,

        /// <summary>
        /// RDI alarms
        /// </summary>
        Rdi,

        /// <summary>
        /// OOF alarms
        /// </summary>
        Oof,

        /// <summary>
        /// IDLE alarms
        /// </summary>
        Idle,

        /// <summary>
        /// Frame Mismatch alarms
        /// </summary>
        FrameMismatch
    }
}
