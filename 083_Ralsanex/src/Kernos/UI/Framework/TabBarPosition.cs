namespace Ralsanex.Kernos.UI.Framework {
    /// <summary>
    /// Top comes first, so it is the default value of this type.
    /// </summary>
    public enum TabBarPosition {
        Top,
        Bottom,
        Left,
        // No tab bar: only the selected view is shown.
        None
    }
}
