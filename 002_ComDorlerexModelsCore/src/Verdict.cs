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
        Noinspection = 8
    }
}
