/// <summary>
/// Minimum and maximum lengths filled in for a cell during auto column-width measurement.
/// </summary>
internal class TextLengthInfo {
    public int MinLength;
    public int MaxLength;
}
