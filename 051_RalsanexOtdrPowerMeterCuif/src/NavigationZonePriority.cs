namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// Zone priorities of the plug-in's navigable zones; a lower priority is activated first (the
    /// threshold view uses 1, the power meter view 2).
    /// </summary>
    public static class NavigationZonePriority
    {
        public const int Medium = 2;
    }
}
