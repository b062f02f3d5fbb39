namespace Ralsanex.Kernos.Windows.Controls
{
    public enum HistoryMode
    {
        OnOff,
        Fixed,
        DualMode,
        // 095's global status page: no history of its own, so the history strip shows the state
        // as the two-state mode draws it.
        AlwaysOff = OnOff,
        // 018's alarm and error lists: a history kept until the user clears it.
        Manual = Fixed,
        // The names 107's alarm list views use.
        History = DualMode,
        FreshHistory = DualMode,
        Latching = DualMode,
        Automatic = DualMode,
        IndicatorAndState = DualMode,
        AlarmState = DualMode,
        OnDominant = DualMode,
        Off = OnOff,
        OffOnReset = OnOff,
        Basic = OnOff,
        Filtered = Fixed,
        FullSegment = Fixed,
        Rows = Fixed,
        Vertical = Fixed
    }
}
