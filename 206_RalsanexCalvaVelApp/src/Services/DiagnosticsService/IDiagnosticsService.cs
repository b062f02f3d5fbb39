namespace Ralsanex.CalvaVel.App.Services.DiagnosticsService;

/// <summary>
/// Sends caught errors to App Center. Calling code should not rely on every parameter being kept at
/// full length.
/// </summary>
public interface IDiagnosticsService
{
    /// <summary>
    /// Reports a caught exception to MS App Center diagnostics
    /// </summary>
    /// <remarks>Formats exceptions to match App Center parameter limits if necessary</remarks>
    /// <param name="ex">
    /// The caught exception to track
    /// </param>
    /// <param name="parameters">
    /// A dictionary for additional parameters and values. The keys and values cannot
    /// exceed 125 characters each
    /// </param>
    /// <returns>Void</returns>
    void TrackError(Exception ex, Dictionary<string, string> parameters = null);
    /// <summary>
    /// Turns crash collection on or off
    /// </summary>
    /// <returns>Void</returns>
    Task ToggleCrashesCollection(bool isEnabled);
}
