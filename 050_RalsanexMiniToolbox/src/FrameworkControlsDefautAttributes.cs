namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Default font of the toolbox's status strip labels (the Kernos controls' Tahoma).
    /// </summary>
    public static class FrameworkControlsDefautAttributes
    {
        public const string FrameworkControlsDefaultFontName = "Tahoma";
        public const float BatteryIndicatorDefaultFontSize = 9.0f;
    }
}
