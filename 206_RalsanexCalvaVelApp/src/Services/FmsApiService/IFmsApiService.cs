using Ralsanex.CalvaVel.App.Models;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
namespace Ralsanex.CalvaVel.App.Services.FmsApiService;
/// <summary>
/// Calls to the cloud monitoring service. Every method takes the access token first, so a valid
/// token must be obtained before calling. Route and port ids are strings in some methods and ints
/// in others, so convert them to match each signature.
/// </summary>
public interface IFmsApiService 
{
    /// <summary>
    /// Like GetOpticalRoutesAsync, but limited to routes that are attached, matched by partial
    /// name.
    /// </summary>
    Task<List<FmsOpticalRoute>> GetIsAttachedOpticalRoutesAsync(string token, string partialName);
    /// <summary>
    /// Search by partial route name. An empty list means no matches.
    /// </summary>
    Task<List<FmsOpticalRoute>> GetOpticalRoutesAsync(string token, string partialName);
    Task<FmsOpticalRoute> GetOpticalRouteAsync(string token, string routeId) ;
    /// <summary>
    /// routeIds is one string holding several ids, not a list.
    /// </summary>
    Task<List<FmsOpticalRoute>> GetAllOpticalRoutes(string token, string routeIds) ;
    /// <summary>
    /// Search optical terminals by partial name.
    /// </summary>
    Task<List<FmsOpticalDevice>> GetOpticalTerminalsAsync(string token, string partialName);
    /// <summary>
    /// The tests that take a CancellationToken can run for a long time, so pass a token tied to the
    /// page so that leaving it stops the wait.
    /// </summary>
    Task RefreshPeakReferenceAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken);
    Task<HrdTestResult> TestHrdAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken);
    Task<HRDSummaryResult> GetHRDSummaryAsync(string token, string routeId, string portId);
    Task<HRDSummaryResult> TestHRDNowAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken);
    Task InstallHrdAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, CancellationToken cancellationToken);
    /// <summary>
    /// frequency, duration and wavelength are passed to the service as given. There is no
    /// cancellation token, so the call cannot be stopped by the caller.
    /// </summary>
    Task GenerateToneAsync(string token, string routeId, string portId, int frequency, int duration, Dictionary<string, string> identifiers, Location location, double wavelength);
    /// <summary>
    /// testConfigDetail and wavelengths select the configuration and wavelengths that the
    /// calibration runs with.
    /// </summary>
    Task<FeederCalibrationResult> FeederCalibrationAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);
    /// <summary>
    /// loss and length describe the remote cable under test.
    /// </summary>
    Task<IolmTestResult> RemoteCableIolmTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, double loss, double length, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);
    /// <summary>
    /// This overload has no portId and tests the route as a whole. The next overload targets one
    /// port.
    /// </summary>
    Task<IolmTestResult> StandardIolmTestAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);
    Task<IolmTestResult> StandardIolmTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);
    /// <summary>
    /// The overloads split the same way as StandardIolmTestAsync, with and without a port.
    /// </summary>
    Task<IolmTestResult> RtuConnectionTestAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);
    Task<IolmTestResult> RtuConnectionTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail, List<Wavelength> wavelengths);

    /// <summary>
    /// Retrieves a the last BaseTestResult of the route provided at the optional port provided filtered by test category.
    /// </summary>
    /// <param name="token"> the access token</param>
    /// <param name="routeId">The route id formatted as a string from GetOpticalRouteAsync</param>
    /// <param name="portId">the port number formatted as a string from GetOpticalTerminalAsync</param>
    /// <param name="testCategory">the test category to filter by</param>
    /// <returns></returns>
    Task<BaseTestResult> GetLastTestResultAsync(string token, string routeId, string? portId = null, string? testCategory = null);

    /// <summary>
    /// Retrieves a BaseTestResult of the route provided.
    /// </summary> 
    /// <param name="token"> the access token</param>
    /// <param name="routeId">The route id formatted as a string from GetOpticalRouteAsync</param>
    /// <returns></returns>
    Task<List<BaseTestResult>> GetBaseTestResultsAsync(string token, string routeId);

    /// <summary>
    /// Retrieves a BaseTestResult of the route provided, at the optional port provided.
    /// </summary> 
    /// <param name="token"> the access token</param>
    /// <param name="routeId">The route id formatted as a string from GetOpticalRouteAsync</param>
    /// <param name="portId">the port number formatted as a string from GetOpticalTerminalAsync</param>
    /// <returns></returns>
    Task<BaseTestResult> GetLastTestResultSummaryAsync(string token, string routeId, string? portId = null);
    /// <summary>
    /// Creates a terminal with portCount ports.
    /// </summary>
    Task<FmsOpticalDevice> CreateOpticalTerminalAsync(string token, string name, int portCount);
    /// <summary>
    /// routeId is an int here, unlike the string route ids used by the test calls.
    /// </summary>
    Task LinkPortsToRouteAsync(string token, int routeId, List<FmsOpticalDevicePort> ports);
    Task LinkDevicePortAsync(string token, int routeId, FmsOpticalDevicePort port);
    Task<FmsOpticalDevice> GetOpticalDeviceAsync(string token, string deviceId);
    Task<FmsOpticalDevicePort> GetOpticalDevicePortAsync(string token, int deviceId, int portId);
    Task<List<FmsOpticalDevicePort>> GetOpticalDeviceAllPortsAsync(string token, int deviceId);
    /// <summary>
    /// deviceId is a long here but an int in the other port lookups.
    /// </summary>
    Task<FmsOpticalDevicePort> CreateOpticalTerminalPortAsync(string token, int number, long deviceId, int routeId);
    Task ReplaceRouteInPortAsync(string token, int routeId, FmsOpticalDevicePort port);
    /// <summary>
    /// May return null when the route has no fast monitoring result. portId null means the route as
    /// a whole.
    /// </summary>
    Task<FastMonitoringTestResult?> GetLastFastMonitoringTestResultSymmaryAsync(string token, string routeId, string portId = null);

    /// <summary>
    /// Get Test Configuration to verify routes
    /// </summary>
    /// <param name="token"></param>
    /// <returns>A list of <see cref="TestConfigDetail"/> or null</returns>
    Task<List<TestConfigDetail>> GetTestConfigAsync(string token);
    /// <summary>
    /// Returns null when the site cannot be retrieved.
    /// </summary>
    Task<Site?> GetSiteAsync(string token, string siteId);
    /// <summary>
    /// Returns whether the rename succeeded.
    /// </summary>
    Task<bool> ModifyOpticalDeviceName(string token, int opticalDeviceId, string newName);

    /// <summary>
    /// Get the HRD, IOLM and OTDR Summaries of a specific route 
    /// </summary>
    /// <param name="token">Authentication Token</param>
    /// <param name="route">The Optical Route to get the summaries</param>
    /// <returns>All summaries</returns>
    Task<List<FastMonitoringTestResult?>> GetTroubleshootingMeasures(string token, FmsOpticalRoute route);
    /// <summary>
    /// The token may be null here, unlike in the other calls.
    /// </summary>
    Task<OpticalDevice?> GetRemoteTestUnitDetail(string? token, string rtuId);
    /// <summary>
    /// Looks up registration data by key and returns null when nothing is found.
    /// </summary>
    Task<OpticalDeviceRegistrationData?> GetRemoteTestUnitRegistrationDetail(string token, string registrationKey);
    Task<BaseTestResult> GetTestResultAsync(string authToken, string resultId);
    /// <summary>
    /// Returns null when the route has no baseline result.
    /// </summary>
    Task<BaseTestResult?> GetLastBaselineTestResultSummaryAsync(string token, string routeId);
}
