namespace Ralsanex.Kernos.Windows.Controls
{
    public enum XHistoryState
    {
        NotAvailable,
        HistoryOff,
        HistoryOn,
        AlarmOn,
        Blinking
    }
}
