/*
 * Callback type for main-view refresh notifications, used by the RefreshMainViewStatus event.
 */
using UpdateManager.Definitions;
using UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.Services
{
    public delegate void MainViewRefreshEventHandler(RefreshStatusEventArg e);
}
