/*
 * Implements IFmsApiService partly over HTTP and partly with fixed, locally produced data. The
 * route searches, the single-route lookup and the device-port lookup first call
 * PreliminaryValidate, which requires a current endpoint. They then build a URL from that
 * endpoint's TopologyUrl plus a configured path and send a bearer-authorised GET through the
 * request provider, passing one of this class's deserializers as the callback. The calibration,
 * remote-cable and last-result methods wait a short delay, read a JSON resource embedded in the
 * assembly, pick one entry from its "results" array and hand that text to the OLM provider for
 * parsing. The remaining methods only delay, throw a fixed error, or return objects filled with
 * constant values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Ralsanex.CalvaVel.App.Configuration;
using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Exceptions;
using Ralsanex.CalvaVel.App.Models.Enums;
using static Ralsanex.CalvaVel.App.Models.HardwareInfo;
using Ralsanex.CalvaVel.App.Models.Http;
using Ralsanex.CalvaVel.App.Providers.OlmProvider;
using Ralsanex.CalvaVel.App.Providers.RequestProvider;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;
using Ralsanex.CalvaVel.App.Services.EndpointsService;
using Ralsanex.CalvaVel.App.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Maui.Devices.Sensors;

namespace Ralsanex.CalvaVel.App.Services.FmsApiService
{
    [ExcludeFromCodeCoverage]
    public partial class FmsApiServiceMock : IFmsApiService
    {
        /// <summary>
        /// Collaborators are set once in the constructor; the endpoints service and the
        /// configuration supply every URL built below.
        /// </summary>
        private readonly IRequestProvider _requestProvider;
        private readonly IOlmProvider _olmProvider;
        private readonly IEndpointsService _endpointsService;
        private readonly IConnectivityService _connectivityService;
        /// <summary>
        /// Holds the path format strings that are appended to the current endpoint's TopologyUrl.
        /// </summary>
        private readonly AppConfiguration _configuration;

        public FmsApiServiceMock(
            IOlmProvider olmProvider,
            IRequestProvider requestProvider,
            IEndpointsService endpointsService,
            IConnectivityService connectivityService,
            IConfiguration configuration)
        {
            _requestProvider = requestProvider;
            _olmProvider = olmProvider;
            _endpointsService = endpointsService;
            _connectivityService = connectivityService;
            // GetRequiredSection throws if the "Settings" section is absent, so a missing section
            // fails at construction instead of at the first request.
            _configuration =
                configuration.GetRequiredSection("Settings").Get<AppConfiguration>();
        }

        /// <summary>
        /// Guard run before any code that dereferences GetCurrentEndpoint().TopologyUrl; without it
        /// that expression would throw a NullReferenceException instead of the dedicated exception.
        /// </summary>
        private void PreliminaryValidate()
        {
            // Check the endpoints catalog has been loaded
            if (_endpointsService.GetCurrentEndpoint() == null)
            {
                // Raised before connectivity is consulted, so callers get it even when offline.
                throw new UndefinedEndpointsCatalogException();
            }
        }

        /// <summary>
        /// Attached outside plant optical routes whose names contain?,start with?,end with? a given string.
        /// When no name is given, all attached are returned.
        /// </summary>
        /// <param name="token">Auth token</param>
        /// <param name="partialName">name of the route to suggest</param>
        /// <returns>List of optical routes</returns>
        public async Task<List<FmsOpticalRoute>> GetAttchedOpticalRoutesAsync(string token, string partialName)
        {
            PreliminaryValidate();

            // With an empty or null partialName the bare TopologyUrl is requested; otherwise the
            // configured format's placeholder is filled by string.Format with partialName as
            // given.
            string endpointSearchPath = _endpointsService.GetCurrentEndpoint().TopologyUrl;
            if (!string.IsNullOrEmpty(partialName))
            {
                // Uses the IsAttached search format, the same one GetIsAttachedOpticalRoutesAsync
                // uses, so for equal input both methods request the same URL.
                endpointSearchPath += string.Format(_configuration.OpticalRoutesIsAttachedSearchEndPoint, partialName);
            }
            var uriBuilder = new UriBuilder(endpointSearchPath);

            JsonObjectResponse<List<FmsOpticalRoute>> response = null;
            // When no internet access is reported, no request is sent and the method returns null
            // rather than an empty list.
            if (_connectivityService.InternetAccessAvailable())
            {
                var options = new JsonRequestOptions(uriBuilder.Uri).AuthorizeWithBearer(token);
                // The callback parses the body and keeps only the routes whose IsAttached()
                // returns true.
                response = await _requestProvider.GetAsync<List<FmsOpticalRoute>>(options, DeserializePonOpticalRoutes);
            }

            // Null either when offline or when the provider returns no response object.
            return response?.ResponseObject;
        }

        /// <summary>
        /// Outside plant optical routes whose names start with a given string. Returned only those with 
        /// the field isAttached set with the true value
        /// </summary>
        /// <param name="token">Auth token</param>
        /// <param name="partialName">Suggested name</param>
        /// <returns>List of optical routes</returns>
        public async Task<List<FmsOpticalRoute>> GetIsAttachedOpticalRoutesAsync(string token, string partialName)
        {
            PreliminaryValidate();

            string endpointSearchPath = _endpointsService.GetCurrentEndpoint().TopologyUrl;
            if (!string.IsNullOrEmpty(partialName))
            {
                // Every step matches GetAttchedOpticalRoutesAsync; the attached filtering visible
                // in this class happens in DeserializePonOpticalRoutes, not in the URL.
                endpointSearchPath += string.Format(_configuration.OpticalRoutesIsAttachedSearchEndPoint, partialName);
            }
            var uriBuilder = new UriBuilder(endpointSearchPath);

            JsonObjectResponse<List<FmsOpticalRoute>> response = null;
            // Offline calls skip the request and return null.
            if (_connectivityService.InternetAccessAvailable())
            {
                var options = new JsonRequestOptions(uriBuilder.Uri).AuthorizeWithBearer(token);
                response = await _requestProvider.GetAsync<List<FmsOpticalRoute>>(options, DeserializePonOpticalRoutes);
            }

            return response?.ResponseObject;
        }

        /// <summary>
        /// Outside plant optical routes whose names contains, starts with or ends with a given string.
        /// </summary>
        /// <param name="token">Auth token</param>
        /// <param name="partialName">Suggested name</param>
        /// <returns>List of optical routes</returns>
        public async Task<List<FmsOpticalRoute>> GetOpticalRoutesAsync(string token, string partialName)
        {
            PreliminaryValidate();

            string endpointSearchPath = _endpointsService.GetCurrentEndpoint().TopologyUrl;
            if (!string.IsNullOrEmpty(partialName))
            {
                // Uses the general search format, yet the results still pass through
                // DeserializePonOpticalRoutes, so routes that are not attached are removed here as
                // well.
                endpointSearchPath += string.Format(_configuration.OpticalRoutesSearchEndPoint, partialName);
            }
            var uriBuilder = new UriBuilder(endpointSearchPath);

            JsonObjectResponse<List<FmsOpticalRoute>> response = null;
            // As in the other searches, no connectivity means no request and a null result.
            if (_connectivityService.InternetAccessAvailable())
            {
                var options = new JsonRequestOptions(uriBuilder.Uri).AuthorizeWithBearer(token);
                response = await _requestProvider.GetAsync<List<FmsOpticalRoute>>(options, DeserializePonOpticalRoutes);
            }

            return response?.ResponseObject;
        }

        /// <summary>
        /// Public so it can serve as the request provider's deserializer callback. A JSON object
        /// that lacks "objects" falls through to JArray.Parse, which throws on object text, so that
        /// shape surfaces as an exception to the caller.
        /// </summary>
        public List<FmsOpticalRoute> DeserializePonOpticalRoutes(string routesJson)
        {
            // The payload may be either an object wrapping the list under "objects" or a bare
            // array. The indexer returns null when the key is absent, and the fallback then parses
            // the same text as an array; a bare array is parsed by the fallback too.
            var routesArray = (JToken.Parse(routesJson) as JObject)?["objects"] as JArray ?? JArray.Parse(routesJson);
            // Each element is written back to text and parsed again by DeserializePonOpticalRoute.
            // For example, [{"opticalRoute":{...}}] yields one route before the IsAttached filter
            // runs.
            return routesArray?.Children()
                .Select(jt => DeserializePonOpticalRoute(jt.ToString()))
                .Where(r => r.IsAttached())
                .ToList();
        }

        /// <summary>
        /// Expects the wrapper shape {"opticalRoute": {...}}; when the key is absent the
        /// null-conditional returns null. It is also the single-route callback in
        /// GetOpticalRouteAsync.
        /// </summary>
        private FmsOpticalRoute DeserializePonOpticalRoute(string routeJson)
        {
            var route = JToken.Parse(routeJson);
            return route["opticalRoute"]?.ToObject<FmsOpticalRoute>();
        }

        /// <summary>
        /// Same wrapper pattern for ports: it reads the "devicePort" property of the body and
        /// returns null when it is absent. GetOpticalDevicePortAsync uses it as its callback.
        /// </summary>
        public FmsOpticalDevicePort DeserializePonOpticalDevicePort(string jsonResult)
        {
            var result = JToken.Parse(jsonResult);
            return result["devicePort"]?.ToObject<FmsOpticalDevicePort>();
        }

        /// <summary>
        /// Gets an optical route
        /// </summary>
        /// <param name="token">Auth token</param>
        /// <param name="routeId">Id of the route requested</param>
        /// <returns>Single FmsOpticalRoute object</returns>
        public async Task<FmsOpticalRoute> GetOpticalRouteAsync(string token, string routeId)
        {
            PreliminaryValidate();

            // Stays null when offline, so the method then returns null.
            JsonObjectResponse<FmsOpticalRoute> response = null;
            if (_connectivityService.InternetAccessAvailable())
            {
                // Like the searches, this request carries the bearer token, and routeId is
                // appended directly after the configured path.
                var options = new JsonRequestOptions(
                    _endpointsService.GetCurrentEndpoint().TopologyUrl + _configuration.OpticalRoutesEndPoint + routeId)
                    .AuthorizeWithBearer(token);
                // The single-route body must carry the "opticalRoute" wrapper, and unlike the
                // searches no IsAttached filter is applied.
                response = await _requestProvider.GetAsync<FmsOpticalRoute>(options, DeserializePonOpticalRoute);
            }

            return response?.ResponseObject;
        }

        /// <summary>
        /// Reads the "opticalDevice" property of one element and returns null when it is absent.
        /// </summary>
        private FmsOpticalDevice DeserializeOpticalTerminal(string opticalDevice)
        {
            var fmsOpticalDevice = JToken.Parse(opticalDevice);
            return fmsOpticalDevice["opticalDevice"]?.ToObject<FmsOpticalDevice>();
        }

        /// <summary>
        /// Requires a top-level JSON array, because JArray.Parse throws on an object. Elements
        /// without the wrapper key become null entries in the list.
        /// </summary>
        private List<FmsOpticalDevice> DeserializeOpticalTerminals(string opticalDevices)
        {
            var array = JArray.Parse(opticalDevices);
            return array?.Children()
                .Select(jt => DeserializeOpticalTerminal(jt.ToString()))
                .ToList();
        }

        // Refresh peak
        public async Task RefreshPeakReferenceAsync(string token, string routeId, string portId,
            string testSetupId, Dictionary<string, string> identifiers,
            Location location, CancellationToken cancellationToken)
        {
            // Completes after a fixed one-second delay and reads none of its arguments; the
            // cancellation token is not passed to the delay, so cancelling does not shorten the
            // wait.
            await Task.Delay(1000);
        }

        public async Task<HrdTestResult> TestHrdAsync(string token, string routeId, string portId,
            string testSetupId, Dictionary<string, string> identifiers,
            Location location, CancellationToken cancellationToken)
        {
            // Every call faults: after half a second it throws the API error exception below, so
            // callers always reach their handling for that exception type.
            await Task.Delay(500);
            // The error object's values are constants and do not depend on routeId or portId.
            var measurementError = new MeasurementError
            {
                ErrorCode = 1,
                ErrorMessage = "The optical route with identifier 12564 was not found.",
                ErrorMessageKey = "100_AssetIdNotFound"
            };

            // Thrown after the await, so it surfaces through the returned Task rather than
            // synchronously.
            throw new ResponseApiErrorException(measurementError);
        }

        public async Task<FeederCalibrationResult> FeederCalibrationAsync(string token, string routeId, string rtuId,
            string testSetupId, Dictionary<string, string> identifiers, CancellationToken cancellationToken, 
            TestConfigDetail testConfigDetail, List<Wavelength> wavelengths)
        {
            // Random.Next has an exclusive upper bound, so the delay is 500 to 999 ms.
            await Task.Delay(new Random().Next(500, 1000));

            // GetManifestResourceStream matches this name exactly; a mismatch yields a null stream
            // and therefore a null result.
            const string manifestResourceName = "Ralsanex.CalvaVel.App.Services.FmsApiService.MockCalibrationResponse.json";
            FeederCalibrationResult calibrationResult = null;
            try
            {
                // Yields the last "results" entry that has a "brief" token. If there is no
                // "results" array it yields the whole file text, and if the resource is missing it
                // yields null.
                var jsonResult = ReadMockBriefJson(manifestResourceName);
                // Any exception from reading or parsing is caught below, which leaves
                // calibrationResult null.
                calibrationResult = _olmProvider.FeederCalibrationResultFromJson(jsonResult);
            }
            catch (Exception e)
            {
            }

            // Null when the resource was missing or parsing threw.
            return calibrationResult;
        }

        public async Task<IolmTestResult> RemoteCableIolmTestAsync(string token, string routeId, string portId, string rtuId,
            string testSetupId, double loss, double length, Dictionary<string, string> identifiers,
            Location location, CancellationToken cancellationToken, TestConfigDetail testConfigDetail)
        {
            // Delay of 500 to 999 ms, since the upper bound is exclusive.
            await Task.Delay(new Random().Next(500, 1000));
            
            // Resource name must match the embedded file exactly, or the reader returns null.
            const string manifestResourceName = "Ralsanex.CalvaVel.App.Services.FmsApiService.MockRemoteCableiOLMTestResponse.json";
            IolmTestResult iolmTestResult = null;
            try
            {
                // Same selection rule as the calibration call: the last "results" entry with a
                // "brief" token.
                var jsonResult = ReadMockBriefJson(manifestResourceName);
                // If parsing throws, iolmTestResult remains null and is returned as null.
                iolmTestResult = _olmProvider.IolmTestResultFromJson(jsonResult);
            }
            catch (Exception e)
            {
            }

            return iolmTestResult;
        }

        public async Task<BaseTestResult> GetLastTestResultAsync(string token, string routeId, string portId = null, string testCategory = null)
        {
            // Delay of 300 to 599 ms.
            await Task.Delay(new Random().Next(300, 600));
            
            BaseTestResult baseResult = null;
            try
            {
                // A non-null portId selects the per-port test file and a null portId selects the
                // last-result file; testCategory is never read.
                var jsonResult = portId != null ?
                    ReadMockJson("Ralsanex.CalvaVel.App.Services.FmsApiService.MockTestResponse.json") : 
                    ReadMockJson("Ralsanex.CalvaVel.App.Services.FmsApiService.MockLastTestResultResponse.json");
                // Both files are parsed with HRDTestResultFromJson, whichever was chosen.
                baseResult = _olmProvider.HRDTestResultFromJson(jsonResult);
            }
            catch (Exception e)
            {
            }

            // Null when the resource was missing, no entry matched, or parsing threw.
            return baseResult;
        }

        public async Task<BaseTestResult> GetLastTestResultSummaryAsync(string token, string routeId, string portId = null)
        {
            // Delay of 100 to 149 ms.
            await Task.Delay(new Random().Next(100, 150));

            BaseTestResult baseResult = null;
            try
            {
                var jsonResult = ReadMockJson("Ralsanex.CalvaVel.App.Services.FmsApiService.MockLastTestSummaryResultResponse.json");
                // The summary text comes from ReadMockJson, so it is the first entry whose
                // category matches one of its substrings.
                baseResult = _olmProvider.TestResultSummaryFromJson(jsonResult);
            }
            catch (Exception e)
            {
            }

            return baseResult;
        }

        /// <summary>
        /// Returns the first "results" entry whose metadata.TestCategory contains any of five
        /// substrings, ignoring case. It returns null when the resource is missing or no entry
        /// matches, and the raw file text when anything after ReadToEnd throws, including a missing
        /// "results" array.
        /// </summary>
        private string ReadMockJson(string manifestResourceName)
        {
            Stream stream = null;
            string json = string.Empty;
            try
            {
                // Only the assembly that defines IFmsApiService is searched for the resource.
                stream = Assembly.GetAssembly(typeof(IFmsApiService))
                    .GetManifestResourceStream(manifestResourceName);
                // This early return still runs the finally block, where stream is null.
                if (stream == null) return null;

                using (var reader = new StreamReader(stream))
                {
                    json = reader.ReadToEnd();
                    // Entries without metadata or TestCategory are dropped. For example,
                    // "adhocrd_manual" matches through "AdHoc", while "Anchor" alone matches none
                    // of the five substrings.
                    json = JObject.Parse(json).SelectToken("results")
                        .Select(item => new
                        {
                            item, metaToken = item.SelectToken("metadata")
                        })
                        .Select(a => new
                        {
                            result = a, category = a.metaToken?["TestCategory"]?.ToString()
                        })
                        .Where(a =>
                            a.category != null &&
                            (a.category.Contains("InstallRD", StringComparison.InvariantCultureIgnoreCase) ||
                             a.category.Contains("AnchorRd", StringComparison.InvariantCultureIgnoreCase) ||
                             a.category.Contains("AdHocRD", StringComparison.InvariantCultureIgnoreCase) ||
                             a.category.Contains("AdHoc", StringComparison.InvariantCultureIgnoreCase) ||
                             a.category.Contains("OnDemand", StringComparison.InvariantCultureIgnoreCase)))
                        .Select(a => $"{a.result.item}")
                        .FirstOrDefault();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Disposing a stream twice is harmless. This call also covers exits that happen
                // before the reader takes ownership.
                stream?.Dispose();
            }

            // string.Empty is returned only if the failure happened before ReadToEnd.
            return json;
        }

        /// <summary>
        /// Picks a "results" entry carrying a "brief" token and returns its JSON text, falling back
        /// to the full file text when no entry qualifies.
        /// </summary>
        private string ReadMockBriefJson(string manifestResourceName)
        {
            Stream stream = null;
            string json = string.Empty;
            try
            {
                stream = Assembly.GetAssembly(typeof(IFmsApiService))
                    .GetManifestResourceStream(manifestResourceName);
                if (stream == null) return null;

                using (var reader = new StreamReader(stream))
                {
                    json = reader.ReadToEnd();
                    var item = JObject.Parse(json).SelectToken("results");
                    // When "results" is absent, json still holds the entire file as read.
                    if (item != null)
                    {
                        // The loop never breaks, so the last qualifying entry wins: for entries A
                        // (brief), B and C (brief), the result is C.
                        foreach (var itemToken in item)
                        {
                            var briefToken = itemToken.SelectToken("brief");

                            if (briefToken != null)
                            {
                                json = $"{itemToken}";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                stream?.Dispose();
            }

            // Null only if the resource is missing; string.Empty if the read itself threw.
            return json;
        }

        /// <summary>
        /// Goes over the device (RTU) communications interface and installs HRD data (e.g., test setup parameters) to 
        /// the device. when the validation is passed, HRD is installed successfully.
        /// </summary>
        public async Task InstallHrdAsync(string token, string routeId, string portId, string testSetupId,
            Dictionary<string, string> identifiers, CancellationToken cancellationToken)
        {
            // Completes after two seconds without contacting any device, and none of the arguments
            // are read.
            await Task.Delay(2000);
        }

        public async Task GenerateToneAsync(string token, string routeId, string portId, int frequency,
            int duration, Dictionary<string, string> identifiers, Location location, double wavelength)
        {
            // Completes after 1.5 seconds; the frequency, duration and wavelength are not used.
            await Task.Delay(1500);
        }

        public async Task<FmsOpticalDevice> CreateOpticalTerminalAsync(string token, string name, int portCount)
        {
            await Task.Delay(500);
            // The returned device ignores the name and portCount arguments; PortCount is 1
            // whatever portCount is passed.
            var fmsOpticalDevice = new FmsOpticalDevice
            {
                Id = 1,
                Name = "test_optical_terminal",
                Version = 0,
                CreatedOn = 1590331220604,
                ModifiedOn = 1590331220604,
                CreatedBy = "user",
                ModifiedBy = "user",
                Type = OpticalDeviceType.OpticalTerminal,
                PortCount = 1,
                IsActive = true,
                IsPlanned = false
            };

            return fmsOpticalDevice;
        }

        public async Task LinkPortsToRouteAsync(string token, int routeId, List<FmsOpticalDevicePort> ports)
        {
            // Completes after half a second and links nothing.
            await Task.Delay(500);
        }

        public async Task<FmsOpticalDevice> GetOpticalDeviceAsync(string token, string deviceId)
        {
            // Delay of 200 to 499 ms.
            await Task.Delay(new Random().Next(200, 500));
            // Only Id reflects the input, so "42" gives Id 42. int.Parse throws FormatException on
            // non-numeric text and OverflowException beyond the int range.
            var fmsOpticalDevice = new FmsOpticalDevice
            {
                Id = int.Parse(deviceId),
                Name = "test_optical_terminal",
                Version = 0,
                CreatedOn = 1590331220604,
                ModifiedOn = 1590331220604,
                CreatedBy = "user",
                ModifiedBy = "user",
                Type = OpticalDeviceType.OpticalTerminal,
                PortCount = 1,
                IsActive = true,
                IsPlanned = false
            };

            return fmsOpticalDevice;
        }

        public async Task LinkDevicePortAsync(string token, int routeId, FmsOpticalDevicePort port)
        {
            // Completes after half a second with no effect.
            await Task.Delay(500);
        }

        public async Task<FmsOpticalDevicePort> GetOpticalDevicePortAsync(string token, int deviceId, int portId)
        {
            // Unlike the other device methods here, this one performs a real request and so needs
            // a current endpoint.
            PreliminaryValidate();

            // The format receives deviceId as its first placeholder and portId as its second.
            var assetRelative = string.Format(_configuration.OpticalDevicesPortsEndpoint, deviceId, portId);
            // The request is sent without the connectivity check that the route lookups perform.
            var options = new JsonRequestOptions(_endpointsService.GetCurrentEndpoint().TopologyUrl + assetRelative)
                .AuthorizeWithBearer(token);
            // The callback reads the body's "devicePort" wrapper, so a body without that key
            // produces a null port.
            var response = await _requestProvider.GetAsync<FmsOpticalDevicePort>(options, DeserializePonOpticalDevicePort);

            return response?.ResponseObject;
        }

        public async Task<FmsOpticalDevicePort> CreateOpticalTerminalPortAsync(string token, int number, long deviceId,
            int routeId)
        {
            await Task.Delay(500);
            // Returns a port whose properties keep their defaults; number, deviceId and routeId
            // are not used.
            var fmsOpticalDevicePort = new FmsOpticalDevicePort();
            return fmsOpticalDevicePort;
        }

        public async Task ReplaceRouteInPortAsync(string token, int routeId, FmsOpticalDevicePort port)
        {
            // Completes after half a second with no effect.
            await Task.Delay(500);
        }

        public async Task<List<FmsOpticalDevicePort>> GetOpticalDeviceAllPortsAsync(string token, int deviceId)
        {
            await Task.Delay(500);
            // Three ports, each tagged with the requested deviceId and linked to a single route,
            // with ids 1, 2 and 3 in order.
            var portsList = new List<FmsOpticalDevicePort>
            {
                new FmsOpticalDevicePort
                {
                    DeviceId = deviceId,
                    DeviceName = "Name",
                    Routes = new List<int>
                    {
                        1
                    }
                },
                new FmsOpticalDevicePort
                {
                    DeviceId = deviceId,
                    DeviceName = "Name",
                    Routes = new List<int>
                    {
                        2
                    }
                },
                new FmsOpticalDevicePort
                {
                    DeviceId = deviceId,
                    DeviceName = "Name",
                    Routes = new List<int>
                    {
                        3
                    }
                },
            };
            // A new list is built on every call.
            return portsList;
        }

        public async Task<FastMonitoringTestResult> GetLastFastMonitoringTestResultSymmaryAsync(string token, string routeId, string portId = null)
        {
            // Delay of 300 to 599 ms.
            await Task.Delay(new Random().Next(300, 600));

            FastMonitoringTestResult baseResult = null;
            try
            {
                // Same file choice as GetLastTestResultAsync: per-port data when portId is set,
                // last-result data otherwise.
                var jsonResult = portId != null ?
                    ReadMockJson("Ralsanex.CalvaVel.App.Services.FmsApiService.MockTestResponse.json") :
                    ReadMockJson("Ralsanex.CalvaVel.App.Services.FmsApiService.MockLastTestResultResponse.json");
                // The same text is parsed here with the fast-monitoring summary parser instead of
                // the HRD one.
                baseResult = _olmProvider.FastMonitoringTestResultSummaryFromJson(jsonResult);
            }
            catch (Exception e)
            {
            }

            // Null when the resource was missing, no entry matched, or parsing threw.
            return baseResult;
        }
    }
}
