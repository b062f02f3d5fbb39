/// <summary>
/// Orientation of an area in degrees counter-clockwise (0, 90, 180, 270). A line's progression
/// direction names the same angles: left-to-right text is upright, bottom-to-top text is turned 90.
/// It is an int value: the code passes and compares plain numbers for it.
/// </summary>
internal struct Orientation {
    public const int Rotate0 = 0;
    public const int Rotate90 = 90;
    public const int Rotate180 = 180;
    public const int Rotate270 = 270;
    public const int LeftToRight = 0;
    public const int BottomToTop = 90;
    public const int RightToLeft = 180;
    public const int TopToBottom = 270;
    private readonly int value;
    private Orientation(int value) { this.value = value; }
    public static implicit operator Orientation(int value) { return new Orientation(value); }
    public static implicit operator int(Orientation o) { return o.value; }
    public override string ToString() { return value.ToString(); }
}
