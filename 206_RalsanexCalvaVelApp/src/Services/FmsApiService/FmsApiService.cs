/*
 * Wraps the fiber-management server for the app: topology lookups (routes, devices, ports, sites,
 * remote test units), result queries against an OData-style data endpoint, and launching tests.
 * Every request URL is the current endpoint's TopologyUrl or DataUrl plus a path template from the
 * "Settings" configuration section, and each request carries the caller's bearer token. A test
 * launch runs in a fixed order: open a WebSocket and finish the STOMP handshake, POST the job to
 * get a promise id, then wait on a topic for that id. If the socket fails or closes, it polls the
 * data endpoint instead, and the OLM provider turns the result JSON into typed results. Server
 * failures become ResponseApiErrorException, carrying either the server's message or a parsed
 * measurement error.
 */
using RalsanexGeoCoordinate = Ralsanex.Kernos.GeoCoordinate;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Exceptions;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Models.Payloads;
using LinkResult = Ralsanex.CalvaVel.App.Models.Payloads.LinkResult;
using Ralsanex.CalvaVel.App.Providers.OlmProvider;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Ralsanex.CalvaVel.App.Providers.StompProvider;
using Ralsanex.CalvaVel.App.Providers.WebsocketProvider;
using Ralsanex.CalvaVel.App.Services.AnalyticsService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Devices.Sensors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.WebSockets;
using System.Web;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Services.FmsApiService;

public class FmsApiService : IFmsApiService
{
    private readonly IRequestProvider _requestProvider;
    private readonly IStompProvider _stompProvider;
    private readonly IOlmProvider _olmProvider;
    private readonly IEndpointsService _endpointsService;
    private readonly IWebsocketProvider _websocketProvider;
    /// <summary>
    /// Bound once in the constructor, so configuration changes made later are not seen by this
    /// instance.
    /// </summary>
    private readonly AppConfiguration _configuration;
    private readonly IAnalyticsService _analyticsService;

    /// <summary>
    /// Compared against the PATCH status in LinkPortsToRouteAsync, where it selects a localized
    /// error instead of the server's message.
    /// </summary>
    private const int rtuNotReachableResponseCode = 584;

    public FmsApiService(
        IOlmProvider olmProvider,
        IRequestProvider requestProvider,
        IEndpointsService endpointsService,
        IConfiguration configuration,
        IAnalyticsService analyticsService,
        IStompProvider stompProvider,
        IWebsocketProvider websocketProvider)
    {
        _requestProvider = requestProvider;
        _stompProvider = stompProvider;
        _websocketProvider = websocketProvider;
        _olmProvider = olmProvider;
        _endpointsService = endpointsService;
        // GetRequiredSection throws when there is no "Settings" section, so a missing section
        // fails construction rather than the first request.
        _configuration = configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
        _analyticsService = analyticsService;
    }

    /// <summary>
    /// Called before code reads GetCurrentEndpoint(). With no endpoint selected, this raises
    /// UndefinedEndpointsCatalogException instead of a NullReferenceException on the property
    /// access that follows.
    /// </summary>
    private void PreliminaryValidate()
    {
        if (_endpointsService.GetCurrentEndpoint() is null)
        {
            throw new UndefinedEndpointsCatalogException();
        }
    }

    /// <summary>
    /// With an empty or null partialName the bare topology URL is queried. Otherwise the search
    /// template's placeholder receives the escaped name. DeserializePonOpticalRoutes then keeps
    /// only routes whose IsAttached() is true.
    /// </summary>
    public async Task<List<FmsOpticalRoute>?> GetIsAttachedOpticalRoutesAsync(string token, string partialName)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().TopologyUrl;

        if (!string.IsNullOrEmpty(partialName))
        {
            // Escaping keeps reserved characters in the name from breaking the query. For example
            // "A&B 1" is inserted as "A%26B%201".
            endpoint += string.Format(_configuration.OpticalRoutesIsAttachedSearchEndPoint, Uri.EscapeDataString(partialName));
        }

        // UriBuilder validates the concatenated string and throws UriFormatException if it is not
        // an absolute URI.
        var uriBuilder = new UriBuilder(endpoint);

        var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializePonOpticalRoutes);

        // A null response from the request provider gives null rather than an exception.
        return response?.ResponseObject;
    }

    /// <summary>
    /// Differs from GetIsAttachedOpticalRoutesAsync only in the search template. It uses the same
    /// deserializer, so this result is also limited to attached routes.
    /// </summary>
    public async Task<List<FmsOpticalRoute>> GetOpticalRoutesAsync(string token, string partialName)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().TopologyUrl;

        if (!string.IsNullOrEmpty(partialName))
        {
            endpoint += string.Format(_configuration.OpticalRoutesSearchEndPoint, Uri.EscapeDataString(partialName));
        }

        var uriBuilder = new UriBuilder(endpoint);

        var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializePonOpticalRoutes);

        return response?.ResponseObject;
    }

    /// <summary>
    /// routeIds is appended verbatim after the GetAllOpticalRoutes path with no escaping, so the
    /// caller supplies it in the form the server expects. This reader does not filter on
    /// attachment.
    /// </summary>
    public async Task<List<FmsOpticalRoute>> GetAllOpticalRoutes(string token, string routeIds)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().TopologyUrl;

        if (!string.IsNullOrEmpty(routeIds))
        {
            endpoint = endpoint + _configuration.GetAllOpticalRoutes + routeIds;
        }

        var requestOptions = new JsonRequestOptions(endpoint)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializeOpticalRoutes);

        return response?.ResponseObject;
    }

    /// <summary>
    /// Accepts two shapes: an object whose "objects" property is an array, or a bare array. For
    /// {"objects":[...]} the array is taken directly. For [...] the cast to JObject is null, so the
    /// text is parsed again as an array. An object without "objects" makes JArray.Parse throw. Each
    /// element is unwrapped from its "opticalRoute" property.
    /// </summary>
    public List<FmsOpticalRoute> DeserializePonOpticalRoutes(string routesJson)
    {
        var root = JToken.Parse(routesJson);
        var jsonResult = (root as JObject)?["objects"] as JArray ?? JArray.Parse(routesJson);
        return jsonResult?.Children().ToList()?
            .Select(jtoken => DeserializePonOpticalRoute(jtoken.ToString()))
            .Where(route => route.IsAttached()).ToList();
    }

    /// <summary>
    /// Expects a wrapper such as {"opticalRoute":{...}}. When that key is missing, the result is
    /// null.
    /// </summary>
    private FmsOpticalRoute DeserializePonOpticalRoute(string routeJson)
    {
        var root = JToken.Parse(routeJson);
        return root["opticalRoute"]?.ToObject<FmsOpticalRoute>();
    }

    /// <summary>
    /// Expects a bare array of "opticalRoute" wrappers and keeps every element, attached or not.
    /// </summary>
    private List<FmsOpticalRoute> DeserializeOpticalRoutes(string routesJson)
    {
        return JArray.Parse(routesJson)
            .Children()
            .ToList()
            .Select(jt => DeserializePonOpticalRoute(jt.ToString()))
            .ToList();
    }

    /// <summary>
    /// Expects a bare array. Only entries whose TestCategory lowercases to "adhoc" are kept, so
    /// "AdHoc" and "ADHOC" pass while "AdHocRD" does not.
    /// </summary>
    public List<TestConfigDetail> DeserializeTestConfigParameters(string routesJson)
    {
        JToken.Parse(routesJson);
        var jsonResult = JArray.Parse(routesJson);
        return jsonResult?.Children().ToList()?
            .Select(jtoken => DeserializeTestConfigParameter(jtoken.ToString()))
            .Where(route => route.TestCategory.ToLower() == "adhoc").ToList();
    }

    /// <summary>
    /// Unlike the route and device readers, the whole element maps to TestConfigDetail, with no
    /// wrapper property.
    /// </summary>
    private TestConfigDetail DeserializeTestConfigParameter(string routeJson)
    {
        var root = JToken.Parse(routeJson);
        return root?.ToObject<TestConfigDetail>();
    }

    /// <summary>
    /// Unwraps the "opticalDevice" property. Compare DeserializeOpticalDeviceRegistrationDetail,
    /// which maps the whole root.
    /// </summary>
    public OpticalDevice DeserializeOpticalDeviceDetail(string routeJson)
    {
        var root = JToken.Parse(routeJson);
        return root["opticalDevice"]?.ToObject<OpticalDevice>();
    }

    public OpticalDeviceRegistrationData DeserializeOpticalDeviceRegistrationDetail(string routeJson)
    {
        var root = JToken.Parse(routeJson);
        return root?.ToObject<OpticalDeviceRegistrationData>();
    }

    /// <summary>
    /// The route id is appended directly to the OpticalRoutesEndPoint path with no escaping.
    /// </summary>
    public async Task<FmsOpticalRoute> GetOpticalRouteAsync(string token, string routeId)
    {
        PreliminaryValidate();

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
            + _configuration.OpticalRoutesEndPoint + routeId)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializePonOpticalRoute);
        return response?.ResponseObject;
    }

    /// <summary>
    /// Fetches devices through the shared search and keeps only those of type OpticalTerminal.
    /// </summary>
    public async Task<List<FmsOpticalDevice>> GetOpticalTerminalsAsync(string token, string partialName)
    {
        return (await GetOpticalDevicesAsync(token, partialName))
            .Where(x => x.Type == OpticalDeviceType.OpticalTerminal).ToList();
    }

    /// <summary>
    /// Builds the same kind of optional, escaped search URL as the route readers. Any request
    /// failure is written to the console and rethrown with "throw;", which keeps the original stack
    /// trace.
    /// </summary>
    private async Task<List<FmsOpticalDevice>> GetOpticalDevicesAsync(string token, string partialName)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().TopologyUrl;

        if (!string.IsNullOrEmpty(partialName))
        {
            var encodedName = Uri.EscapeDataString(partialName);
            var paramString = string.Format(_configuration.OpticalDevicesSearchEndPoint, encodedName);
            endpoint += paramString;
        }

        var uriBuilder = new UriBuilder(endpoint);

        JsonObjectResponse<List<FmsOpticalDevice>>? response = null;
        try
        {
            var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
                .AuthorizeWithBearer(token);
            response = await _requestProvider.GetAsync(requestOptions, DeserializeOpticalDevices);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }

        return response?.ResponseObject;
    }

    /// <summary>
    /// Bare array of {"opticalDevice":{...}} wrappers, each unwrapped by DeserializeOpticalDevice.
    /// </summary>
    private List<FmsOpticalDevice> DeserializeOpticalDevices(string opticalDevices)
    {
        return JArray.Parse(opticalDevices)
            .Children()
            .ToList()
            .Select(jt => DeserializeOpticalDevice(jt.ToString()))
            .ToList();
    }

    public async Task<List<TestConfigDetail>> GetTestConfigAsync(string token)
    {
        PreliminaryValidate();

        var uriBuilder = new UriBuilder(_endpointsService.GetCurrentEndpoint().TopologyUrl
            + string.Format(_configuration.TestConfigEndPoint));
        var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
            .AuthorizeWithBearer(token);
        // DeserializeTestConfigParameters narrows the list to ad hoc configurations.
        var response = await _requestProvider.GetAsync(requestOptions, DeserializeTestConfigParameters);

        return response?.ResponseObject;
    }

    /// <summary>
    /// The id is trimmed before it fills the template's placeholder, so " RTU1 " is sent as "RTU1".
    /// It is not URL-escaped.
    /// </summary>
    public async Task<OpticalDevice> GetRemoteTestUnitDetail(string token, string rtuId)
    {
        PreliminaryValidate();

        var uriBuilder = new UriBuilder(_endpointsService.GetCurrentEndpoint().TopologyUrl
            + string.Format(_configuration.GetRemoteTestUnitEndPoint, rtuId.Trim()));
        var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializeOpticalDeviceDetail);

        return response?.ResponseObject;
    }

    /// <summary>
    /// Same pattern as GetRemoteTestUnitDetail, but the whole response maps to
    /// OpticalDeviceRegistrationData.
    /// </summary>
    public async Task<OpticalDeviceRegistrationData> GetRemoteTestUnitRegistrationDetail(string token, string registrationKey)
    {
        PreliminaryValidate();

        var uriBuilder = new UriBuilder(_endpointsService.GetCurrentEndpoint().TopologyUrl
            + string.Format(_configuration.GetRemoteTestUnitRegistrationEndPoint, registrationKey.Trim()));
        var requestOptions = new JsonRequestOptions(uriBuilder.Uri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializeOpticalDeviceRegistrationDetail);

        return response?.ResponseObject;
    }

    /// <summary>
    /// Looks up one result by id on the data endpoint. The first element of "results" is picked,
    /// and its metadata.TestCategory decides the parser: HRD for the two RD categories, iOLM for
    /// everything else.
    /// </summary>
    public async Task<BaseTestResult?> GetTestResultAsync(string authToken, string resultId)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().DataUrl;
        var select = $"resultid,metadata,brief,measurement";
        // The id goes into the filter unquoted, so it must already be in the literal form the
        // OData filter accepts.
        var filter = $"resultid eq {resultId}";

        // Empty orderBy and top are skipped by BuildODataUri, so only $select and $filter are
        // sent.
        Uri requestUri = BuildODataUri(endpoint, select, filter, "", "");

        var requestOptions = new JsonRequestOptions(requestUri)
            .AuthorizeWithBearer(authToken);
        // An empty or null ResponseObject returns null, as in the other result readers.
        var rawResult = (await _requestProvider.GetAsync<string>(requestOptions)).ResponseObject;
        if (string.IsNullOrEmpty(rawResult))
        {
            return null;
        }
        var jsonObject = JObject.Parse(rawResult);

        // A missing, null or empty "results" token returns null instead of throwing.
        var results = jsonObject.SelectToken("results");
        if (results == null || !results.HasValues)
        {
            return null;
        }

        // Only the first entry is used. It is serialized back to text because the OLM provider
        // parsers take strings.
        var resultJson = results.Select(item => item.ToString()).FirstOrDefault();
        if (string.IsNullOrEmpty(resultJson))
        {
            return null;
        }

        var resultJsonObject = JObject.Parse(resultJson);
        var resultCategory = resultJsonObject["metadata"]?["TestCategory"]?.ToString();
        // The match is exact and case-sensitive. For example "AdhocRD" or "Adhoc" fall through to
        // the iOLM parser.
        if (resultCategory is "AdHocRD" or "AnchorRD")
        {
            return _olmProvider.HRDTestResultFromJson(resultJson);
        }

        return _olmProvider.IolmTestResultFromJson(resultJson);
    }

    /// <summary>
    /// Asks for the newest iOLM Baseline result for the route: results ordered by TestTime
    /// descending with $top=1. The response therefore holds at most one entry, and that summary is
    /// returned.
    /// </summary>
    public async Task<BaseTestResult?> GetLastBaselineTestResultSummaryAsync(string token, string routeId)
    {
        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().DataUrl;
        var select = $"resultid,metadata/TestCategory,metadata/TestType,metadata/TestTime,brief/GlobalVerdict";
        // routeId is inserted unquoted, while the category and type literals are quoted, following
        // OData string syntax.
        var filter = $"metadata/AssetId eq {routeId} and metadata/TestCategory eq 'Baseline' and metadata/TestType eq 'iOLM'";
        var orderBy = $"metadata/TestTime desc";

        Uri requestUri = BuildODataUri(endpoint, select, filter, orderBy, "1");

        var requestOptions = new JsonRequestOptions(requestUri)
            .AuthorizeWithBearer(token);
        var response = (await _requestProvider.GetAsync<string>(requestOptions));

        var rawResult = response.ResponseObject;
        if (string.IsNullOrEmpty(rawResult))
        {
            return null;
        }
        var jsonObject = JObject.Parse(rawResult);

        // An explicit cast of a missing property gives null. A "results" value that exists but is
        // not an array throws InvalidCastException.
        var results = (JArray)jsonObject[$"results"];
        if (results == null || !results.HasValues)
        {
            return null;
        }

        List<BaseTestResult> selectSummaryResults = new List<BaseTestResult>();

        foreach (var jToken in results)
        {
            selectSummaryResults.Add(_olmProvider.TestResultSummaryFromJson(jToken.ToString()));
        }

        var testResultSummary = selectSummaryResults.FirstOrDefault();

        return testResultSummary;
    }

    /// <summary>
    /// Runs an ad hoc HRD test and waits for it. The socket is opened, the job is posted, then the
    /// result is awaited with brief, metadata and measurement selected. Analytics records the
    /// launch and the end. If no usable result comes back, the default HrdTestResult is returned.
    /// </summary>
    public async Task<HrdTestResult> TestHrdAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken)
    {
        var testResult = new HrdTestResult();

        _analyticsService.Track(AnalyticsEvents.LAUNCHTESTROUTE.ToString(), new Dictionary<string, string>() { { "RouteId", routeId } });

        // Relative path. StartTestAsync prefixes it with the current TopologyUrl.
        var endpoint = _configuration.OpticalRoutesTestEndpoint + routeId + "/build";
        var submitJobBody = GetHrdTestOnDemandJsonBody(portId, _configuration.MeasurementTypeAdHocRD, identifiers, location);
        // The using declaration disposes the socket wrapper when the method exits, whether it
        // returns or throws.
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        // A false result means the handshake did not complete. WaitForTestResultAsync then skips
        // the socket and polls.
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        // testSetupId becomes part of the STOMP topic, so it must match the setup the server
        // publishes under.
        var result = await WaitForTestResultAsync(token, routeId, testSetupId, promiseId, "brief,metadata,measurement", cancellationToken, useWebSocket, clientWebSocket);
        
        // An empty wait result, or one without a measurement, leaves the default HrdTestResult,
        // which is what the end-of-test event then reports.
        if (!string.IsNullOrEmpty(result.Json))
        {
            // If the parser returns null, the default instance created above is kept, so the
            // analytics call below can read HasErrorsInMeasurements.
            testResult = _olmProvider.HRDTestResultFromJson(result.Json) ?? testResult;
        }

        // The value joins route id and error flag, for example route "42" with no errors gives
        // "42:False".
        _analyticsService.Track(AnalyticsEvents.ENDTESTROUTE.ToString(), new Dictionary<string, string>() { { "RouteId:Result", $"{routeId}:{testResult.HasErrorsInMeasurements.ToString()}" } });

        return testResult;
    }

    /// <summary>
    /// Same launch flow as TestHrdAsync, using the RL-nulling measurement type. Only "resultid" is
    /// selected, so the wait ends as soon as any result for the promise appears. The result itself
    /// is not returned: the task completes once the measurement is stored, or throws.
    /// </summary>
    public async Task RefreshPeakReferenceAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken)
    {
        var endpoint = _configuration.OpticalRoutesTestEndpoint + routeId + "/build";
        var submitJobBody = GetHrdTestOnDemandJsonBody(portId, _configuration.MeasurementTypeRLNulling, identifiers, location);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        await WaitForTestResultAsync(token, routeId, testSetupId, promiseId, "resultid", cancellationToken, useWebSocket, clientWebSocket);
    }

    /// <summary>
    /// Launches the anchor RD measurement with no geolocation and waits on the "brief" selection.
    /// Completion or an exception is the only outcome reported to the caller.
    /// </summary>
    public async Task InstallHrdAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, CancellationToken cancellationToken)
    {
        _analyticsService.Track(AnalyticsEvents.INSTALL_HRD.ToString());

        var endpoint = _configuration.OpticalRoutesTestEndpoint + routeId + "/build";
        var submitJobBody = GetHrdTestOnDemandJsonBody(portId, _configuration.MeasurementTypeAnchorRd, identifiers, null);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        await WaitForTestResultAsync(token, routeId, testSetupId, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);
    }

    /// <summary>
    /// Only posts the job. There is no socket and no wait, so the task completes once a promise id
    /// is returned.
    /// </summary>
    public async Task GenerateToneAsync(string token, string routeId, string portId, int frequency, int duration, Dictionary<string, string> identifiers, Location? location, double wavelength)
    {
        _analyticsService.Track(AnalyticsEvents.GENERATETONE.ToString());

        var endpoint = _configuration.OpticalRoutesTestEndpoint + routeId + "/build";

        // The measurement-type template receives frequency and duration as format arguments 0 and
        // 1.
        var measurementType = string.Format(_configuration.MeasurementTypeGenerateTone, frequency, duration);
        // The body is built with a null location, so geoPosition is null. A wavelength of 0 leaves
        // WavelengthsUsed out entirely.
        var submitJobBody = GetGenerateToneTestOnDemandJsonBody(portId, measurementType, identifiers, null, wavelength);

        await StartTestAsync(token, submitJobBody, endpoint);
    }

    /// <summary>
    /// Feeder calibration on a remote test unit. The remote iOLM template takes rtuId as argument 0
    /// and routeId as argument 1. The wait is given a null testSetupId, so the topic uses "adhoc",
    /// and the testSetupId parameter plays no part.
    /// </summary>
    public async Task<FeederCalibrationResult> FeederCalibrationAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var result = new FeederCalibrationResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint, rtuId, routeId);
        var submitJobBody = GetFeederCalibrationJsonBody(identifiers, testConfigDetail, wavelengths, _configuration.MeasurementTypeFeederCalibration);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            // Without JSON the freshly constructed FeederCalibrationResult is returned.
            result = _olmProvider.FeederCalibrationResultFromJson(testResult.Json);
        }

        return result;
    }

    /// <summary>
    /// Remote cable iOLM test. The measured loss and the launch-fibre length travel in the payload
    /// built by GetRemoteCableIolmTestJsonBody. The flow is otherwise the same as the other remote
    /// iOLM launchers.
    /// </summary>
    public async Task<IolmTestResult> RemoteCableIolmTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, double loss, double length, Dictionary<string, string> identifiers, Location location, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var result = new IolmTestResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint, rtuId, routeId);
        var submitJobBody = GetRemoteCableIolmTestJsonBody(loss, length, identifiers, location, testConfigDetail, wavelengths, _configuration.MeasurementTypeRemoteCableiOLM, portId);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            result = _olmProvider.IolmTestResultFromJson(testResult.Json);
        }

        return result;
    }

    /// <summary>
    /// Overload without a port: the payload's PortId stays at the builder's null default.
    /// </summary>
    public async Task<IolmTestResult> StandardIolmTestAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var result = new IolmTestResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint, rtuId, routeId);
        var submitJobBody = GetStandardIolmTestJsonBody(identifiers, testConfigDetail, wavelengths, location, _configuration.MeasurementTypeStandardiOLM);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            result = _olmProvider.IolmTestResultFromJson(testResult.Json);
        }

        return result;
    }
    
    /// <summary>
    /// Same as the overload above, but portId is written into the payload.
    /// </summary>
    public async Task<IolmTestResult> StandardIolmTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var result = new IolmTestResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint , rtuId, routeId);
        
        var submitJobBody = GetStandardIolmTestJsonBody(identifiers, testConfigDetail, wavelengths, location, _configuration.MeasurementTypeStandardiOLM, portId);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            result = _olmProvider.IolmTestResultFromJson(testResult.Json);
        }
        return result;
    }

    /// <summary>
    /// RTU connection test without a port. Only the measurement type and payload builder differ
    /// from StandardIolmTestAsync.
    /// </summary>
    public async Task<IolmTestResult> RtuConnectionTestAsync(string token, string routeId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var rtuConnectionTestResult = new IolmTestResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint, rtuId, routeId);
        var submitJobBody = GetRtuConnectionTestJsonBody(identifiers, testConfigDetail, wavelengths, location, _configuration.MeasurementTypeRtuConnection);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            rtuConnectionTestResult = _olmProvider.IolmTestResultFromJson(testResult.Json);
        }

        return rtuConnectionTestResult;
    }
    
    /// <summary>
    /// Port-specific variant of the RTU connection test.
    /// </summary>
    public async Task<IolmTestResult> RtuConnectionTestAsync(string token, string routeId, string portId, string rtuId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths)
    {
        var rtuConnectionTestResult = new IolmTestResult();

        var endpoint = string.Format(_configuration.OpticalRoutesRemoteIOLMTestEndpoint, rtuId, routeId);
        var submitJobBody = GetRtuConnectionTestJsonBody(identifiers, testConfigDetail, wavelengths, location, _configuration.MeasurementTypeRtuConnection, portId);
        using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
        var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
        var promiseId = await StartTestAsync(token, submitJobBody, endpoint);
        
        var testResult = await WaitForTestResultAsync(token, routeId, null, promiseId, "brief", cancellationToken, useWebSocket, clientWebSocket);

        if (!string.IsNullOrEmpty(testResult.Json))
        {
            rtuConnectionTestResult = _olmProvider.IolmTestResultFromJson(testResult.Json);
        }

        return rtuConnectionTestResult;
    }

    /// <summary>
    /// Posts a job body and returns the promise id that later identifies its result. The checks run
    /// in order. 502 Bad Gateway becomes ConcurrencyException. Any other non-success status has its
    /// body parsed as a measurement error. A success with an empty body raises PromiseIdException.
    /// </summary>
    private async Task<string> StartTestAsync(string token, string body, string endpoint)
    {
        PreliminaryValidate();

        var requestOptions = new JsonRequestOptions(
                _endpointsService.GetCurrentEndpoint().TopologyUrl
                + endpoint)
            .AuthorizeWithBearer(token);
        requestOptions.SetJsonContent(body);
        var response = await _requestProvider.PostAsync<string>(requestOptions);

        // This check must come before the generic non-success check, since 502 would otherwise be
        // reported as a measurement error.
        if (response?.ResponseMessage is {StatusCode: System.Net.HttpStatusCode.BadGateway})
        {
            throw new ConcurrencyException();
        }

        if (response?.ResponseMessage is { IsSuccessStatusCode: false })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            throw new ResponseApiErrorException(_olmProvider.MeasurementErrorFromJson(data));
        }

        // The body of a successful POST is read as a plain string, and that string is the promise
        // id.
        var promiseId = response?.ResponseObject;
        if (string.IsNullOrEmpty(promiseId))
        {
            throw new PromiseIdException();
        }

        return promiseId;
    }

    /// <summary>
    /// Produces a double-encoded body. testMetadata is itself a JSON string inside the outer
    /// object, for example
    /// {"reportId":"","testMetadata":"{\"measurementType\":...,\"portId\":...}"}. Each identifier
    /// becomes a {Name, Value} entry under an inner testMetadata.customFields array.
    /// </summary>
    private string GetHrdTestOnDemandJsonBody(string portId, string measureType, Dictionary<string, string> identifiers, Location? location)
    {
        RalsanexGeoCoordinate? geoCoordinate =
            location != null ? _olmProvider.ConvertLocationToGeoCoordinate(location) : null;
        return JObject.FromObject(new
        {
            reportId = string.Empty,
            testMetadata = JObject.FromObject(new
            {
                  measurementType = measureType,
                  portId = portId,
                  geoPosition = geoCoordinate,
                  testMetadata = new
                  {
                      customFields = identifiers.Select(identifier => new { Name = identifier.Key, Value = identifier.Value })
                  }
            }).ToString()
        }).ToString();
    }

    private string GetGenerateToneTestOnDemandJsonBody(string portId, string measureType, Dictionary<string, string> identifiers, Location? location, double wavelength)
    {
        RalsanexGeoCoordinate? geoCoordinate =
            location != null ? _olmProvider.ConvertLocationToGeoCoordinate(location) : null;

        // Exact comparison with zero. Any other value, for example 1550, adds WavelengthsUsed as
        // the single-element list [1550.0].
        if (wavelength != 0)
        {
            return JObject.FromObject(new
            {
                reportId = string.Empty,
                testMetadata = JObject.FromObject(new
                {
                      measurementType = measureType,
                      portId = portId,
                      geoPosition = geoCoordinate,
                      testMetadata = new
                      {
                          customFields = identifiers.Select(identifier => new { Name = identifier.Key, Value = identifier.Value })
                      },
                      WavelengthsUsed = new List<double>{wavelength}
                }).ToString()
            }).ToString();
        }

        // Without a wavelength the body matches GetHrdTestOnDemandJsonBody in shape.
        return JObject.FromObject(new
        {
            reportId = string.Empty,
            testMetadata = JObject.FromObject(new
            {
                  measurementType = measureType,
                  portId = portId,
                  geoPosition = geoCoordinate,
                  testMetadata = new
                  {
                      customFields = identifiers.Select(identifier => new { Name = identifier.Key, Value = identifier.Value })
                  }
            }).ToString()
        }).ToString();
    }
    
    /// <summary>
    /// Identifiers are copied into TestMetadata.CustomFields. Only whether testConfigDetail is null
    /// matters here; its contents are not read. With a configuration, the first selected wavelength
    /// goes to the payload constructor and all selected wavelengths go to WavelengthsUsed.
    /// </summary>
    private string GetFeederCalibrationJsonBody(Dictionary<string, string> identifiers, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths, string? measurementType = null, string? portId = null)
    {
        var testMetadataPayload = new TestMetadata();
        foreach (var (name, value) in identifiers)
        {
            testMetadataPayload.CustomFields.Add(
                new CustomField
                {
                    Name = name, Value = value
                }
            );
        }

        if (testConfigDetail is null)
        {
            var feederCalibrationPayload = new FeederCalibrationPayload { TestMetadata = testMetadataPayload, MeasurementType = measurementType, PortId = portId};
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(feederCalibrationPayload).ToString() }).ToString();
        }
        else
        {
            // With nothing selected, FirstOrDefault yields the default of the wavelength value
            // type.
            var wavelength = wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList().FirstOrDefault();
            var feederCalibrationPayload = new FeederCalibrationPayload(wavelength)
            {
                TestMetadata = testMetadataPayload,
                MeasurementType = measurementType,
                PortId = portId,
                WavelengthsUsed = wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList(),
            };
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(feederCalibrationPayload).ToString() }).ToString();
        }
    }
    
    /// <summary>
    /// Without a configuration, loss and length go to the RemoteCablePayload constructor. With a
    /// configuration, its PayLoad JSON is the template, and caller-specific fields override it.
    /// </summary>
    private string GetRemoteCableIolmTestJsonBody(double loss, double length, Dictionary<string, string> identifiers, Location? location, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths, string? measurementType = null, string? portId = null)
    {
        RalsanexGeoCoordinate? geoCoordinate =
            location != null ? _olmProvider.ConvertLocationToGeoCoordinate(location) : null;

        var testMetadataPayload = new TestMetadata();
        foreach (var (name, value) in identifiers)
        {
            testMetadataPayload.CustomFields.Add(
                new CustomField
                {
                    Name = name, Value = value
                }
            );
        }
        
        if (testConfigDetail is null)
        {
            var remoteCablePayload = new RemoteCablePayload(loss, length)
            {
                TestMetadata = testMetadataPayload,
                MeasurementType = measurementType,
                GeoPosition = geoCoordinate,
                PortId = portId
            };
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(remoteCablePayload).ToString() }).ToString();
        }
        else
        {
            var wavelength = wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList();
            // The deserialized template must have non-null LinkResults and WavelengthsUsed lists,
            // because items are added to both below.
            var testConfigPayload = JsonConvert.DeserializeObject<TestConfigPayload>(testConfigDetail.PayLoad);
            testConfigPayload.TestMetadata = testMetadataPayload; 
            testConfigPayload.GeoPosition = geoCoordinate;
            testConfigPayload.MeasurementType = measurementType;
            testConfigPayload.PortId = portId;
            // A single link result is added. It pairs the loss with the first selected wavelength,
            // so selections [1310, 1550] and loss 0.3 give {Loss 0.3, Wavelength 1310}.
            testConfigPayload.LinkResults.Add(new LinkResult
            {
                Loss = loss,
                Wavelength = wavelength.FirstOrDefault()
            });
            testConfigPayload.LaunchFiberLength = length;
            // AddRange appends, so wavelengths already in the template remain ahead of the
            // selected ones.
            testConfigPayload.WavelengthsUsed.AddRange(wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList());
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(testConfigPayload).ToString() }).ToString();
        }
    }

    /// <summary>
    /// Same two paths as the remote cable builder, without loss or length. Defaults are used when
    /// no configuration is given. Otherwise the configuration's PayLoad is the template, and
    /// metadata, position, measurement type, port and selected wavelengths override or extend it.
    /// </summary>
    private string GetStandardIolmTestJsonBody(Dictionary<string, string> identifiers, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths, Location? location,string? measurementType = null, string? portId = null)
    {
        RalsanexGeoCoordinate? geoCoordinate =
            location != null ? _olmProvider.ConvertLocationToGeoCoordinate(location) : null;

        var testMetadataPayload = new TestMetadata();
        foreach (var (name, value) in identifiers)
        {
            testMetadataPayload.CustomFields.Add(
                new CustomField
                {
                    Name = name, Value = value
                }
            );
        }
        
        if (testConfigDetail is null)
        {
            var standardIolmPayload = new StandardIolmPayload()
            {
                TestMetadata = testMetadataPayload,
                MeasurementType = measurementType,
                PortId = portId,
                GeoPosition = geoCoordinate,
            };
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(standardIolmPayload).ToString() }).ToString();
        }
        else
        {
            var testConfigPayload = JsonConvert.DeserializeObject<TestConfigPayload>(testConfigDetail.PayLoad);
            testConfigPayload.TestMetadata = testMetadataPayload; 
            testConfigPayload.GeoPosition = geoCoordinate;
            testConfigPayload.MeasurementType = measurementType;
            // Appends to any wavelengths the template already lists instead of replacing them.
            testConfigPayload.WavelengthsUsed.AddRange(wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList());
            testConfigPayload.PortId = portId;

            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(testConfigPayload).ToString() }).ToString();
        }
    }
    
    /// <summary>
    /// Structurally the same as GetStandardIolmTestJsonBody, but the default path builds an
    /// RtuConnectionPayload.
    /// </summary>
    private string GetRtuConnectionTestJsonBody(Dictionary<string, string> identifiers, TestConfigDetail? testConfigDetail, List<Wavelength> wavelengths, Location? location, string? measurementType = null, string? portId = null)
    {
        RalsanexGeoCoordinate? geoCoordinate =
            location != null ? _olmProvider.ConvertLocationToGeoCoordinate(location) : null;

        var testMetadataPayload = new TestMetadata();
        foreach (var (name, value) in identifiers)
        {
            testMetadataPayload.CustomFields.Add(
                new CustomField
                {
                    Name = name, Value = value
                }
            );
        }
        
        if (testConfigDetail is null)
        {
            var rtuConnectionPayload = new RtuConnectionPayload()
            {
                TestMetadata = testMetadataPayload,
                MeasurementType = measurementType,
                PortId = portId,
                GeoPosition = geoCoordinate,
            };
            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(rtuConnectionPayload).ToString() }).ToString();
        }
        else
        {
            var testConfigPayload = JsonConvert.DeserializeObject<TestConfigPayload>(testConfigDetail.PayLoad);
            testConfigPayload.TestMetadata = testMetadataPayload; 
            testConfigPayload.GeoPosition = geoCoordinate;
            testConfigPayload.MeasurementType = measurementType;
            testConfigPayload.WavelengthsUsed.AddRange(wavelengths.Where(x => x.IsSelected).Select(y => y.Value).ToList());
            testConfigPayload.PortId = portId;

            return JObject.FromObject(new { reportId = string.Empty, testMetadata = JObject.FromObject(testConfigPayload).ToString() }).ToString();
        }
    }

    /// <summary>
    /// Body for the HRD summary test. reportId is the fixed "FastOnDemand", and there is no port or
    /// position. The inner object is double-encoded as in the other builders.
    /// </summary>
    private string GetTestHRDSummaryJsonBody(Dictionary<string, string> identifiers, string? measurementType = null)
    {
        return JObject.FromObject(new
        {
            reportId = "FastOnDemand",
            testMetadata = JObject.FromObject(new
            {
                measurementType = measurementType,
                testMetadata = new
                {
                    customFields = identifiers.Select(identifier => new { Name = identifier.Key, Value = identifier.Value })
                }
            }).ToString()
        }).ToString();
    }

    /// <summary>
    /// Connects and completes the STOMP handshake. Returns true on a CONNECTED frame. A Close
    /// message, a WebSocketException, or the socket leaving the Open state gives false, and the
    /// caller then polls. Cancellation is rethrown as a localized timeout error.
    /// </summary>
    private async Task<bool> SetupWebSocket(string token, IClientWebSocketWrapper clientWebSocket, CancellationToken cancellationToken)
    {
        // The scheme is forced to wss, and the token is substituted into the WebsocketEndpoint
        // template appended after it.
        var url = ForceWss(_endpointsService.GetCurrentEndpoint().TopologyUrl) + string.Format(_configuration.WebsocketEndpoint, token);

        var connectFrame = _stompProvider.GetConnectFrame();

        try
        {
            await clientWebSocket.ConnectAsync(url, cancellationToken);
            await clientWebSocket.SendAsync(_stompProvider.SerializeFrame(connectFrame), cancellationToken);

            while (!cancellationToken.IsCancellationRequested && clientWebSocket.GetWebsocketState() is WebSocketState.Open)
            {
                var (result, message) = await clientWebSocket.ReceiveAsync(cancellationToken);

                if (result is WebSocketMessageType.Close)
                {
                    return false;
                }

                // Frames other than CONNECTED are ignored and the loop keeps reading.
                var frame = _stompProvider.DeserializeFrame(message);

                if (frame.Command is "CONNECTED")
                {
                    return true;
                }
            }
        }
        catch (WebSocketException)
        {
            return false;
        }
        catch (TaskCanceledException)
        {
            // TaskCanceledException derives from OperationCanceledException, so it must be caught
            // first. C# rejects a derived-type catch placed after its base. Both map to the same
            // timeout error.
            throw new ResponseApiErrorException(new MeasurementError{ ErrorMessageKey = Localization.ERR_TIMEOUT_KEY, ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG});
        }
        catch (OperationCanceledException)
        {
            throw new ResponseApiErrorException(new MeasurementError{ ErrorMessageKey = Localization.ERR_TIMEOUT_KEY, ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG});
        }

        // Reached when the loop ends without an exception: cancellation was requested, or the
        // socket is no longer Open.
        return false;
    }

    /// <summary>
    /// Waits for the result of one job. An already-cancelled token throws
    /// OperationCanceledException directly, before the try. With a socket, it subscribes to the
    /// job's topic and reads frames until HandleMessageAsync reports a final state, then fetches
    /// the result on success or throws on a test error. A Close message or a WebSocketException
    /// switches to polling.
    /// </summary>
    private async Task<FmsTestResult> WaitForTestResultAsync(string token, string routeId, string? testSetupId, string promiseId, string select, CancellationToken cancellationToken, bool useWebSocket = true, IClientWebSocketWrapper? clientWebSocket = null)
    {
        var fmsTestResult = new FmsTestResult();
        var fmsTestResultState = FmsTestState.Waiting;
        MeasurementError fmsTestResultError = new MeasurementError();

        if (cancellationToken.IsCancellationRequested)
        {
            throw new OperationCanceledException();
        }

        PreliminaryValidate();

        if (useWebSocket && clientWebSocket is not null)
        {
            try
            {
                // Sometimes the first message was missed, we force to check the API just after subscribe message.
                var checkAfterSubscribe = true;

                // The template gets routeId, then testSetupId or "adhoc", then promiseId. Route
                // "42", null setup and promise "p1" give arguments "42", "adhoc", "p1".
                var subscriptionTopic = string.Format(_configuration.TestTopic, routeId, testSetupId ?? "adhoc", promiseId);
                // "sub-" plus the promise id is the subscription id that HandleMessageAsync later
                // unsubscribes.
                var subscribeFrame = _stompProvider.GetSubscribeFrame("sub-" + promiseId, subscriptionTopic);
                await clientWebSocket.SendAsync(_stompProvider.SerializeFrame(subscribeFrame), cancellationToken);

                while (!cancellationToken.IsCancellationRequested && clientWebSocket.GetWebsocketState() is WebSocketState.Open && fmsTestResultState is FmsTestState.Waiting)
                {
                    var (result, message) = await clientWebSocket.ReceiveAsync(cancellationToken);

                    if (result is WebSocketMessageType.Close)
                    {
                        // Fallback to polling
                        fmsTestResult = await WaitForTestResultPollingAsync(token, routeId, promiseId, _configuration.TestInitialDelaySeconds, _configuration.DefaultTestTimeoutSeconds, select, cancellationToken);
                        break;
                    }

                    (fmsTestResultState, fmsTestResultError) = await HandleMessageAsync(clientWebSocket, message, promiseId, cancellationToken);

                    // This check runs once, after the first received frame. If a stored result is
                    // found, the loop breaks with the state still Waiting, and that result is
                    // returned as is.
                    if (checkAfterSubscribe && fmsTestResultState is FmsTestState.Waiting)
                    {
                        fmsTestResult = await GetFmsTestResultAsync(token, routeId, promiseId, select, cancellationToken);
                        if (!fmsTestResult.IsEmpty())
                        {
                            break;
                        }

                        checkAfterSubscribe = false;
                    }

                    // The socket is closed with CancellationToken.None so the close itself is not
                    // cancelled. The timeout exception is not one of the types caught below, so it
                    // reaches the caller.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        await clientWebSocket.CloseAsync(CancellationToken.None);
                        throw new ResponseApiErrorException(new MeasurementError { ErrorMessageKey = Localization.ERR_TIMEOUT_KEY, ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG });
                    }
                }

                await clientWebSocket.CloseAsync(cancellationToken);

                // Only a success message triggers the fetch. A STOMP ERROR frame leaves state
                // Error, which matches neither branch, so whatever fmsTestResult holds is
                // returned.
                if (fmsTestResultState is FmsTestState.TestSuccess)
                {
                    fmsTestResult = await GetFmsTestResultAsync(token, routeId, promiseId, select, cancellationToken);
                }
                else if (fmsTestResultState == FmsTestState.TestError)
                {
                    throw new ResponseApiErrorException(fmsTestResultError);
                }
            }
            catch (WebSocketException)
            {
                // Fallback to polling
                fmsTestResult = await WaitForTestResultPollingAsync(token, routeId, promiseId, _configuration.TestInitialDelaySeconds, _configuration.DefaultTestTimeoutSeconds, select, cancellationToken);
            }
            catch (TaskCanceledException)
            {
                // Same mapping as in SetupWebSocket: both cancellation types, in derived-first
                // order, become the localized timeout error.
                throw new ResponseApiErrorException(new MeasurementError{ ErrorMessageKey = Localization.ERR_TIMEOUT_KEY, ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG});
            }
            catch (OperationCanceledException)
            {
                throw new ResponseApiErrorException(new MeasurementError{ ErrorMessageKey = Localization.ERR_TIMEOUT_KEY, ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG});
            }
        }
        else
        {
            // No websocket
            fmsTestResult = await WaitForTestResultPollingAsync(token, routeId, promiseId, _configuration.TestInitialDelaySeconds, _configuration.DefaultTestTimeoutSeconds, select, cancellationToken);
        }

        return fmsTestResult;
    }

    private string ForceWss(string requestUrl)
    {
        var uriBuilder = new UriBuilder(requestUrl);
        uriBuilder.Scheme = "wss";
        return uriBuilder.ToString();
    }
    
    /// <summary>
    /// Maps one raw frame to a wait state. MESSAGE unsubscribes and reads the body's isError flag.
    /// ERROR unsubscribes and returns Error. Any other command leaves Waiting, so the caller keeps
    /// reading.
    /// </summary>
    private async Task<(FmsTestState, MeasurementError)> HandleMessageAsync(
        IClientWebSocketWrapper clientWebsocket, string message, 
        string promiseId, CancellationToken cancellationToken)
    {
        var fmsTestResultError = new MeasurementError();
        var fmsTestResultState = FmsTestState.Waiting;
        
        var frame = _stompProvider.DeserializeFrame(message);
        var unsubscribeFrame = _stompProvider.GetUnsubscribeFrame($"sub-{promiseId}");
        switch (frame.Command)
        {
            case "MESSAGE":
                var fmsResultMessageFrame = _stompProvider.DeserializeFrame(message);
                // The MESSAGE body must be JSON. JObject.Parse otherwise throws
                // JsonReaderException, which none of the caller's catch clauses handle.
                var fmsResultBody = JObject.Parse(fmsResultMessageFrame.Body);
            
                // Unsubscribing stops further deliveries for this promise once a final message has
                // arrived.
                await clientWebsocket.SendAsync(_stompProvider.SerializeFrame(unsubscribeFrame), cancellationToken);
                
                var isError = fmsResultBody["isError"]?.ToObject<bool>();
                if (isError == true)
                {
                    // The error detail is the "body" property, re-serialized and parsed by the OLM
                    // provider into a MeasurementError.
                    var serializedMeasurementError = fmsResultBody["body"]?.ToString();
                    var reason = _olmProvider.MeasurementErrorFromJson(serializedMeasurementError);
                    fmsTestResultError = reason;
                }

                // A missing isError gives null, which counts as success.
                fmsTestResultState = isError == true ? FmsTestState.TestError : FmsTestState.TestSuccess;
                break;
            case "ERROR":
                await clientWebsocket.SendAsync(_stompProvider.SerializeFrame(unsubscribeFrame), cancellationToken);
                fmsTestResultState = FmsTestState.Error;
                break;
            default:
                break;
        }
        return (fmsTestResultState, fmsTestResultError);
    }

    /// <summary>
    /// Polls the data endpoint about once a second until a result for the promise appears or the
    /// timeout passes. dueSeconds is the wait before the first poll.
    /// </summary>
    private async Task<FmsTestResult> WaitForTestResultPollingAsync(string token, string routeId, string promiseId, int dueSeconds, int timeoutSeconds, string select, CancellationToken cancellationToken)
    {
        PreliminaryValidate();

        // The clamping gives at least one second of delay and a timeout of at least 60 seconds,
        // and always longer than the delay. Due 0 and timeout 30 become 1 and 60. Due 90 and
        // timeout 60 become 90 and 91.
        dueSeconds = Math.Max(1, dueSeconds);
        timeoutSeconds = Math.Max(60, Math.Max(dueSeconds + 1, timeoutSeconds));
        // The clock starts before the initial delay, so that delay counts toward the timeout.
        var startTime = DateTime.Now;

        // A cancelled token makes Task.Delay throw TaskCanceledException. This method does not
        // wrap it.
        await Task.Delay(1000 * dueSeconds, cancellationToken);

        FmsTestResult fmsTestResult;

        do
        {
            var pollStartTime = DateTime.Now;
            if ((pollStartTime.Subtract(startTime)).TotalSeconds < timeoutSeconds)
            {
                fmsTestResult = await GetFmsTestResultAsync(token, routeId, promiseId, select, cancellationToken);

                if (fmsTestResult.IsEmpty())
                {
                    var pollExecutionTime = DateTime.Now - pollStartTime;

                    // Pads short polls up to one second. A 300 ms query waits a further 700 ms,
                    // while a poll of one second or longer is followed immediately by the next.
                    if (pollExecutionTime.TotalSeconds < 1)
                    {
                        await Task.Delay(1000 - (int)pollExecutionTime.TotalMilliseconds, cancellationToken);
                    }
                }
            }
            else
            {
                // This timeout error carries only the message, with no ErrorMessageKey, unlike the
                // socket-path timeouts.
                throw new ResponseApiErrorException(new MeasurementError{ ErrorMessage = Localization.EXCEPTION_TIMEOUT_MSG});
            }
        } while (fmsTestResult.IsEmpty());

        return fmsTestResult;
    }

    /// <summary>
    /// Queries the data endpoint for results with the given promise id and route. PromiseId is
    /// quoted and AssetId is not, and spaces are pre-encoded as %20. The select list is sent raw
    /// and also picks the ParseJsonResponse branch, which sets Json to null when nothing matches.
    /// </summary>
    private async Task<FmsTestResult> GetFmsTestResultAsync(string token, string routeId, string promiseId, string select, CancellationToken cancellationToken)
    {
         var fmsTestResult = new FmsTestResult();

         var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().DataUrl
                 + $"?$filter=metadata/PromiseId%20eq%20'{promiseId}'%20and%20metadata/AssetId%20eq%20{routeId}" +
                   $"&$select={select}")
             .AuthorizeWithBearer(token);
         // The token travels on the request options so a cancelled wait also cancels the HTTP
         // call.
         requestOptions.CancellationToken = cancellationToken;
         var response = await _requestProvider.GetAsync<string>(requestOptions);

         fmsTestResult.Json = ParseJsonResponse(response.ResponseObject, select);

         return fmsTestResult;
    }

    /// <summary>
    /// HRD summary test. It follows the same launch flow, but uses the TestHRDSSummaryEndPoint
    /// prefix and the GetTestHRDSummaryJsonBody payload. It returns null when the wait yields no
    /// JSON.
    /// </summary>
    public async Task<HRDSummaryResult?> TestHRDNowAsync(string token, string routeId, string portId, string testSetupId, Dictionary<string, string> identifiers, Location? location, CancellationToken cancellationToken)
    {
            HRDSummaryResult? testResult = null;
            _analyticsService.Track(AnalyticsEvents.TESTHRDSUMMARYNOW.ToString(), new Dictionary<string, string>() { { "RouteId", routeId } });
            
            var endpoint = _configuration.TestHRDSSummaryEndPoint + routeId + "/build";
            var payload = GetTestHRDSummaryJsonBody(identifiers, _configuration.MeasurementTypeTestHRDNow);
            using var clientWebSocket = _websocketProvider.ProvideClientWebSocket();
            var useWebSocket = await SetupWebSocket(token, clientWebSocket, cancellationToken);
            var promiseId = await StartTestAsync(token, payload, endpoint);

            var result = await WaitForTestResultAsync(token, routeId, testSetupId, promiseId, "brief,metadata,measurement",
                cancellationToken, useWebSocket, clientWebSocket);

            if (!string.IsNullOrEmpty(result.Json))
            {
                testResult =  _olmProvider.HRDSummaryResultFromJson(result.Json);
            }
                
            return testResult;
    }

    /// <summary>
    /// Reads the newest FastMonitoring iOLM result for the route. CreateUriForHRDSummaryResult does
    /// not put portId into the URI. Null is returned for an empty response or when no entry passes
    /// ParseJsonResponse's category check.
    /// </summary>
    public async Task<HRDSummaryResult?> GetHRDSummaryAsync(string token, string routeId, string portId = null)
    {
        PreliminaryValidate();

        var requestOptions = new JsonRequestOptions(CreateUriForHRDSummaryResult(routeId, portId))
            .AuthorizeWithBearer(token);
        var response = (await _requestProvider.GetAsync<string>(requestOptions));

        if (string.IsNullOrEmpty(response.ResponseObject))
        {
            return null;
        }

        var json = ParseJsonResponse(response.ResponseObject, "resultid,metadata,brief");

        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        return _olmProvider.HRDSummaryResultFromJson(json);
    }

    /// <summary>
    /// Without testCategory, the filter covers the on-demand, ad hoc, RD and fast categories plus a
    /// port clause. With it, only that category is filtered and no port clause is added. The newest
    /// entry is then routed to the HRD or iOLM parser by its exact category.
    /// </summary>
    public async Task<BaseTestResult> GetLastTestResultAsync(string token, string routeId, string? portId = null, string testCategory = null)
    {
        PreliminaryValidate();

        var requestOptions = new JsonRequestOptions(CreateUriForLastTestResult(routeId, portId, testCategory))
            .AuthorizeWithBearer(token);
        var response = (await _requestProvider.GetAsync<string>(requestOptions));

        if (string.IsNullOrEmpty(response.ResponseObject))
        {
            return null;
        }

        // Because the select string contains "metadata", only entries whose category matches one
        // of ParseJsonResponse's substrings are returned.
        var json = ParseJsonResponse(response.ResponseObject, "metadata,brief,measurement");

        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        var resultJsonObject = JObject.Parse(json);
        var resultCategory = resultJsonObject["metadata"]?["TestCategory"]?.ToString();
        if (resultCategory is "AdHocRD" or "AnchorRD")
        {
            return _olmProvider.HRDTestResultFromJson(json);
        }

        return _olmProvider.IolmTestResultFromJson(json);
    }

    /// <summary>
    /// Newest iOLM result in the Adhoc or AdHocRD category for a route and port. Returns null when
    /// the body is empty, and a default BaseTestResult when no entry passes ParseJsonResponse.
    /// </summary>
    public async Task<BaseTestResult> GetLastTestResultSummaryAsync(string token, string routeId, string? portId = null)
    {
        var testResultSummary = new BaseTestResult();

        PreliminaryValidate();

        var endpoint = _endpointsService.GetCurrentEndpoint().DataUrl;
        var select = $"brief/Identifiers,brief/GlobalVerdict,metadata/TestCategory,metadata/TestTime,brief/LinkResults";
        // portId is interpolated inside quotes, so a null port yields PortId eq '' rather than
        // dropping the clause.
        var filter = $"metadata/AssetId eq {routeId} and metadata/TestType eq 'iOLM' and (metadata/TestCategory eq 'Adhoc' or metadata/TestCategory eq 'AdHocRD') and metadata/PortId eq '{portId}'";
        var orderBy = $"metadata/TestTime desc";

        Uri requestUri = BuildODataUri(endpoint, select, filter, orderBy, "1");

        var requestOptions = new JsonRequestOptions(requestUri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync<string>(requestOptions);

        if (string.IsNullOrEmpty(response.ResponseObject))
        {
            return null;
        }

        var json = ParseJsonResponse(response.ResponseObject, "metadata,brief");

        if (!string.IsNullOrEmpty(json))
        {
            testResultSummary = _olmProvider.TestResultSummaryFromJson(json);
        }

        return testResultSummary;
    }

    /// <summary>
    /// Newest FastMonitoring result for the route, with the optional port clause from
    /// CreatePortIdFilter. Null means an empty response. A default instance means no entry passed
    /// ParseJsonResponse.
    /// </summary>
    public async Task<FastMonitoringTestResult> GetLastFastMonitoringTestResultSymmaryAsync(string token, string routeId, string? portId = null)
    {
        var testFastMonitoringResultSummary = new FastMonitoringTestResult();

        PreliminaryValidate();
        
        var requestOptions = new JsonRequestOptions(CreateUriForLastMonitoringResultSummary(routeId, portId))
            .AuthorizeWithBearer(token);

        var response = await (_requestProvider.GetAsync<string>(requestOptions));

        if (string.IsNullOrEmpty(response.ResponseObject))
        {
            return null;
        }
        
        var json = ParseJsonResponse(response.ResponseObject, "metadata,brief");

        if (!string.IsNullOrEmpty(json))
        {
            testFastMonitoringResultSummary = _olmProvider.FastMonitoringTestResultSummaryFromJson(json);
        }

        return testFastMonitoringResultSummary;
    }

    /// <summary>
    /// All iOLM results for a route, excluding the listed categories. No $orderby or $top is sent,
    /// so order and count are whatever the server returns. Null means an empty body or no results.
    /// </summary>
    public async Task<List<BaseTestResult>?> GetBaseTestResultsAsync(string token,
        string routeId)
    {
        PreliminaryValidate();
        var endpoint = _endpointsService.GetCurrentEndpoint().DataUrl;
        var select = "resultid,metadata/TestCategory,metadata/TestType,metadata/TestTime,brief/GlobalVerdict";
        var filter = $"metadata/AssetId eq {routeId} and " +
                     $"metadata/TestCategory ne 'RLNulling' and " +
                     $"metadata/TestCategory ne 'FastMonitoring' and " +
                     $"metadata/TestCategory ne 'Baseline' and " +
                     $"metadata/TestCategory ne 'OnDemand' and " +
                     $"metadata/TestCategory ne 'FastOnDemand' and " +
                     $"(metadata/TestType eq 'iOLM')";

        Uri requestUri = BuildODataUri(endpoint, select, filter);
        var requestOptions = new JsonRequestOptions(requestUri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync<string>(requestOptions);

        if (string.IsNullOrEmpty(response.ResponseObject))
        {
            return null;
        }

        var jsonObject = JObject.Parse(response.ResponseObject);

        var results = (JArray)jsonObject[$"results"];
        if (results == null || !results.HasValues)
        {
            return null;
        }

        var resultList = new List<BaseTestResult>();

        foreach (var jToken in results)
        {
            resultList.Add(_olmProvider.TestResultSummaryFromJson(jToken.ToString()));
        }

        return resultList;
    }

    /// <summary>
    /// Up to three newest iOLM results for the route. An entry qualifies by category (Baseline,
    /// OnDemand, FastOnDemand) or by any of the listed fault statuses. Each entry is parsed as a
    /// fast-monitoring summary.
    /// </summary>
    public async Task<List<FastMonitoringTestResult>?> GetTroubleshootingMeasures(string token,
        FmsOpticalRoute route)
    {
        PreliminaryValidate();
        var endpoint = _endpointsService.GetCurrentEndpoint().DataUrl;
        var select = "resultid,metadata/TestCategory,metadata/TestType,metadata/TestTime,metadata/FaultStatus";
        var filter = $"metadata/AssetId eq {route.Id} and " +
                     $"metadata/TestType eq 'iOLM' and ((metadata/TestCategory eq 'Baseline' or metadata/TestCategory eq 'OnDemand' or metadata/TestCategory eq 'FastOnDemand') " +
                     $"or (metadata/FaultStatus eq 'Detected' or metadata/FaultStatus eq 'Confirmed' or metadata/FaultStatus eq 'Cleared' or metadata/FaultStatus eq 'None'))";
        var orderBy = "metadata/TestTime desc";

        Uri requestUri = BuildODataUri(endpoint, select, filter, orderBy, "3");
        var requestOptions = new JsonRequestOptions(requestUri)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync<string>(requestOptions);

        var rawResult = response.ResponseObject;
        if (string.IsNullOrEmpty(rawResult))
        {
            return null;
        }

        var jsonObject = JObject.Parse(rawResult);

        var results = (JArray)jsonObject[$"results"];
        if (results == null || !results.HasValues)
        {
            return null;
        }

        List<FastMonitoringTestResult> fastMonitoringTestResults = new List<FastMonitoringTestResult>();

        foreach (var jToken in results)
        {
            var oneResult = _olmProvider.FastMonitoringTestResultSummaryFromJson(jToken.ToString());
            fastMonitoringTestResults.Add(oneResult);
        }

        return fastMonitoringTestResults;
    }
    
    /// <summary>
    /// Replaces any query on the endpoint with $select, $filter and the optional $orderby and $top,
    /// in that order. The name-value collection's ToString URL-encodes the values, so filters can
    /// be written in plain text here, unlike the hand-encoded builders further down.
    /// </summary>
    private Uri BuildODataUri(string endpoint, string select, string filter, string orderBy = "", string top="")
    {
        var uriBuilder = new UriBuilder(endpoint);
        var query = HttpUtility.ParseQueryString(string.Empty);
        query["$select"] = select;
        query["$filter"] = filter;
        if (!string.IsNullOrEmpty(orderBy))
        {
            query["$orderby"] = orderBy;
        }
        if (!string.IsNullOrEmpty(top))
        {
            query["$top"] = top;
        }
        uriBuilder.Query = query.ToString();

        return uriBuilder.Uri;
    }

    /// <summary>
    /// Returns the first entry of "results" as text, chosen by which field names appear in select.
    /// A select containing "metadata" wins even if it also names resultid or brief. Null means no
    /// results or no match.
    /// </summary>
    private string ParseJsonResponse(string json, string select)
    {
        var jsonObject = JObject.Parse(json);
        var results = jsonObject.SelectToken("results");
        if (results == null || !results.HasValues)
        {
            return null;
        }

        if (select.Contains("metadata", StringComparison.InvariantCultureIgnoreCase))
        {
            // Substring, case-insensitive matching. "AdhocRD" matches via "AdHoc", and
            // "FastOnDemand" via "OnDemand". A list with only "Baseline" entries yields null.
            return results
                .Select(item => new { item, metaToken = item.SelectToken("metadata") })
                .Select(a => new { a, category = a.metaToken?["TestCategory"]?.ToString() })
                .Where(a => a.category is not null && (
                                                          a.category.Contains("AnchorRd", StringComparison.InvariantCultureIgnoreCase) ||
                                                          a.category.Contains("AdHocRD", StringComparison.InvariantCultureIgnoreCase) ||
                                                          a.category.Contains("AdHoc", StringComparison.InvariantCultureIgnoreCase) ||
                                                          a.category.Contains("OnDemand", StringComparison.InvariantCultureIgnoreCase) ||
                                                          a.category.Contains("FastMonitoring", StringComparison.InvariantCultureIgnoreCase) ||
                                                          a.category.Contains("FastOnDemand", StringComparison.InvariantCultureIgnoreCase)
                                                      )
                )
                .Select(a => a.a.item.ToString())
                .FirstOrDefault();
        }
        else if (select.Contains("resultid", StringComparison.InvariantCultureIgnoreCase))
        {
            // Used by selects such as "resultid": the first entry carrying a resultid is returned.
            return results
                .Select(item => new { item, metaToken = item.SelectToken("resultid") })
                .Where(a => a.metaToken is not null)
                .Select(a => a.item.ToString())
                .FirstOrDefault();
        }
        else if (select.Contains("brief", StringComparison.InvariantCultureIgnoreCase))
        {
            // Used by selects such as "brief": the first entry carrying a brief token is returned.
            return results
                .Select(item => new { item, metaToken = item.SelectToken("brief") })
                .Where(a => a.metaToken is not null)
                .Select(a => a.item.ToString())
                .FirstOrDefault();
        }

        return null;
    }

    /// <summary>
    /// Creates an unlocked optical terminal. Only 201 Created counts as success. Any other status
    /// raises the server's message, and a null response returns null.
    /// </summary>
    public async Task<FmsOpticalDevice> CreateOpticalTerminalAsync(string token, string name, int portCount)
    {
        PreliminaryValidate();

        var body = JsonConvert.SerializeObject(new
        {
            name,
            type = OpticalDeviceType.OpticalTerminal.ToString(),
            portCount,
            isLocked = false
        });

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    + _configuration.OpticalDevicesEndpoint)
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContent(body);

        JsonObjectResponse<FmsOpticalDevice> response =
            await _requestProvider.PostAsync(requestOptions, DeserializeOpticalDevice);

        if (response != null && response.ResponseMessage is { StatusCode: not System.Net.HttpStatusCode.Created })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }

        return response?.ResponseObject;
    }

    /// <summary>
    /// Posts a new port to the device's ports collection. The port is created already crossing the
    /// one given route, and the connector and power fields take fixed values.
    /// </summary>
    public async Task<FmsOpticalDevicePort> CreateOpticalTerminalPortAsync(string token, int number, long deviceId, int routeId)
    {
        PreliminaryValidate();

        var opticalRoutesIds = new List<int> {routeId};
        var body = JsonConvert.SerializeObject(new
        {
            OpticalConnectorType = "Front",
            MaximumPower = "SC-APC",
            Number = number,
            CrossedOpticalRoutes = opticalRoutesIds
        });

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    +
                                                    $"{_configuration.OpticalDevicesEndpoint}{deviceId}/ports")
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContent(body);

        JsonObjectResponse<FmsOpticalDevicePort> response =
            await _requestProvider.PostAsync(requestOptions, DeserializePonOpticalDevicePort);

        if (response != null && response.ResponseMessage is { StatusCode: not System.Net.HttpStatusCode.Created })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }

        // Reached only after a Created status or a null response.
        return response.ResponseObject;
    }

    public async Task<FmsOpticalDevice> GetOpticalDeviceAsync(string token, string deviceId)
    {
        PreliminaryValidate();

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    +
                                                    _configuration.OpticalDevicesEndpoint
                                                    + deviceId)
            .AuthorizeWithBearer(token);
        var response =
            await _requestProvider.GetAsync(requestOptions, DeserializeOpticalDevice);

        return response?.ResponseObject;
    }

    /// <summary>
    /// Unwraps the "opticalDevice" property. When it is missing, the result is null.
    /// </summary>
    private FmsOpticalDevice DeserializeOpticalDevice(string deviceJson)
    {
        var root = JToken.Parse(deviceJson);
        return root["opticalDevice"]?.ToObject<FmsOpticalDevice>();
    }

    /// <summary>
    /// Unwraps the "devicePort" property. DeserializePonOpticalDeviceAllPorts applies it to each
    /// array element.
    /// </summary>
    public FmsOpticalDevicePort DeserializePonOpticalDevicePort(string jsonResult)
    {
        var root = JToken.Parse(jsonResult);
        return root["devicePort"]?.ToObject<FmsOpticalDevicePort>();
    }

    public List<FmsOpticalDevicePort> DeserializePonOpticalDeviceAllPorts(string allPortsJson)
    {
        return JArray.Parse(allPortsJson)
            .Children()
            .Select(j => DeserializePonOpticalDevicePort(j.ToString()))
            .ToList();
    }

    /// <summary>
    /// Appends each port to the route's crossed ports in one JSON Patch request. An empty list
    /// returns before any request. 200 and 204 count as success. The special status raises the
    /// localized not-reachable error, and any other status raises the server's message.
    /// </summary>
    public async Task LinkPortsToRouteAsync(string token, int routeId, List<FmsOpticalDevicePort> ports)
    {
        PreliminaryValidate();

        if (ports.Count < 1)
        {
            return;
        }

        var listOfCommands = new List<object>();
        foreach (var port in ports)
        {
            listOfCommands.Add(new
            {
                op = "add",
                path = "/crossedOpticalDevicePorts/-",
                value = new
                {
                    id = port.Id,
                    portNumber = port.PortNumber,
                    opticalDeviceId = port.DeviceId
                }
            });
        }

        var body = JsonConvert.SerializeObject(listOfCommands);
        var requestOptions = new JsonRequestOptions(
                $"{_endpointsService.GetCurrentEndpoint().TopologyUrl}{_configuration.OpticalRoutesEndPoint}{routeId}")
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContentPatch(body);

        var response = await _requestProvider.PatchAsync<string>(requestOptions);
        if (response != null && response.ResponseMessage is { StatusCode: not (System.Net.HttpStatusCode.OK or System.Net.HttpStatusCode.NoContent) })
        {
            if (response.ResponseMessage.StatusCode == (System.Net.HttpStatusCode)rtuNotReachableResponseCode)
            {
                throw new ResponseApiErrorException(Localization.ERR_RTU_NOT_REACHEABLE); 
            }

            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }
    }

    /// <summary>
    /// Replaces the port's crossing routes with a list holding only this route, so any routes it
    /// crossed before are dropped.
    /// </summary>
    public async Task ReplaceRouteInPortAsync(string token, int routeId, FmsOpticalDevicePort port)
    {
        PreliminaryValidate();

        var listOfCommands = new List<object>();
        var opticalRoutesIds = new List<int> {routeId};
        listOfCommands.Add(new
        {
            op = "replace", path = "/crossingOpticalRoutes", value = opticalRoutesIds
        });

        var body = JsonConvert.SerializeObject(listOfCommands);
        // The ports template takes the device id as argument 0 and the port id as argument 1.
        var requestMethod = string.Format(_configuration.OpticalDevicesPortsEndpoint, port.DeviceId, port.Id);

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    + requestMethod)
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContentPatch(body);

        var response = await _requestProvider.PatchAsync<string>(requestOptions);
        if (response != null && response.ResponseMessage is { StatusCode: not (System.Net.HttpStatusCode.OK or System.Net.HttpStatusCode.NoContent) })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }
    }

    /// <summary>
    /// Adds a route to a port with a JSON Patch "add". Unlike ReplaceRouteInPortAsync, the value is
    /// the route id as a string rather than a list.
    /// </summary>
    public async Task LinkDevicePortAsync(string token, int routeId, FmsOpticalDevicePort port)
    {
        PreliminaryValidate();

        var body = JsonConvert.SerializeObject(new[]
        {
            new
            {
                op = "add", path = "/crossingOpticalRoutes", value = routeId.ToString()
            }
        });
        var requestMethod = string.Format(_configuration.OpticalDevicesPortsEndpoint, port.DeviceId, port.Id);
        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    + requestMethod)
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContentPatch(body);

        var response = await _requestProvider.PatchAsync<string>(requestOptions);
        if (response != null && response.ResponseMessage is { StatusCode: not (System.Net.HttpStatusCode.OK or System.Net.HttpStatusCode.NoContent) })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }
    }

    /// <summary>
    /// Reads one port through the same device/port template used by the PATCH methods.
    /// </summary>
    public async Task<FmsOpticalDevicePort?> GetOpticalDevicePortAsync(string token, int deviceId,
        int portId)
    {
        PreliminaryValidate();

        var requestMethod = string.Format(_configuration.OpticalDevicesPortsEndpoint, deviceId, portId);

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    + requestMethod)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializePonOpticalDevicePort);

        return response?.ResponseObject;
    }

    /// <summary>
    /// The all-ports template takes only the device id, and the response is a bare array of
    /// devicePort wrappers.
    /// </summary>
    public async Task<List<FmsOpticalDevicePort>?> GetOpticalDeviceAllPortsAsync(string token, int deviceId)
    {
        PreliminaryValidate();

        var requestMethod = string.Format(_configuration.OpticalDevicesAllPortsEndpoint, deviceId);

        var requestOptions = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl
                                                    + requestMethod)
            .AuthorizeWithBearer(token);
        var response = await _requestProvider.GetAsync(requestOptions, DeserializePonOpticalDeviceAllPorts);

        return response?.ResponseObject;
    }

    /// <summary>
    /// Appends "$select=" directly, relying on the trailing "&amp;" that CreateUriContentHRD
    /// leaves.
    /// </summary>
    private string CreateUriForHRDSummaryResult(string routeId, string? portId)
    {
        var uriContent = CreateUriContentHRD(routeId);
        return _endpointsService.GetCurrentEndpoint().DataUrl + uriContent
               + "$select=resultid,metadata,brief";
    }

    /// <summary>
    /// A null portId becomes "" before CreateUriContent is called. CreatePortIdFilter then emits a
    /// PortId eq '' clause instead of omitting it.
    /// </summary>
    private string CreateUriForLastTestResult(string routeId, string? portId, string? testCategory)
    {
        if (portId == null)
        {
            portId = string.Empty;
        }

        string uriContent;
        if (string.IsNullOrEmpty(testCategory))
        {
            uriContent = CreateUriContent(routeId, portId);
        }
        else
        {
            // Spaces and quotes are pre-encoded as %20 and %27, because this string is
            // concatenated rather than built by BuildODataUri.
            uriContent = $"?$filter=metadata/AssetId%20eq%20{routeId}%20and%20" + 
                         $"(metadata/TestCategory%20eq%20%27{testCategory}%27)"
                         + "&$orderby=metadata/TestTime%20desc&$top=1&";
        }
        
        return _endpointsService.GetCurrentEndpoint().DataUrl + uriContent
               + "$select=metadata,brief,measurement";
    }

    private string CreateUriForLastTestResultSummary(string routeId, string? portId)
    {
        var uriContent = CreateUriContent(routeId, portId);
        return _endpointsService.GetCurrentEndpoint().DataUrl + uriContent
               + "$select=brief/Identifiers,brief/GlobalVerdict,metadata/TestCategory,metadata/TestTime";
    }

    private string CreateUriForLastMonitoringResultSummary(string routeId, string? portId)
    {
        var uriContent = CreateUriContentForFastMonitoring(routeId, portId);
        return _endpointsService.GetCurrentEndpoint().DataUrl + uriContent
               + "$select=brief/Identifiers,brief/GlobalVerdict,brief/Measurement/GlobalDeviationVerdict,metadata/TestCategory,metadata/FaultStatus,metadata/HasFault,metadata/TestTime";
    }

    /// <summary>
    /// Builds the hand-encoded filter, order and top clauses, ending in "&amp;" so a $select can
    /// follow. Route 42 and port "3" produce
    /// "...AssetId%20eq%2042%20and%20(...)%20and%20metadata/TestType%20eq%20%27iOLM%27%20and%20metadata/PortId%20eq%20%273%27&amp;$orderby=metadata/TestTime%20desc&amp;$top=1&amp;".
    /// </summary>
    private static string CreateUriContent(string routeId, string? portId)
    {
        var filterUri = CreatePortIdFilter(portId);
        return
            $"?$filter=metadata/AssetId%20eq%20{routeId}%20and%20(metadata/TestCategory%20eq%20%27OnDemand%27%20or%20metadata/TestCategory%20eq%20%27AdHoc%27%20or%20metadata/TestCategory%20eq%20%27Adhoc%27%20or%20metadata/TestCategory%20eq%20%27AnchorRD%27%20or%20metadata/TestCategory%20eq%20%27AdhocRD%27%20or%20metadata/TestCategory%20eq%20%27FastMonitoring%27%20or%20metadata/TestCategory%20eq%20%27FastOnDemand%27%20or%20metadata/TestCategory%20eq%20%27AdHocRD%27)%20and%20metadata/TestType%20eq%20%27iOLM%27"
            + filterUri + "&$orderby=metadata/TestTime%20desc&$top=1&";
    }

    /// <summary>
    /// Newest FastMonitoring iOLM result for a route, with no port clause. It ends in "&amp;" for
    /// the $select that follows.
    /// </summary>
    private static string CreateUriContentHRD(string routeId)
    {
        return $"?$filter=metadata/AssetId%20eq%20{routeId}%20and%20metadata/TestCategory%20eq%20%27FastMonitoring%27%20and%20metadata/TestType%20eq%20%27iOLM%27"
               + $"&$orderby=metadata/TestTime%20desc&$top=1&$skip=0&";
    }

    private static string CreateUriContentForFastMonitoring(string routeId, string? portId)
    {
        var filterUri = CreatePortIdFilter(portId);
        return
            $"?$filter=metadata/AssetId%20eq%20{routeId}%20and%20(metadata/TestCategory%20eq%20%27FastMonitoring%27)"
            + filterUri + "&$orderby=metadata/TestTime%20desc&$top=1&";
    }

    /// <summary>
    /// Only null drops the clause. An empty string still adds PortId eq ''.
    /// </summary>
    private static string CreatePortIdFilter(string? portId)
    {
        if (portId == null)
        {
            return string.Empty;
        }

        return $"%20and%20metadata/PortId%20eq%20%27{portId}%27";
    }

    public async Task<Site> GetSiteAsync(string token, string siteId)
    {
        PreliminaryValidate();
        // The endpoint is concatenated before string.Format, so braces in TopologyUrl would also
        // be treated as format items.
        var endpoint = _endpointsService.GetCurrentEndpoint().TopologyUrl + _configuration.SiteEndPoint;
        var requestOptions = new JsonRequestOptions(string.Format(endpoint, siteId))
            .AuthorizeWithBearer(token);    
        
        var response = await _requestProvider.GetAsync(requestOptions, DeserializeSite);
        return response?.ResponseObject;
    }
    
    /// <summary>
    /// Takes the "site" wrapper of the first array element. An empty array makes First() throw
    /// InvalidOperationException.
    /// </summary>
    private Site DeserializeSite(string siteJson)
    {
        return JArray.Parse(siteJson)
            .Children()
            .ToList()
            .First()["site"]?.ToObject<Site>();
    }

    /// <summary>
    /// Renames a device with a JSON Patch "replace" on "/name". Returns true only for 204 No
    /// Content. 200 or a null response gives false, and any other status throws with the server's
    /// message.
    /// </summary>
    public async Task<bool> ModifyOpticalDeviceName(string token, int opticalDeviceId, string newName)
    {
        PreliminaryValidate();
        
        var body = JsonConvert.SerializeObject(new[]
        {
            new
            {
                op = "replace", path = "/name", value = newName
            }
        });
        var requestMethod = $"{_configuration.OpticalDevicesEndpoint}{opticalDeviceId}";
        var requestOptions = new JsonRequestOptions($@"{_endpointsService.GetCurrentEndpoint().TopologyUrl}{requestMethod}")
            .AuthorizeWithBearer(token);

        requestOptions.SetJsonContentPatch(body);

        var response = await _requestProvider.PatchAsync<string>(requestOptions);
        if (response != null && response.ResponseMessage is { StatusCode: not (System.Net.HttpStatusCode.OK or System.Net.HttpStatusCode.NoContent) })
        {
            var data = await response.ResponseMessage.Content.ReadAsStringAsync();
            RaiseResponseApiError(data);
        }
        else if (response?.ResponseMessage?.StatusCode == System.Net.HttpStatusCode.NoContent)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always throws. The message comes from error.message in the body. An empty body gives an
    /// empty message, and a body without that path gives null. A non-empty body that is not a JSON
    /// object makes JObject.Parse throw first.
    /// </summary>
    private void RaiseResponseApiError(string jsonData)
    {
        var fmsMessage = string.Empty;
        if (!string.IsNullOrEmpty(jsonData))
        {
            var jsonObject = JObject.Parse(jsonData)["error"]?["message"]?.ToString();
            fmsMessage = jsonObject;
        }

        throw new ResponseApiErrorException(fmsMessage);
    }
}
