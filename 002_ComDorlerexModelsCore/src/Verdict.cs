namespace Com.Dorlerex.Models.Core
{
    /// <summary>
    /// None is the default both for null JSON and for unrecognised text.
    /// </summary>
    public enum Verdict
    {
        None = 0,
        Pass = 1,
        Fail = 2,
        Unknown = 3,
        Undetermined = 4,
        Warning = 5,
        Untested = 6,
        // Inspection verdicts of fibre inspection results (177): referred for cleaning and re-inspection, not inspected.
        Refer = 7,
        Noinspection = 8,
        // Result statuses of the OPM/PPM1 files as the OLTS file model (173) reads them: all good or passed, failed, not
        // started or not tested (no verdict yet), not set.
        All_Good = Pass, Passed = Pass, Failed = Fail, NotStarted = Untested, NotTested = Untested, NotSet = None,
        // The FIP plug-in (158): a zone skipped, a criterion not decided, a fiber without result (not applicable).
        Skip = Untested, Undecided = Undetermined, Na = Undetermined,
        // The PPM/OPM plug-in (154): no verdict available.
        Unavailable = Unknown
    }
}
