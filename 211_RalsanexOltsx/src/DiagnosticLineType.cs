namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Kind of a line of a diagnostic text.
    /// </summary>
    public enum DiagnosticLineType
    {
        Common,
        Header,
        // The colours of the diagnostic lines in the OLTS controls (212).
        None, Pass, Warning, Fail, Wording,
    }
}
