namespace Ralsanex.Kernos.Windows.Controls
{
    public enum HistoryMode
    {
        OnOff,
        Fixed,
        DualMode
    }
}
