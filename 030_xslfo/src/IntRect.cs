/*
 * An integer rectangle used at a scale of 1000 units per unit; every operation uses integer
 * arithmetic.
 */
using System;

internal struct IntRect {
    public Int32 Left; //left
    public Int32 Top; //top
    public Int32 Right; //right
    public Int32 Bottom; //bottom

    /// <summary>
    /// Signed, so it is negative when Right is left of Left; Height is always absolute.
    /// </summary>
    public Int32 Width() {
        return this.Right - Left;
    }

    public Int32 Height() {
        return Math.Abs(this.Bottom - Top);
    }

    /// <summary>
    /// Returns a copy keeping the width and Top minus Bottom: edges 10,50,30,20 become 0,30,20,0.
    /// </summary>
    public IntRect MoveToOrigin() {
        IntRect moved = this;
        moved.Right = moved.Right - moved.Left;
        moved.Left = 0;
        moved.Top = moved.Top - moved.Bottom;
        moved.Bottom = 0;
        return moved;
    }

    /// <summary>
    /// Each edge ends as a multiple of 1000; the integer division runs before the cast to Double,
    /// so 1999 gives 1 and then 1000.
    /// </summary>
    public void RoundToThousands(Int32 digits) {
        this.Right = ((Int32)(Math.Round((Double)(this.Right / 1000), digits))) * 1000;
        Left = ((Int32)(Math.Round((Double)(Left / 1000), digits))) * 1000;
        Top = ((Int32)(Math.Round((Double)(Top / 1000), digits))) * 1000;
        this.Bottom = ((Int32)(Math.Round((Double)(this.Bottom / 1000), digits))) * 1000;
    }

    /// <summary>
    /// Integer division truncates toward zero: 1999 becomes 1 and -1999 becomes -1.
    /// </summary>
    public IntRect ScaleDown() {
        IntRect scaled = this;
        scaled.Right = scaled.Right / 1000;
        scaled.Left = scaled.Left / 1000;
        scaled.Top = scaled.Top / 1000;
        scaled.Bottom = scaled.Bottom / 1000;
        return scaled;
    }
}
