using System.Globalization;

namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// On a Chinese system the product is activated without a TestFlow sign-in: the About box and the
    /// telemetry then name the activation "Chinese OS" rather than the USB key.
    /// </summary>
    internal static class ChineseOperatingSystemLoginService
    {
        internal static bool IsChineseOperatingSystem()
        {
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "zh";
        }
    }
}
