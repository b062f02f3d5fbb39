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
        Alarm = AlarmOn
    }
}
