/// <summary>
/// Side of a border: 0 before, 1 end, 2 after, 3 start, as FormattingObject hands the sides to
/// its border set.
/// It is an int value: the code passes and compares plain numbers for it.
/// </summary>
internal struct BorderSide {
    public const int Before = 0;
    public const int End = 1;
    public const int After = 2;
    public const int Start = 3;
    private readonly int value;
    private BorderSide(int value) { this.value = value; }
    public static implicit operator BorderSide(int value) { return new BorderSide(value); }
    public static implicit operator int(BorderSide o) { return o.value; }
    public override string ToString() { return value.ToString(); }
}
