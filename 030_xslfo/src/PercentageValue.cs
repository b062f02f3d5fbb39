/// <summary>
/// What a percentage is taken of: _1 says which measure (FontSize, in points, or Geometry, a
/// width or height in millipoints) and rw holds its value.
/// </summary>
internal class PercentageValue {
    public const int FontSize = 3;
    public const int Geometry = 5;
    public int _1;
    public float rw;
}
