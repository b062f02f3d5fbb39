namespace Ralsanex.Kernos.UI.Framework {
    /// <summary>
    /// Where a tab workspace's tab bar stands in the keypad navigation of its zones: its value is
    /// the tab bar's zone priority, so Start makes the tab bar the first zone reached.
    /// </summary>
    public enum TabPageRelativeNavigationTabStop {
        Start = 0
    }
}
