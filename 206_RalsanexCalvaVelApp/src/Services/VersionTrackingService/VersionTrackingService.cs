/*
 * Reports whether this launch is the first ever or the first since the app version changed; Track
 * must run before the flags are read.
 */
namespace Ralsanex.CalvaVel.App.Services.VersionTrackingService;

public class VersionTrackingService : IVersionTrackingService
{
    public bool isFirstLaunchEverOrFirstLaunchSinceUpdate()
    {
        Microsoft.Maui.ApplicationModel.VersionTracking.Track();
        if (Microsoft.Maui.ApplicationModel.VersionTracking.IsFirstLaunchEver 
            || Microsoft.Maui.ApplicationModel.VersionTracking.IsFirstLaunchForCurrentVersion)
        {
            return true;
        }
        return false;
    }
}
