/// <summary>
/// Conversions of an orientation. Layout calls an area sideways when its blocks stack along the
/// page's vertical axis, which is at 0 and 180 degrees.
/// </summary>
partial class ReferenceOrientationHelper {
    public static bool IsQuarterTurn(Orientation a) {
        return ToDegrees(a) % 180 == 0;
    }

    /// <summary>
    /// Degrees in 0..359.
    /// </summary>
    public static int ToDegrees(Orientation a) {
        int degrees = ((int)a) % 360;
        if (degrees < 0) {
            degrees += 360;
        }
        return degrees;
    }

    /// <summary>
    /// 0 for text running left to right, then 1, 2 and 3 for each further quarter turn.
    /// </summary>
    public static int GetDirection(Orientation a) {
        return ToDegrees(a) / 90;
    }

    /// <summary>
    /// True when the object's orientation stacks its blocks along another axis than its parent's.
    /// </summary>
    public static bool DiffersFromOrientation(FormattingObject a, Orientation orientation) {
        FormattingObject parent = a.getParent();
        if (parent == null) {
            return false;
        }
        return AreOrientationsDifferent(parent.absoluteOrientation, orientation);
    }

    /// <summary>
    /// The lr-tb and rl-tb writing modes write lines horizontally.
    /// </summary>
    public static bool IsHorizontal(string writingMode) {
        return writingMode == null || writingMode.EndsWith("-tb") || "lr".Equals(writingMode) || "rl".Equals(writingMode);
    }
}
