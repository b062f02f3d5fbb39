namespace Ralsanex.Protocol.Services.UI.Controls
{
    /// <summary>
    /// Specifies the alarm state of a display.
    /// </summary>
    public enum AlarmStateEnum
    {
        /// <summary>
        /// There is no alarm.
        /// </summary>
        NoAlarm,

        /// <summary>
        /// There is an alarm right now.
        /// </summary>
        CurrentlyInAlarm,

        /// <summary>
        /// There was an alarm previously.
        /// </summary>
        PreviouslyInAlarm
    }
}
