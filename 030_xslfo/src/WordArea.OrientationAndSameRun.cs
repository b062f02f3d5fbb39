partial class WordArea {
    private Orientation orientation;
}
partial class WordArea {
    /// <summary>
    /// True when the other word comes from the same source run (same sub-priority) on the same
    /// line (same vertical offset), so both can be written in one text run.
    /// </summary>
    public bool IsSameRun(WordArea other) {
        if (other == null) {
            return false;
        }
        return getSubPriority() == other.getSubPriority() && GetYOffset() == other.GetYOffset();
    }
}
