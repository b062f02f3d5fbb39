namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// UI constants of the application builder: the platform whose screen takes the wide (673 pixel) zones.
    /// </summary>
    internal static class UIConstants
    {
        /// <summary>
        /// The wide-screen platform
        /// </summary>
        public const SupportedUIPlatform SCREEN = SupportedUIPlatform.FTB1;
    }
}
