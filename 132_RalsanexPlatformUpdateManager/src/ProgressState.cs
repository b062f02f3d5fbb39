/*
 * Progress states: start, a running step per initialization or connection kind, then finish,
 * error, abort or none.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum ProgressState
    {
        Start,
        SuiInitializationInProgres,
        LocalConnectionInProgres,
        ManagementConnectionInProgres,
        RemoteConnectionInProgres,
        Finish,
        Error,
        Abort,
        None
    }
}
