namespace Ralsanex.Kernos.Windows.Controls
{
    public enum NavigationDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
