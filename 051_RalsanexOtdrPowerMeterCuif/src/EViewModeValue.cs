namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// Tab orders of the plug-in's pages on the host's tab bar (lower first).
    /// </summary>
    public static class EViewModeValue
    {
        /// <summary>The setup pages (preferences, thresholds).</summary>
        public const int Setup = 1;
    }
}
