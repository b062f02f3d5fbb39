// Stand-in for the cloud fibre-monitoring service (FMS) that the CalvaVel app (206) calls, with its account catalog
// and its OpenID Connect sign-in service: a server that commands remote test units is not rebuilt. It listens on the
// address given (by default http://localhost:45310/, the catalog address of the app's appsettings.json) and answers
// from what it is sent: the catalog resolves the accounts it holds, sign-in is authorization code + PKCE (the
// verifier must match the challenge) and hands out bearer tokens that every topology call must carry, and route
// searches filter the routes of its topology by the text the app sends. A test started on a route returns a promise id;
// its result, read back from the data API by that id, is the measurement of an iOLM file loaded by 207's OlmStorage
// (link.iolm of tests/Olm.Tests/Data by default: its verdict, length and loss a wavelength), with the route, time and
// GPS position the app sent; a feeder calibration is such a test. An HRD test's result carries the file's data with the
// route's HRDs, written as an .iolm by 207 and sent as 207's JSON; an HRD summary ("test HRD now") lists the file's link
// elements. The results are queried back by route, category, fault status and port. Terminals the app creates are added
// to the topology with their ports, and the ports it links to a route (JSON Patch) are crossed by that route from then on.
// The test configurations are one ad hoc iOLM configuration a kind of route held, and a unit's registration gives the
// wavelengths of the file's results.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalvaVelMonitoringService
{
    public class Route
    {
        public int Id;
        public string Name;
        public int RtuId;
        public string Type;
    }

    public sealed class MonitoringService : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly Dictionary<string, string> _codeChallenges = new();
        private readonly Dictionary<string, DateTime> _accessTokens = new();
        private readonly HashSet<string> _refreshTokens = new();
        private readonly Dictionary<string, JObject> _results = new();
        private readonly object _lock = new();

        /// <summary>The iOLM file whose measurement every test returns.</summary>
        public string IolmFile { get; set; } = Path.Combine(AppContext.BaseDirectory, "link.iolm");

        /// <summary>The accounts the catalog resolves (catalog key → instance name).</summary>
        public Dictionary<string, string> Accounts { get; } = new(StringComparer.OrdinalIgnoreCase) { ["DEMO01"] = "CalvaVel demo" };

        /// <summary>The routes of the topology.</summary>
        public List<Route> Routes { get; } = new()
        {
            new Route { Id = 101, Name = "Feeder Main St 01", RtuId = 7, Type = "PonOpticalRoute" },
            new Route { Id = 102, Name = "Feeder Main St 02", RtuId = 7, Type = "PonOpticalRoute" },
            new Route { Id = 201, Name = "Backbone North", RtuId = 8, Type = "OpticalRoute" },
        };

        /// <summary>The terminals the app created (id, name, port count) and the ports it linked to each route.</summary>
        public List<(int Id, string Name, int PortCount)> CreatedTerminals { get; } = new();
        public Dictionary<int, List<JObject>> LinkedPorts { get; } = new();

        public string Prefix { get; }

        public MonitoringService(string prefix = "http://localhost:45310/")
        {
            Prefix = prefix;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            _ = Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); } catch { return; }
                    _ = Task.Run(() => Answer(context));
                }
            });
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var query = HttpUtility.ParseQueryString(request.Url.Query);
            var body = new StreamReader(request.InputStream).ReadToEnd();
            Console.WriteLine($"[service] {request.HttpMethod} {request.Url.PathAndQuery}");
            try
            {
                if (path.StartsWith("/catalog/"))
                    Catalog(context, path.Substring("/catalog/".Length));
                else if (path == "/auth/realms/Fiber/protocol/openid-connect/auth")
                    Authorize(context, query);
                else if (path == "/auth/realms/Fiber/protocol/openid-connect/token")
                    Token(context, HttpUtility.ParseQueryString(body));
                else if (path == "/auth/realms/Fiber/protocol/openid-connect/logout")
                    Reply(context, 204, null);
                else if (!Authorized(request))
                    Reply(context, 401, null);
                else if (path == "/auth/realms/Fiber/protocol/openid-connect/userinfo")
                    Reply(context, 200, new JObject { ["sub"] = Guid.Empty.ToString(), ["name"] = "Field Technician", ["preferred_username"] = "technician" });
                else if (path == "/api/opticalroutes" && query["search"] != null)
                    Reply(context, 200, new JObject { ["objects"] = new JArray(Routes.Where(r => r.Name.Contains(query["search"], StringComparison.OrdinalIgnoreCase)).Select(r => new JObject { ["opticalRoute"] = RouteJson(r) })) });
                else if (path == "/api/opticaldevices" && query["search"] != null)
                    Reply(context, 200, new JArray(Terminals().Where(t => t["name"].ToString().Contains(query["search"], StringComparison.OrdinalIgnoreCase)).Select(t => new JObject { ["opticalDevice"] = t })));
                else if (request.HttpMethod == "POST" && System.Text.RegularExpressions.Regex.Match(path, @"^/api/rtus/\d+/opticalroutes/(\d+)/tests$") is { Success: true } test)
                    StartTest(context, test.Groups[1].Value, JObject.Parse(body));
                else if (request.HttpMethod == "POST" && System.Text.RegularExpressions.Regex.Match(path, @"^/api/(?:tests|hrdsummary)/opticalroutes/(\d+)/build$") is { Success: true } build && Routes.Any(r => r.Id.ToString() == build.Groups[1].Value))
                    Build(context, build.Groups[1].Value, JObject.Parse(JObject.Parse(body)["testMetadata"].ToString()));
                else if (request.HttpMethod == "POST" && path == "/api/opticaldevices")
                    CreateTerminal(context, JObject.Parse(body));
                else if (System.Text.RegularExpressions.Regex.Match(path, @"^/api/opticaldevices/(\d+)/ports/(\d+)$") is { Success: true } port && Terminals().FirstOrDefault(t => (int)t["id"] == int.Parse(port.Groups[1].Value)) is { } holder && Ports(holder).FirstOrDefault(p => (int)p["id"] == int.Parse(port.Groups[2].Value)) is { } found)
                    Reply(context, 200, new JObject { ["devicePort"] = found });
                else if (System.Text.RegularExpressions.Regex.Match(path, @"^/api/opticaldevices/(\d+)/ports$") is { Success: true } ports && Terminals().Any(t => (int)t["id"] == int.Parse(ports.Groups[1].Value)))
                    Reply(context, 200, new JArray(Ports(Terminals().First(t => (int)t["id"] == int.Parse(ports.Groups[1].Value))).Select(p => new JObject { ["devicePort"] = p })));
                else if (path.StartsWith("/api/opticaldevices/") && int.TryParse(path.Substring("/api/opticaldevices/".Length), out var device) && Terminals().Any(t => (int)t["id"] == device))
                    Reply(context, 200, new JObject { ["opticalDevice"] = Terminals().First(t => (int)t["id"] == device) });
                else if (request.HttpMethod == "PATCH" && path.StartsWith("/api/opticalroutes/") && int.TryParse(path.Substring("/api/opticalroutes/".Length), out var linked) && Routes.Any(r => r.Id == linked))
                    LinkPorts(context, linked, JArray.Parse(body));
                else if (path == "/data" && query["$filter"] != null)
                    Results(context, query["$filter"]);
                else if (path.StartsWith("/api/opticalroutes/") && int.TryParse(path.Substring("/api/opticalroutes/".Length), out var id) && Routes.Any(r => r.Id == id))
                    Reply(context, 200, new JObject { ["opticalRoute"] = RouteJson(Routes.First(r => r.Id == id)) });
                else if (path == "/api/testconfigs")
                    Reply(context, 200, TestConfigurations());
                else if (path.StartsWith("/api/rtus/") && int.TryParse(path.Substring("/api/rtus/".Length), out var rtu) && Routes.Any(r => r.RtuId == rtu))
                    Reply(context, 200, new JObject { ["opticalDevice"] = new JObject { ["id"] = rtu, ["name"] = $"RTU {rtu}", ["type"] = "Rtu", ["registrationKey"] = $"RTU-{rtu}" } });
                else if (System.Text.RegularExpressions.Regex.Match(path, @"^/api/rtus/registrations/RTU-(\d+)$") is { Success: true } registration && Routes.Any(r => r.RtuId.ToString() == registration.Groups[1].Value))
                    Reply(context, 200, Registration(int.Parse(registration.Groups[1].Value)));
                else
                    Reply(context, 404, null);
            }
            catch (Exception ex)
            {
                Reply(context, 500, new JObject { ["error"] = ex.Message });
            }
        }

        private JObject RouteJson(Route route) => new()
        {
            ["id"] = route.Id,
            ["name"] = route.Name,
            ["rtuId"] = route.RtuId,
            ["type"] = route.Type,
            ["attachStatus"] = "ATTACHED",
            ["testSetups"] = new JArray(route.Id * 10),
            // Each route crosses the first two ports of its own terminal (whose ports are numbered as every terminal's).
            ["crossedOpticalDevicePorts"] = new JArray(Enumerable.Range(1, 2).Select(n => new JObject
            {
                ["id"] = route.Id * 10 * 100 + n,
                ["number"] = n,
                ["deviceId"] = route.Id * 10,
                ["deviceName"] = $"Terminal {route.Id}",
                ["crossingOpticalRoutes"] = new JArray(route.Id),
                ["isEffective"] = true
            }).Concat(LinkedPorts.GetValueOrDefault(route.Id) ?? new List<JObject>()))
        };

        /// <summary>
        /// The ad hoc test configurations: one a kind of route the topology holds, for the iOLM tests the unit runs on
        /// them (the first the default); their payload adds no wavelength to those the app selects.
        /// </summary>
        private JArray TestConfigurations() => new(Routes.GroupBy(r => r.Type).Select((kind, i) => new JObject
        {
            ["id"] = i + 1,
            ["name"] = $"Ad hoc iOLM, {(kind.Key == "PonOpticalRoute" ? "PON" : "point-to-point")} routes",
            ["description"] = $"iOLM of {string.Join(", ", kind.Select(r => r.Name))}",
            ["monitoringType"] = "iOLM",
            ["testCategory"] = "Adhoc",
            ["isSystemDefault"] = i == 0,
            ["isDefault"] = i == 0,
            ["version"] = 1,
            ["payLoad"] = new JObject { ["WavelengthsUsed"] = new JArray() }.ToString(Formatting.None)
        }));

        /// <summary>The registration of a unit: its OTDR module measures at the wavelengths of the file's results.</summary>
        private JObject Registration(int rtu)
        {
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
            var wavelengths = Ralsanex.Olm.OlmStorage.Load(IolmFile).OlmMeasures[0].LinkResults.Cast<Ralsanex.Olm.LinkResult>().Select(r => Math.Round(r.Wavelength * 1e9)).OrderBy(w => w);
            var module = new JObject { ["__type"] = "OtdrModule", ["id"] = 1, ["wavelengths"] = new JArray(wavelengths.Select(w => new JObject { ["displayName"] = $"{w} nm", ["Nominal"] = w.ToString(System.Globalization.CultureInfo.InvariantCulture), ["value"] = w })) };
            return new JObject { ["id"] = rtu, ["registrationKey"] = $"RTU-{rtu}", ["rtuIdOnTopology"] = rtu, ["hardwareInfo"] = new JObject { ["modules"] = new JArray(module) }.ToString(Formatting.None) };
        }

        /// <summary>All terminals: one a route, then those created.</summary>
        private List<JObject> Terminals()
        {
            lock (_lock)
                return Routes.Select(TerminalJson).Concat(CreatedTerminals.Select(t => new JObject { ["id"] = t.Id, ["name"] = t.Name, ["type"] = "OpticalTerminal", ["portCount"] = t.PortCount })).ToList();
        }

        /// <summary>A terminal's ports, numbered from 1, each with the routes linked to it.</summary>
        private List<JObject> Ports(JObject terminal)
        {
            lock (_lock)
                return Enumerable.Range(1, (int)terminal["portCount"]).Select(n => new JObject
                {
                    ["id"] = (int)terminal["id"] * 100 + n,
                    ["number"] = n,
                    ["deviceId"] = terminal["id"],
                    ["crossingOpticalRoutes"] = new JArray(Routes.Where(r => r.Id * 10 == (int)terminal["id"] && n <= 2).Select(r => r.Id)
                        .Concat(LinkedPorts.Where(l => l.Value.Any(p => (int)p["id"] == (int)terminal["id"] * 100 + n)).Select(l => l.Key))),
                    ["isEffective"] = true
                }).ToList();
        }

        /// <summary>Creates a terminal with the name and port count sent.</summary>
        private void CreateTerminal(HttpListenerContext context, JObject body)
        {
            if (string.IsNullOrWhiteSpace((string)body["name"]) || (int?)body["portCount"] is not > 0)
            {
                Reply(context, 400, new JObject { ["error"] = "a terminal needs a name and ports" });
                return;
            }

            JObject terminal;
            lock (_lock)
            {
                CreatedTerminals.Add((5001 + CreatedTerminals.Count, (string)body["name"], (int)body["portCount"]));
                terminal = new JObject { ["id"] = CreatedTerminals[^1].Id, ["name"] = CreatedTerminals[^1].Name, ["type"] = "OpticalTerminal", ["portCount"] = CreatedTerminals[^1].PortCount };
            }

            Console.WriteLine($"[service] terminal {terminal["id"]} created: {terminal["name"]}, {terminal["portCount"]} ports");
            Reply(context, 201, new JObject { ["opticalDevice"] = terminal });
        }

        /// <summary>Applies the JSON Patch "add" operations that append ports to the route's crossed ports.</summary>
        private void LinkPorts(HttpListenerContext context, int routeId, JArray operations)
        {
            if (operations.Any(o => (string)o["op"] != "add" || (string)o["path"] != "/crossedOpticalDevicePorts/-"))
            {
                Reply(context, 400, new JObject { ["error"] = "unsupported patch" });
                return;
            }

            var terminals = Terminals();
            lock (_lock)
            {
                var linked = LinkedPorts.TryGetValue(routeId, out var list) ? list : LinkedPorts[routeId] = new List<JObject>();
                foreach (var value in operations.Select(o => o["value"]))
                {
                    var terminal = terminals.First(t => (int)t["id"] == (int)value["opticalDeviceId"]);
                    linked.Add(new JObject { ["id"] = value["id"], ["number"] = value["portNumber"], ["deviceId"] = terminal["id"], ["deviceName"] = terminal["name"], ["crossingOpticalRoutes"] = new JArray(routeId), ["isEffective"] = true });
                }
            }

            Console.WriteLine($"[service] route {routeId}: {operations.Count} port(s) linked");
            Reply(context, 204, null);
        }

        /// <summary>The terminal of a route, holding the ports it crosses.</summary>
        private static JObject TerminalJson(Route route) => new()
        {
            ["id"] = route.Id * 10,
            ["name"] = $"Terminal {route.Id}",
            ["type"] = "OpticalTerminal",
            ["portCount"] = 8
        };

        /// <summary>Runs the test at once: its result is the file's measurement, for the route, time and place sent.</summary>
        private void StartTest(HttpListenerContext context, string routeId, JObject body)
        {
            var metadata = JObject.Parse(body["testMetadata"]?.ToString() ?? "{}");
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
            var measure = Ralsanex.Olm.OlmStorage.Load(IolmFile).OlmMeasures[0];
            var states = measure.GetDetailedStatus().Values;
            var verdict = states.Any(s => s is Ralsanex.Kernos.MeasureState.Fail or Ralsanex.Kernos.MeasureState.FailWithRisk) ? "Fail"
                : states.Any(s => s is Ralsanex.Kernos.MeasureState.Pass or Ralsanex.Kernos.MeasureState.PassWithRisk) ? "Pass" : "NoStatus";
            var promise = Guid.NewGuid().ToString();
            var result = new JObject
            {
                ["resultid"] = Guid.NewGuid().ToString(),
                ["brief"] = new JObject { ["GlobalVerdict"] = verdict, ["TestDateTime"] = DateTime.UtcNow, ["LinkResults"] = new JObject
                {
                    ["Length"] = measure.LinkLength,
                    ["LengthVerdict"] = verdict,
                    ["Results"] = new JArray(measure.LinkResults.Cast<Ralsanex.Olm.LinkResult>().Select(r => new JObject { ["Wavelength"] = Math.Round(r.Wavelength * 1e9), ["Loss"] = r.Loss.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture), ["Orl"] = r.Orl.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ["LossVerdict"] = verdict }))
                } },
                ["metadata"] = new JObject { ["PromiseId"] = promise, ["AssetId"] = routeId, ["TestCategory"] = metadata["MeasurementType"], ["TestType"] = "iOLM", ["TestTime"] = DateTime.UtcNow, ["FaultStatus"] = verdict == "Fail" ? "Detected" : "None", ["GeoPosition"] = metadata["GeoPosition"] }
            };
            lock (_lock) _results[promise] = result;
            Console.WriteLine($"[service] test {metadata["MeasurementType"]} on route {routeId} at {metadata["GeoPosition"]?.ToString(Formatting.None)}: {verdict}, {measure.LinkLength} m");
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(promise));
            context.Response.Close();
        }

        /// <summary>The tones generated: route, frequency (Hz), duration (s).</summary>
        public List<(string Route, int Frequency, int Duration)> Tones { get; } = new();

        /// <summary>
        /// A job on the route's build. A peak reference is refreshed (RLNulling), and a tone is answered: the unit sends it at the frequency and for the duration
        /// of its measurement type ("GenerateTone?frequency=..&amp;duration=.."); nothing is measured.
        /// </summary>
        private void Build(HttpListenerContext context, string routeId, JObject metadata)
        {
            var type = metadata["measurementType"]?.ToString() ?? "";
            if (type == "RLNulling")
            {
                PeakReference(context, routeId, metadata);
                return;
            }

            if (type is "AdHocRD" or "AnchorRD")
            {
                HrdTest(context, routeId, metadata);
                return;
            }

            if (type == "HRDNow")
            {
                HrdSummary(context, routeId);
                return;
            }

            if (!type.StartsWith("GenerateTone?"))
            {
                Reply(context, 400, new JObject { ["error"] = "unsupported measurement type" });
                return;
            }

            var parameters = HttpUtility.ParseQueryString(type.Substring(type.IndexOf('?')));
            lock (_lock) Tones.Add((routeId, int.Parse(parameters["frequency"]), int.Parse(parameters["duration"])));
            Console.WriteLine($"[service] tone on route {routeId}: {parameters["frequency"]} Hz for {parameters["duration"]} s at {metadata["WavelengthsUsed"]?.ToString(Formatting.None) ?? "the unit's wavelength"}");
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString()));
            context.Response.Close();
        }

        /// <summary>The peak references refreshed: route, port, highest reflectance (dB) of the file's link.</summary>
        public List<(string Route, string Port, double Reflectance)> PeakReferences { get; } = new();

        /// <summary>Refreshes the port's peak reference: the highest reflectance peak among the file's link elements.</summary>
        private void PeakReference(HttpListenerContext context, string routeId, JObject metadata)
        {
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
            var measure = Ralsanex.Olm.OlmStorage.Load(IolmFile).OlmMeasures[0];
            var peak = measure.LinkElements.Cast<Ralsanex.Olm.LinkElement>().Select(e => e.HighestReflectance).Where(r => !double.IsNaN(r)).DefaultIfEmpty(double.NaN).Max();
            var promise = Guid.NewGuid().ToString();
            lock (_lock)
            {
                PeakReferences.Add((routeId, metadata["portId"]?.ToString(), peak));
                _results[promise] = new JObject
                {
                    ["resultid"] = Guid.NewGuid().ToString(),
                    ["brief"] = new JObject { ["TestDateTime"] = DateTime.UtcNow, ["HighestReflectance"] = peak },
                    ["metadata"] = new JObject { ["PromiseId"] = promise, ["AssetId"] = routeId, ["PortId"] = metadata["portId"], ["TestCategory"] = "RLNulling", ["GeoPosition"] = metadata["geoPosition"] }
                };
            }

            Console.WriteLine($"[service] peak reference on route {routeId}, port {metadata["portId"]}: {peak:0.00} dB at {metadata["geoPosition"]?.ToString(Formatting.None)}");
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(promise));
            context.Response.Close();
        }

        /// <summary>
        /// An HRD test (ad hoc or anchor): the unit finds the route's HRDs, as the HRD summary does, at the file's link
        /// elements past the first, one a port the route crosses, with the element's position and the loss up to it (an
        /// unknown loss counted as 0, as in the summary's budget), reflecting at the measurement's longest wavelength;
        /// volatile for an ad hoc test, persistent for an anchor. The measurement, its type marked with the operation, is
        /// written as an .iolm by 207's OlmStorage, and its result carries that file read back, as 207's JSON, with its
        /// verdict.
        /// </summary>
        private void HrdTest(HttpListenerContext context, string routeId, JObject metadata)
        {
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
            var data = Ralsanex.Olm.OlmStorage.Load(IolmFile);
            var measured = data.OlmMeasures[0];
            var ports = RouteJson(Routes.First(r => r.Id.ToString() == routeId))["crossedOpticalDevicePorts"].ToList();
            var elements = measured.LinkElements.Cast<Ralsanex.Olm.LinkElement>().ToList();
            var operation = metadata["measurementType"]?.ToString();
            for (var i = 1; i < elements.Count && i <= ports.Count; i++)
                elements[i].Hrd = new Ralsanex.Olm.Hrd
                {
                    ID = ports[i - 1]["id"].ToString(),
                    Position = elements[i].Position,
                    Loss = elements.Take(i + 1).Select(e => e.HighestLoss).Where(l => !double.IsNaN(l)).Sum(),
                    ReflectiveWavelength = measured.LinkResults.Cast<Ralsanex.Olm.LinkResult>().Select(r => r.Wavelength).DefaultIfEmpty(0).Max(),
                    Status = operation == Ralsanex.Olm.OlmMeasurement.OperationTypeAdHocRd ? Ralsanex.Olm.HrdStatus.Volatile : Ralsanex.Olm.HrdStatus.Persistent
                };
            measured.MeasurementType += $";{Ralsanex.Olm.OlmMeasurement.OperationMarker}={operation}";
            using (var file = new MemoryStream())
            {
                Ralsanex.Olm.OlmStorage.Save(data, file);
                data = Ralsanex.Olm.OlmStorage.Load(file.ToArray());
            }

            var states = data.OlmMeasures[0].GetDetailedStatus().Values;
            var verdict = states.Any(s => s is Ralsanex.Kernos.MeasureState.Fail or Ralsanex.Kernos.MeasureState.FailWithRisk) ? "Fail"
                : states.Any(s => s is Ralsanex.Kernos.MeasureState.Pass or Ralsanex.Kernos.MeasureState.PassWithRisk) ? "Pass" : "NoStatus";
            var promise = Guid.NewGuid().ToString();
            lock (_lock)
                _results[promise] = new JObject
                {
                    ["resultid"] = Guid.NewGuid().ToString(),
                    ["brief"] = new JObject { ["GlobalVerdict"] = verdict, ["TestDateTime"] = DateTime.UtcNow },
                    ["metadata"] = new JObject { ["PromiseId"] = promise, ["AssetId"] = routeId, ["PortId"] = metadata["portId"], ["TestCategory"] = metadata["measurementType"], ["TestType"] = "iOLM", ["TestTime"] = DateTime.UtcNow, ["GeoPosition"] = metadata["geoPosition"] },
                    ["measurement"] = JToken.Parse(Ralsanex.Olm.OlmStorage.Json.SaveToString(data, typeof(Ralsanex.Olm.OlmData)))
                };
            Console.WriteLine($"[service] {metadata["measurementType"]} test on route {routeId}: {verdict}, {data.OlmMeasures[0].LinkElements.Count} link elements, HRDs at {string.Join(", ", data.OlmMeasures[0].LinkElements.Cast<Ralsanex.Olm.LinkElement>().Where(e => e.Hrd != null).Select(e => $"port {e.Hrd.ID} {e.Hrd.Position:0.0} m"))}");
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(promise));
            context.Response.Close();
        }

        /// <summary>
        /// The route's HRD summary, a fast monitoring test of the unit: each link element of the file with its position,
        /// highest reflectance and loss; the route's HRD ports (the ports it crosses) are the elements past the first, each
        /// with the loss accumulated up to it and its loss's deviation from the route's previous summary.
        /// </summary>
        private void HrdSummary(HttpListenerContext context, string routeId)
        {
            AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
            var elements = Ralsanex.Olm.OlmStorage.Load(IolmFile).OlmMeasures[0].LinkElements.Cast<Ralsanex.Olm.LinkElement>().ToList();
            var ports = RouteJson(Routes.First(r => r.Id.ToString() == routeId))["crossedOpticalDevicePorts"].ToList();
            var promise = Guid.NewGuid().ToString();
            string Text(double value) => value.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
            JToken previous;
            lock (_lock)
                previous = _results.Values.Where(r => (string)r["metadata"]["AssetId"] == routeId && (string)r["metadata"]["TestCategory"] == "FastMonitoring")
                    .OrderByDescending(r => (DateTime)r["metadata"]["TestTime"]).FirstOrDefault()?["brief"]["Measurement"]["Elements"];
            var cumulated = 0.0;
            var summary = new JArray(elements.Select((e, i) => new JObject
            {
                ["CustomElementName"] = i == 0 ? e.Type.ToString() : "RD-HRD",
                ["PortId"] = i == 0 || i > ports.Count ? null : ports[i - 1]["id"].ToString(),
                ["Position"] = e.Position,
                ["ElementVerdict"] = "Pass",
                ["Results"] = new JArray(new JObject
                {
                    ["Reflectance"] = Text(e.HighestReflectance),
                    ["Loss"] = Text(e.HighestLoss),
                    ["Deviation"] = new JObject { ["Loss"] = Text(e.HighestLoss - (double?)previous?[i]?["Results"]?[0]?["Loss"] ?? 0), ["LossVerdict"] = "Pass" }
                }),
                ["Hrd"] = new JObject { ["LossBudget"] = Text(cumulated += double.IsNaN(e.HighestLoss) ? 0 : e.HighestLoss), ["Status"] = "Persistent" }
            }));
            lock (_lock)
                _results[promise] = new JObject
                {
                    ["resultid"] = Guid.NewGuid().ToString(),
                    ["brief"] = new JObject { ["TestDateTime"] = DateTime.UtcNow, ["GlobalVerdict"] = "Pass", ["Measurement"] = new JObject { ["Elements"] = summary } },
                    ["metadata"] = new JObject { ["PromiseId"] = promise, ["AssetId"] = routeId, ["TestCategory"] = "FastMonitoring", ["TestType"] = "iOLM", ["TestTime"] = DateTime.UtcNow, ["FaultStatus"] = "None" }
                };
            Console.WriteLine($"[service] HRD summary of route {routeId}: {summary.Count} elements");
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(promise));
            context.Response.Close();
        }

        /// <summary>
        /// The results the filter names: by promise id, else the route's results whose category (or fault status) the
        /// filter asks for and does not exclude, and of the port it names, the newest first, at most $top.
        /// </summary>
        private void Results(HttpListenerContext context, string filter)
        {
            string Value(string pattern) => System.Text.RegularExpressions.Regex.Match(filter, pattern).Groups[1].Value;
            string[] Values(string pattern) => System.Text.RegularExpressions.Regex.Matches(filter, pattern).Select(m => m.Groups[1].Value).ToArray();
            var (promise, asset) = (Value(@"metadata/PromiseId eq '([^']*)'"), Value(@"metadata/AssetId eq (\d+)"));
            // A port named, even empty, keeps only the results of that port (an empty one: those of no port).
            var port = System.Text.RegularExpressions.Regex.Match(filter, @"metadata/PortId eq '([^']*)'");
            var (categories, excluded, faults) = (Values(@"metadata/TestCategory eq '(\w+)'"), Values(@"metadata/TestCategory ne '(\w+)'"), Values(@"metadata/FaultStatus eq '(\w+)'"));
            List<JObject> found;
            lock (_lock)
                found = _results.Values.Where(r => (string)r["metadata"]["AssetId"] == asset
                        && (promise != "" ? (string)r["metadata"]["PromiseId"] == promise
                            : (categories.Length + faults.Length == 0 || categories.Contains((string)r["metadata"]["TestCategory"]) || faults.Contains((string)r["metadata"]["FaultStatus"]))
                              && !excluded.Contains((string)r["metadata"]["TestCategory"]) && (!port.Success || ((string)r["metadata"]["PortId"] ?? "") == port.Groups[1].Value)))
                    .OrderByDescending(r => (DateTime?)r["metadata"]["TestTime"]).Take(int.TryParse(HttpUtility.ParseQueryString(context.Request.Url.Query)["$top"], out var top) ? top : int.MaxValue).ToList();
            Reply(context, 200, new JObject { ["results"] = new JArray(found) });
        }

        private void Catalog(HttpListenerContext context, string key)
        {
            if (string.IsNullOrEmpty(context.Request.Headers["x-api-key"]))
            {
                Reply(context, 401, null);
                return;
            }

            if (!Accounts.TryGetValue(key, out var name))
            {
                Reply(context, 404, null);
                return;
            }

            Reply(context, 200, new JObject
            {
                ["account"] = key.ToUpperInvariant(),
                ["fms-instance-name"] = name,
                ["fms-topology-api-url"] = Prefix + "api/",
                ["fms-authentication-url"] = Prefix,
                ["fms-results-api-url"] = Prefix + "data/",
                ["analytics-active"] = false
            });
        }

        private void Authorize(HttpListenerContext context, System.Collections.Specialized.NameValueCollection query)
        {
            if (query["response_type"] != "code" || query["code_challenge_method"] != "S256" || string.IsNullOrEmpty(query["redirect_uri"]))
            {
                Reply(context, 400, null);
                return;
            }

            var code = NewToken();
            lock (_lock) _codeChallenges[code] = query["code_challenge"];
            context.Response.Redirect($"{query["redirect_uri"]}?code={code}");
            context.Response.Close();
        }

        private void Token(HttpListenerContext context, System.Collections.Specialized.NameValueCollection form)
        {
            bool granted;
            lock (_lock)
            {
                if (form["grant_type"] == "authorization_code")
                {
                    granted = _codeChallenges.Remove(form["code"] ?? "", out var challenge) && challenge == Challenge(form["code_verifier"] ?? "");
                }
                else
                {
                    granted = form["grant_type"] == "refresh_token" && _refreshTokens.Remove(form["refresh_token"] ?? "");
                }
            }

            if (!granted)
            {
                Reply(context, 400, new JObject { ["error"] = "invalid_grant" });
                return;
            }

            var access = NewToken();
            var refresh = NewToken();
            lock (_lock)
            {
                _accessTokens[access] = DateTime.UtcNow.AddMinutes(5);
                _refreshTokens.Add(refresh);
            }

            Reply(context, 200, new JObject { ["access_token"] = access, ["refresh_token"] = refresh, ["expires_in"] = "300", ["refresh_expires_in"] = "1800", ["token_type"] = "Bearer", ["id_token"] = NewToken() });
        }

        private bool Authorized(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? "";
            var token = header.StartsWith("Bearer ") ? header.Substring(7) : HttpUtility.ParseQueryString(request.Url.Query)["access_token"];
            lock (_lock) return token != null && _accessTokens.TryGetValue(token, out var expiry) && expiry > DateTime.UtcNow;
        }

        public static string Challenge(string verifier)
            => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

        private static void Reply(HttpListenerContext context, int status, JToken json)
        {
            context.Response.StatusCode = status;
            if (json != null)
            {
                var bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes);
            }

            context.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            using var service = new MonitoringService(args.FirstOrDefault() ?? "http://localhost:45310/");
            service.Start();
            Console.WriteLine($"Listening on {service.Prefix}; Enter stops.");
            Console.ReadLine();
        }
    }
}
