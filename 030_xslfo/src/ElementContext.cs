/// <summary>
/// Which kind of table element a border belongs to when collapsed borders are resolved; the
/// resolver gives it as a number: 0 cell, 1 row, 3 body, 4 table.
/// </summary>
internal struct ElementContext {
    public const int Cell = 0;
    public const int Row = 1;
    public const int Body = 3;
    public const int Table = 4;
    private readonly int value;
    private ElementContext(int value) { this.value = value; }
    public static implicit operator ElementContext(int value) { return new ElementContext(value); }
    public static implicit operator int(ElementContext e) { return e.value; }
    public override string ToString() { return value.ToString(); }
}
