namespace Ralsanex.Kernos.Windows.Controls
{
    public enum XHistoryState
    {
        NotAvailable,
        HistoryOff,
        HistoryOn,
        AlarmOn,
        Blinking,
        // Other names under which callers set the same states.
        None = NotAvailable,
        Clear = HistoryOff,
        Ok = HistoryOff,
        Set = HistoryOn,
        SetSinceLastReset = HistoryOn,
        History = HistoryOn,
        Alarm = AlarmOn
    }
}
