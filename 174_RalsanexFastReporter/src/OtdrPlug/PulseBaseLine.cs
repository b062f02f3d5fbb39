namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// How the OTDR reports show a pulse (OtdrProperties.PulseBaseLine): as a time, or as the length of fiber it
    /// covers. The values are those of <see cref="PreferencesConstants.Time"/> and <see cref="PreferencesConstants.Distance"/>.
    /// </summary>
    public enum PulseBaseLine : byte
    {
        Time = PreferencesConstants.Time,
        Length = PreferencesConstants.Distance
    }
}
