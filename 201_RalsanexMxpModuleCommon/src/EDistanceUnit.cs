namespace Ralsanex.Mxp.Module.Common
{
    /// <summary>
    /// Distance units of the exported images and summaries; Kft is thousands of feet.
    /// </summary>
    public enum EDistanceUnit
    {
        Km,
        M,
        Mi,
        Ft,
        Kft
    }
}
