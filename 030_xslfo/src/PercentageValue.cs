/// <summary>
/// What a percentage is taken of: measure says which (FontSize, in points, or Geometry, a
/// width or height in millipoints) and value holds its size.
/// </summary>
internal class PercentageValue {
    public const int FontSize = 3;
    public const int Geometry = 5;
    public int measure;
    public float value;
}
