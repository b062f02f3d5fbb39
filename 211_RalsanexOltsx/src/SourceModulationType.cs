namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Modulation of a light source.
    /// </summary>
    public enum SourceModulationType
    {
        None,
        Sine,
        Triangular,
    }
}
