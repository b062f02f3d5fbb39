/*
 * Mutable pair of long bounds with a copy constructor and a shallow Clone.
 */
using System;

internal class LongRange : ICloneable {
    public long RangeStart;
    public long RangeEnd;

    public LongRange() {
    }

    /// <summary>
    /// A null source leaves both bounds at zero.
    /// </summary>
    public LongRange(LongRange other) {
        if (other != null) {
            RangeStart = other.RangeStart;
            RangeEnd = other.RangeEnd;
        }
    }

    public object Clone() {
        return MemberwiseClone();
    }
}
