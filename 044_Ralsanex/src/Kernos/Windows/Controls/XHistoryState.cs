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
        Alarm = AlarmOn,
        // 116's global status presenter: an error present, no error but a history, no error and no
        // history, and nothing known yet.
        ErrorPresent = AlarmOn,
        NoErrorPresentWithHistory = HistoryOn,
        NoErrorPresentWithoutHistory = HistoryOff,
        Off = HistoryOff,
        NoHistoryAndNoError = NotAvailable,
        // 112's global status presenter: a current alarm, a history only, neither, and nothing known yet.
        Exist = AlarmOn,
        Hidden = HistoryOn,
        Visible = HistoryOff,
        Evaluating = NotAvailable,
        // The names 107's alarm views use.
        NoHistory = HistoryOff,
        Idle = HistoryOff,
        NoAlarm = HistoryOff,
        Inactive = NotAvailable,
        Invisible = NotAvailable,
        Unused = NotAvailable,
        History0 = HistoryOn
    }
}
