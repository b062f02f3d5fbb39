namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Injection mode for DS3 alarms and errors
    /// </summary>
    public enum Ds3InjectionMode
    {
        /// <summary>
        /// Numeric values are given explicitly, so they stay fixed if members are reordered.
        /// </summary>
        Continuous = 0,
        Manual = 1,
    }

    /// <summary>
    /// Constants describing the E0/DS0 payload content
    /// </summary>
    public static class E0Ds0Contants
    {
        /// <summary>
        /// The string values themselves are what get compared, so renaming a constant's value
        /// changes behaviour.
        /// </summary>
        public const string None = "None";
        public const string Pattern = "Pattern";
        public const string Idle = "Idle";
        public const string Tone = "Tone";
    }

    /// <summary>
    /// Available views for the received FDL information
    /// </summary>
    public enum FdlRxViews
    {
        /// <summary>
        /// Numeric values are given explicitly, so they stay fixed if members are reordered.
        /// </summary>
        ReportCount = 0,
        EventCount = 1,
    }
}
