/// <summary>
/// Plain holder of a label, a precedence, a minimum and a maximum.
/// </summary>
internal class LengthSpec {
    public string Label;

    public float Precedence;

    public float Minimum;

    public float Maximum;
}
