/// <summary>
/// Kind of a property's specified value: a unit for lengths, or the kind of a keyword, number,
/// colour or compound value. Property classes also set it from plain numbers: 1 for a keep group,
/// 7 for a real number, 18 to 21 for the compound lengths.
/// </summary>
internal struct PropertyKind {
    public const int Unspecified = 0;
    public const int Compound = 1;
    public const int Number = 2;
    public const int Boolean = 3;
    public const int Enumeration = 4;
    public const int Color = 5;
    public const int Real = 7;
    public const int Percentage = 8;
    public const int Mps = 9;
    public const int Pixel = 10;
    public const int Pica = 11;
    public const int Inch = 12;
    public const int Centimeter = 13;
    public const int Millimeter = 14;
    public const int Point = 15;
    public const int Em = 16;
    public const int Expression = 17;
    public const int LengthDiscard = 18;
    public const int LengthConditional = 19;
    public const int BorderWidth = 20;
    public const int SpacePair = 21;
    private readonly int value;
    private PropertyKind(int value) { this.value = value; }
    public static implicit operator PropertyKind(int value) { return new PropertyKind(value); }
    public static implicit operator int(PropertyKind k) { return k.value; }
    public override string ToString() { return value.ToString(); }
}
