namespace Com.Dorlerex.Models.Opm
{
    /// <summary>
    /// Live is value 0, so it is the default reading kind.
    /// </summary>
    public enum ReadingKind
    {
        Live,
        Min,
        Max,
        Hold,
        // The names the PPM/OPM plug-in (154) uses: the maximum, minimum, the measured (live) power.
        Maximum = Max, Minimum = Min, Measured = Live, Power = Live
    }
}
