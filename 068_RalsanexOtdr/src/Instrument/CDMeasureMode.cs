namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// How a measure of Configuration5700 is run. The serialized configuration stores it as an
    /// integer, and a configuration saved without it reads 0, the automatic mode.
    /// </summary>
    public enum CDMeasureMode
    {
        Automatic,
        Manual,
    }
}
