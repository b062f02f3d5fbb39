namespace Ralsanex.Kernos.Windows.Controls
{
    public enum NavigationStopCriteria
    {
        UseTabStop,
        Always,
        Never,
        /// <summary>
        /// A navigation stop whatever its TabStop says, like Always.
        /// </summary>
        RightStop,
        // The name 116's test timer page sets on its duration combo box; the list box navigation
        // itself moves between items, so the stop follows the TabStop as by default.
        LastItemOrFirstItemIsSelected = UseTabStop,
        // The names 095's and 107's combo boxes set, in the same sense.
        Both = UseTabStop,
        AfterFirstOrLastElement = UseTabStop,
        // The names 018's pattern pages set, in the same sense.
        WithinTabGroup = UseTabStop,
        SelectionChanged = UseTabStop,
        // The names 107's navigable zones use.
        Wrap = UseTabStop,
        BottomOrTop = UseTabStop,
        NoSelectableObjectsFound = UseTabStop,
        Focusable = UseTabStop,
        NavigationStopsOnControlActivation = UseTabStop
    }
}
