/// <summary>
/// String constants for three line stacking strategy values; the private constructor prevents
/// creating instances.
/// </summary>
internal class LineStackingStrategy {
    private LineStackingStrategy() {
    }

    public static readonly string FontHeight = "font-height";

    public static readonly string MaxHeight = "max-height";

    public static readonly string LineHeight = "line-height";


}
