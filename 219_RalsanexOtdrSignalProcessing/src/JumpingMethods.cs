namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// How the trace passes from one gain's acquisition to the next at a stitch: a linear
    /// transition over the overlap, or an average of both weighted across it, with or without
    /// inhibiting a rising normal-gain contribution. Stored as an int (the stitching method).
    /// </summary>
    internal enum JumpingMethods
    {
        LinearMethod = 0,
        SimpleAveraging = 1,
        SimpleAveragingWithInhibition = 2
    }
}
