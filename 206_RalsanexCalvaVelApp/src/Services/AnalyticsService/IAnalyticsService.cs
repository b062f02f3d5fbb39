namespace Ralsanex.CalvaVel.App.Services.AnalyticsService;
/// <summary>
/// Represent the all the CalvaVel's analytics events that can be logged. 
/// </summary>
public enum AnalyticsEvents
{
    /// <summary>
    /// HRD Installed event
    /// </summary>
    INSTALL_HRD,
    /// <summary>
    /// Generate Tone event
    /// </summary>
    GENERATETONE,
    /// <summary>
    /// Refresh Reference event
    /// </summary>
    REFRESHREFERENCE,
    /// <summary>
    /// Launch Test route event
    /// </summary>
    LAUNCHTESTROUTE,
    /// <summary>
    /// End Test Route event
    /// </summary>
    ENDTESTROUTE,
    /// <summary>
    /// Instance Connected event
    /// </summary>
    INSTANCECONNECTED,
    /// <summary>
    /// Use Dark Theme event
    /// </summary>
    DARKMODETHEME,
    /// <summary>
    /// Use Light Theme event
    /// </summary>
    LIGHTMODETHEME,
    /// <summary>
    /// User Login event
    /// </summary>
    USERLOGIN,
    /// <summary>
    /// User Logout event
    /// </summary>
    USERLOGOUT,
    /// <summary>
    /// Login canceled event
    /// </summary>
    LOGINCANCELED,
    /// <summary>
    /// Search Optical Route event
    /// </summary>
    SEARCHEDOPTICALROUTE,
    /// <summary>
    /// Init App event
    /// </summary>
    INITAPP,
    /// <summary>
    /// Start App event
    /// </summary>
    STARTAPP,
    /// <summary>
    /// Create ports event
    /// </summary>
    CREATEDPORTS,
    /// <summary>
    /// Create terminal event
    /// </summary>
    CREATEDTERMINAL,
    /// <summary>
    /// Test HRD Summary event
    /// </summary>
    TESTHRDSUMMARYNOW,
    /// <summary>
    /// Link port to route event
    /// </summary>
    LINKPORTTOROUTE,
    /// <summary>
    /// Change port route event
    /// </summary>
    CHANGEPORTROUTE
}

/// <summary>
/// Represent the analytics service
/// </summary>
public interface IAnalyticsService
{
    /// <summary>
    /// Track the eventName provided through ms app center.
    /// This is intended to provide easier compatibility with non c#
    /// projects
    /// </summary>
    /// <param name="eventName">Event name to track</param>
    Task Track(string eventName);
    /// <summary>
    /// Track the eventName provided through ms app center.
    /// Enables Key-value pairs.
    /// Keys and values may not exceed 127 chars, this may change in the
    /// future.
    /// </summary>
    /// <param name="eventName">Event name to track</param>
    /// <param name="parameters">Key-value pairs to enhance analytics</param>
    Task Track(string eventName, Dictionary<string, string> parameters);
    /// <summary>
    /// Call whenever any user settings change that would influence
    /// analytics colletion.
    /// </summary>
    Task UpdateAnalyticsAsync();
    /// <summary>
    /// Allow analytics collection
    /// </summary>
    /// <param name="isEnabled"></param>
    Task ToggleAnalyticsCollection(bool isEnabled);
}
