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
        PassFailOnly,
        // The names 116's global status presenter uses.
        AlarmOnly = AlarmStatusOnly,
        PassFailAndAlarm = PassFailAndAlarmStatus,
        // The two-row names 095's global status page compares with.
        TestPassFail = PassFailAndAlarmStatus,
        TestPassCriticalFail = AlarmStatusAndPassFail,
        // 112's global status presenter on connecting, before either row has a state: the default rows.
        NONE = PassFailAndAlarmStatus
    }
}
