namespace Ralsanex.Kernos.Windows.Controls
{
    public enum XAlarmState
    {
        NotAvailable,
        AlarmOff,
        AlarmOn,
        Blinking,
        // Other names under which callers set the same states.
        None = NotAvailable,
        Indeterminate = NotAvailable,
        Clear = AlarmOff,
        Ok = AlarmOff,
        Set = AlarmOn,
        Alarm = AlarmOn,
        // 116's global status and test status presenters: an error or a failed verdict raises the
        // indicator, no alarm or a passed verdict clears it, no verdict or no result leaves it neutral.
        Error = AlarmOn,
        Fail = AlarmOn,
        Pass = AlarmOff,
        Normal = AlarmOff,
        NoAlarmOrError = NotAvailable,
        NoResult = NotAvailable,
        // 095's global status page before any test has run.
        Neutral = NotAvailable,
        // 112's global status presenter: a state not known yet, no alarm.
        Evaluating = NotAvailable,
        NoAlarm = AlarmOff,
        // 018's error items.
        On = AlarmOn,
        // The names 107's alarm views use.
        NoAlarmResult = NotAvailable,
        AlarmColor = AlarmOn
    }
}
