namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Verdict of a zone in the probe result page: Unknown while the zone is not analysed.
    /// </summary>
    public enum PassFail
    {
        Unknown,
        Pass,
        Fail,
    }
}
