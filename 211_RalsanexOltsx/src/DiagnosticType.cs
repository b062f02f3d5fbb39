namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Type of a diagnostic.
    /// </summary>
    public enum DiagnosticType
    {
        Unspecified,
    }
}
