/// <summary>
/// A colour-key mask (ibex:mask): samples whose red, green and blue lie within these ranges are
/// not painted.
/// </summary>
internal class SoftMask
{
    public int redMin;
    public int redMax;
    public int greenMin;
    public int greenMax;
    public int blueMin;
    public int blueMax;
}
