namespace Ralsanex.Kernos.Windows.Controls
{
    public enum EPassFailIndicatorStatus
    {
        None,
        Pass,
        Fail
    }
}
