namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Role of the unit a result was measured from.
    /// </summary>
    public enum UnitRole
    {
        Main,
        Remote,
        PonA,
        // The PPM plug-in (154) validates a power meter measurement from the local unit, the main one.
        Local = Main,
        // The OLTS controls (212) show the role of the unit chosen by the measurement, and store Default as Main.
        Auto = 3,
        Default = Auto,
    }
}
