/*
 * Activities a progress display can report, from Help through the connection kinds to Finish.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum ProgressActivity
    {
        Help,
        SuiStartup,
        SuiInitialization,
        LocalConnection,
        ManagementConnection,
        RemoteConnection,
        DemoModeConnection,
        Finish
    }
}
