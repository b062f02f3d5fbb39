namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Outcome of a stitch position search of <see cref="StitchAlgorithms"/>.
    /// </summary>
    public enum StitchStatus
    {
        NoStitchPoint,
        NewStitchPoint,
        StitchPointAlreadyFound
    }
}
