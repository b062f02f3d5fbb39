/// <summary>
/// What a percentage of a length property is taken of, given as a number by the property
/// classes: 0 the width and 1 the height of the containing block (unless the property has its
/// own rule), 2 the font size, 3 the line height.
/// </summary>
internal struct ReferenceTarget {
    public const int None = 0;
    public const int Block = 1;
    public const int FontSize = 2;
    public const int Baseline = 3;
    private readonly int value;
    private ReferenceTarget(int value) { this.value = value; }
    public static implicit operator ReferenceTarget(int value) { return new ReferenceTarget(value); }
    public static implicit operator int(ReferenceTarget r) { return r.value; }
    public override string ToString() { return value.ToString(); }
}
