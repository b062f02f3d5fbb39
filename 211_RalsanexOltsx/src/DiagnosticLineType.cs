namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Kind of a line of a diagnostic text.
    /// </summary>
    public enum DiagnosticLineType
    {
        Common,
        Header,
    }
}
