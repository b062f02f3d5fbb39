namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Verdict of a value, a fiber or a file (see PassFailExtensions.Resolve for their priority).
    /// </summary>
    public enum PassFail
    {
        Unknown = 0,
        Pass,
        Fail,
        ValueMissing,
        UnderEstimated,
    }
}
