namespace Ralsanex.Kernos.Windows.Controls
{
    public enum XAlarmState
    {
        NotAvailable,
        AlarmOff,
        AlarmOn,
        Blinking
    }
}
