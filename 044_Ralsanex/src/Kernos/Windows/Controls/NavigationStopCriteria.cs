namespace Ralsanex.Kernos.Windows.Controls
{
    public enum NavigationStopCriteria
    {
        UseTabStop,
        Always,
        Never
    }
}
