namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Which rows a <see cref="GlobalStatusIndicator"/> shows, in their order: the pass/fail
    /// status, the alarm status, or both.
    /// </summary>
    public enum GlobalAlarmConfiguration
    {
        PassFailAndAlarmStatus,
        AlarmStatusAndPassFail,
        AlarmStatusOnly,
        PassFailOnly
    }
}
