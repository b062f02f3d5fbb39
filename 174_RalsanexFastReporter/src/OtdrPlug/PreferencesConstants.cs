namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The unit texts of the OTDR summary and event tables, and the two pulse baselines a project names
    /// (OtdrProperties.PulseBaseline: 0 shows pulses as a time, 1 as a distance).
    /// </summary>
    public static class PreferencesConstants
    {
        public const string dB = "dB";
        public const string Percentage = "%";
        public const string Meter = "m";
        public const string Foot = "ft";
        public const string Microsecond = "µs";
        public const string Nanosecond = "ns";
        public const string nm = "nm";
        public const string NoUnits = "";
        public const string Slash = "/";

        public const int Time = 0;
        public const int Distance = 1;
    }
}
