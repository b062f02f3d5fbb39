namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// What a <see cref="StatusStripDateTimeItem"/> shows.
    /// </summary>
    public enum EDisplayDateTime
    {
        DisplayNothing,
        DisplayTime
    }
}
