namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Helper functions for determining the combined Verdict of two Verdicts.
    /// </summary>
    public static class VerdictExtensions
    {
        /// <summary>
        /// Resolves the high-level Verdict of two Verdicts (Fail, Pass, None)
        /// </summary>
        /// <param name="v1">Verdict to combine with the other</param>
        /// <param name="v2">Verdict to combine with the other</param>
        public static Verdict ResolvePassFailUnknown(this Verdict v1, Verdict v2)
        {
            // Fail dominates, so any failing part makes the combined result fail.
            if (v1 == Verdict.Fail || v2 == Verdict.Fail)
            {
                return Verdict.Fail;
            }

            // Pass is reported only when neither side failed and at least one side passed; None
            // plus Pass gives Pass.
            if (v1 == Verdict.Pass || v2 == Verdict.Pass)
            {
                return Verdict.Pass;
            }

            return Verdict.None;
        }
    }
}
