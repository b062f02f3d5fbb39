/*
 * Supplies the current platform's name as a string for callers to match.
 */
namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    public interface IPlatformDetector
    {
        string GetPlatformName();
    }
}
