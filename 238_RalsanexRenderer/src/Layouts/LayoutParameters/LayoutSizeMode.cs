namespace Ralsanex.Renderer.Layouts.LayoutParameters
{
    /// <summary>
    /// Fixed takes a set size, Percent a share of the parent, and Auto sizes to the content.
    /// </summary>
    public enum LayoutSizeMode
    {
        Fixed,
        Percent,
        Auto,

        // Names the OLM and OTDR views (239, 240) give the same modes: a scaled pixel size (Absolute, LayoutDependent), a
        // share of the parent (Percentage), and a size taken from the space left (AutoSize, Split, Float,
        // LayoutIndependent).
        Absolute = Fixed,
        LayoutDependent = Fixed,
        Percentage = Percent,
        AutoSize = Auto,
        Split = Auto,
        Float = Auto,
        LayoutIndependent = Auto
    }
}
