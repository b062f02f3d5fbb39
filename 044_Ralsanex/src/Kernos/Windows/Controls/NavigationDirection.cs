namespace Ralsanex.Kernos.Windows.Controls
{
    public enum NavigationDirection
    {
        Up,
        Down,
        Left,
        Right,
        // The names 107's zones use: Tab and Forward move to the next control, Shift+Tab and Backward to the previous.
        Forward = Down,
        Tab = Down,
        Backward = Up,
        ShiftTab = Up
    }
}
