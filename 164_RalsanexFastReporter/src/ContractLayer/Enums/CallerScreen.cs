/*
 * Names the screen that made a call: the main screen or login.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum CallerScreen
    {
        Main,
        Login
    }
}
