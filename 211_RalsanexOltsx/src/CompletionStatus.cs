namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Whether a measurement was completed.
    /// </summary>
    public enum CompletionStatus
    {
        NotDone,
        Done,
    }
}
