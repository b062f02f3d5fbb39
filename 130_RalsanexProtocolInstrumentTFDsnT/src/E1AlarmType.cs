namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Class containing the enumeration of the possible E1 alarm flags
    /// </summary>
    public enum E1AlarmType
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
        Lof,
        /// <summary>
        /// RAI-mframe alarms
        /// </summary>
        RaiMframe,

        /// <summary>
        /// LOS-mframe alarms
        /// </summary>
        LosMframe,

        /// <summary>
        /// TS16 AIS
        /// </summary>
        Ts16Ais = 6
    }
}
