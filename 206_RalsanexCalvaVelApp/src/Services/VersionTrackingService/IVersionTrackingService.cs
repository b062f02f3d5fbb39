namespace Ralsanex.CalvaVel.App.Services.VersionTrackingService;
/// <summary>
/// Version tracking from Microsoft.Maui
/// </summary>
public interface IVersionTrackingService
{
    /// <summary>
    /// Check if the current app is the firslaunch ever in the device or the firstlaunch after the update.
    /// </summary>
    /// <returns>Boolean information if it is the first launch to ensure data migration</returns>
    bool isFirstLaunchEverOrFirstLaunchSinceUpdate();
}
