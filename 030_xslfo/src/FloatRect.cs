/*
 * A rectangle of Single edges, used at a scale of 1000 units per unit.
 */
using System;

internal struct FloatRect {
    public Single Left; //left
    public Single Top; //top
    public Single Right; //right
    public Single Bottom; //bottom

    /// <summary>
    /// Signed, so it is negative when Right is left of Left, while Height is always absolute.
    /// </summary>
    public Single Width() {
        return this.Right - Left;
    }

    public Single Height() {
        return Math.Abs(this.Bottom - Top);
    }

    /// <summary>
    /// Returns a copy keeping the same width and Top minus Bottom, e.g. edges 10,50,30,20 (left,
    /// top, right, bottom) become 0,30,20,0.
    /// </summary>
    public FloatRect MoveToOrigin() {
        FloatRect moved = this;
        moved.Right = moved.Right - moved.Left;
        moved.Left = 0;
        moved.Top = moved.Top - moved.Bottom;
        moved.Bottom = 0;
        return moved;
    }
    /// <summary>
    /// Mutates in place, so calling it on a struct copy leaves the original unchanged; with digits
    /// 1, Right 1234 becomes 1.234, then 1.2, then 1200.
    /// </summary>
    public void RoundToThousands(Int32 digits) {
        this.Right = ((Single)(Math.Round((this.Right / 1000), digits))) * 1000;
        Left = ((Single)(Math.Round((Left / 1000), digits))) * 1000;
        Top = ((Single)(Math.Round((Top / 1000), digits))) * 1000;
        this.Bottom = ((Single)(Math.Round((this.Bottom / 1000), digits))) * 1000;
    }
    public FloatRect ScaleDown() {
        FloatRect scaled = this;
        scaled.Right = scaled.Right / 1000;
        scaled.Left = scaled.Left / 1000;
        scaled.Top = scaled.Top / 1000;
        scaled.Bottom = scaled.Bottom / 1000;
        return scaled;
    }
}
