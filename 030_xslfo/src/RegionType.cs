/// <summary>
/// Kind of a page region, given as a number when the region is made: the index of its region
/// element in the simple page master (0 before, 1 after, 2 start, 3 end, 4 body), or a footnote area.
/// It is an int value: the code passes and compares plain numbers for it.
/// </summary>
internal struct RegionType {
    public const int Before = 0;
    public const int After = 1;
    public const int Start = 2;
    public const int End = 3;
    public const int Body = 4;
    public const int Footnote = 5;
    public const int FootnoteSeparator = 6;
    private readonly int value;
    private RegionType(int value) { this.value = value; }
    public static implicit operator RegionType(int value) { return new RegionType(value); }
    public static implicit operator int(RegionType o) { return o.value; }
    public override string ToString() { return value.ToString(); }
}
