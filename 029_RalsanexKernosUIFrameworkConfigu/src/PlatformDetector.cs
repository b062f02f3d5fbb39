/*
 * Gets the platform name by asking the platform detection library for its model name, creating a
 * fresh Detection object on every call.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    [CoverageExcludeAttribute]
    public sealed class PlatformDetector : IPlatformDetector
    {
        public string GetPlatformName()
        {
            var detection = new global::Ralsanex.Kernos.Platform.Detection.Detection();
            return detection.GetPlatform().ModelName;
        }
    }
}
