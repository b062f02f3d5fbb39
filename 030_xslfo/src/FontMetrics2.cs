/// <summary>
/// What the TrueType 'head' table gives: units per em, the font bounding box and the loca format
/// (Leading: 0 for short offsets, 1 for long).
/// </summary>
internal class FontMetrics2 : System.ICloneable
{
    private int unitsPerEm = 1000;
    public int BoundingBoxLeft;
    public int BoundingBoxRight;
    public int BoundingBoxBottom;
    public int BoundingBoxTop;
    public int Ascent;
    public int Descent;
    public int Leading;

    public void SetUnitsPerEm(int value)
    {
        unitsPerEm = value <= 0 ? 1000 : value;
    }

    /// <summary>
    /// A value in font units as thousandths of an em.
    /// </summary>
    public int ToThousandths(int value)
    {
        return (int)((long)value * 1000 / unitsPerEm);
    }

    public object Clone()
    {
        return MemberwiseClone();
    }
}
