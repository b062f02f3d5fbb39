// The phone's platform part of the CalvaVel app (the absent Android head): a main thread with its dispatcher, and the
// device services that MAUI Essentials leaves unimplemented on plain net10.0 (preferences, secure storage, version
// tracking, connectivity, app and device information, geolocation, web sign-in, browser), kept in the phone's folder.
using System.Collections.Concurrent;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Authentication;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;

namespace CalvaVelPhone
{
    /// <summary>The phone's main thread: a queue that the session's thread empties until the session ends.</summary>
    public sealed class MainThread : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new();
        private readonly Thread _thread = Thread.CurrentThread;

        public static MainThread Current { get; private set; }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        // The phone's main thread outlives a session: work that reaches an ended session (the rest of a load still
        // running when a test ended) runs in the session running now, or else at the start of the next one.
        private static readonly object Lock = new();
        private static readonly Queue<(SendOrPostCallback, object)> Waiting = new();

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (Lock)
            {
                var session = _queue.IsAddingCompleted ? Current : this;
                if (session._queue.IsAddingCompleted)
                    Waiting.Enqueue((d, state));
                else
                    session._queue.Add((d, state));
            }
        }

        public static T Run<T>(Func<Task<T>> body)
        {
            MainThread mainThread;
            lock (Lock)
            {
                mainThread = Current = new MainThread();
                while (Waiting.Count > 0)
                    mainThread._queue.Add(Waiting.Dequeue());
            }
            SetSynchronizationContext(mainThread);
            var task = body();
            task.ContinueWith(_ => { lock (Lock) mainThread._queue.CompleteAdding(); }, TaskScheduler.Default);
            foreach (var (callback, state) in mainThread._queue.GetConsumingEnumerable())
            {
                // What the app leaves unhandled on its main thread is printed; the phone keeps running.
                try { callback(state); }
                catch (Exception ex) { Console.WriteLine($"[phone] unhandled on the main thread: {ex.GetType().Name}: {ex.Message}"); }
            }
            return task.GetAwaiter().GetResult();
        }
    }

    public class PhoneDispatcher : IDispatcher
    {
        public bool IsDispatchRequired => !MainThread.Current.IsCurrent;

        public bool Dispatch(Action action)
        {
            MainThread.Current.Post(_ => action(), null);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new PhoneTimer(this);
    }

    public class PhoneTimer : IDispatcherTimer
    {
        private readonly PhoneDispatcher _dispatcher;
        private System.Threading.Timer _timer;

        public PhoneTimer(PhoneDispatcher dispatcher) => _dispatcher = dispatcher;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            _timer = new System.Threading.Timer(_ => _dispatcher.Dispatch(() =>
            {
                Tick?.Invoke(this, EventArgs.Empty);
                if (!IsRepeating) Stop();
            }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    public class PhoneDispatcherProvider : IDispatcherProvider
    {
        private readonly PhoneDispatcher _dispatcher = new();

        public IDispatcher GetForCurrentThread() => _dispatcher;
    }

    /// <summary>The phone's folder ($CALVAVEL_PHONE_HOME, default $TMPDIR/calvavel-phone), emptied at each start.</summary>
    public static class PhoneFolder
    {
        public static string Home => Environment.GetEnvironmentVariable("CALVAVEL_PHONE_HOME") ?? Path.Combine(Path.GetTempPath(), "calvavel-phone");

        public static string Get(string name) => Directory.CreateDirectory(Path.Combine(Home, name)).FullName;
    }

    /// <summary>Preferences kept as one JSON file per sharing name.</summary>
    public class PhonePreferences : IPreferences
    {
        private readonly object _lock = new();

        private string File(string sharedName) => Path.Combine(PhoneFolder.Get("preferences"), (sharedName ?? "default") + ".json");

        private Dictionary<string, string> Load(string sharedName)
            => System.IO.File.Exists(File(sharedName)) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(File(sharedName))) : new();

        private void Save(string sharedName, Dictionary<string, string> values) => System.IO.File.WriteAllText(File(sharedName), JsonConvert.SerializeObject(values));

        public bool ContainsKey(string key, string sharedName = null) { lock (_lock) return Load(sharedName).ContainsKey(key); }

        public void Remove(string key, string sharedName = null) { lock (_lock) { var v = Load(sharedName); v.Remove(key); Save(sharedName, v); } }

        public void Clear(string sharedName = null) { lock (_lock) Save(sharedName, new()); }

        public void Set<T>(string key, T value, string sharedName = null)
        {
            lock (_lock) { var v = Load(sharedName); v[key] = JsonConvert.SerializeObject(value); Save(sharedName, v); }
        }

        public T Get<T>(string key, T defaultValue, string sharedName = null)
        {
            lock (_lock) return Load(sharedName).TryGetValue(key, out var json) ? JsonConvert.DeserializeObject<T>(json) : defaultValue;
        }
    }

    /// <summary>Secure storage: the phone's keystore is a file only this session reads.</summary>
    public class PhoneSecureStorage : ISecureStorage
    {
        private readonly PhonePreferences _store = new();

        public Task<string> GetAsync(string key) => Task.FromResult(_store.Get<string>(key, null, "securestorage"));

        public Task SetAsync(string key, string value) { _store.Set(key, value, "securestorage"); return Task.CompletedTask; }

        public bool Remove(string key) { var had = _store.ContainsKey(key, "securestorage"); _store.Remove(key, "securestorage"); return had; }

        public void RemoveAll() => _store.Clear("securestorage");
    }

    /// <summary>The app's version history: version 1.0, launched before unless CALVAVEL_PHONE_FIRST_LAUNCH is set.</summary>
    public class PhoneVersionTracking : IVersionTracking
    {
        private static bool First => Environment.GetEnvironmentVariable("CALVAVEL_PHONE_FIRST_LAUNCH") != null;
        public void Track() { }
        public bool IsFirstLaunchEver => First;
        public bool IsFirstLaunchForCurrentVersion => First;
        public bool IsFirstLaunchForCurrentBuild => First;
        public string CurrentVersion => "1.0";
        public string CurrentBuild => "1";
        public string PreviousVersion => null;
        public string PreviousBuild => null;
        public string FirstInstalledVersion => "1.0";
        public string FirstInstalledBuild => "1";
        public IReadOnlyList<string> VersionHistory => new[] { "1.0" };
        public IReadOnlyList<string> BuildHistory => new[] { "1" };
        public bool IsFirstLaunchForVersion(string version) => version == CurrentVersion;
        public bool IsFirstLaunchForBuild(string build) => build == CurrentBuild;
    }

    /// <summary>The phone is online: its connection is this machine's.</summary>
    public class PhoneConnectivity : IConnectivity
    {
        public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
    }

    public class PhoneAppInfo : IAppInfo
    {
        public string PackageName => "com.ralsanex.calvavel";
        public string Name => "CalvaVel";
        public string VersionString => "1.0";
        public Version Version => new(1, 0);
        public string BuildString => "1";
        public void ShowSettingsUI() { }
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    public class PhoneDeviceInfo : IDeviceInfo
    {
        public string Model => "headless";
        public string Manufacturer => "CalvaVelPhone";
        public string Name => Environment.MachineName;
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    /// <summary>The GPS fix given as "latitude,longitude" in GEOLOCATION_POSITION, else none.</summary>
    public class PhoneGeolocation : IGeolocation
    {
        public bool IsListeningForeground => false;
        public bool IsEnabled => Fix() != null;
        public event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged { add { } remove { } }
        public event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed { add { } remove { } }

        private static Location Fix()
        {
            var parts = Environment.GetEnvironmentVariable("GEOLOCATION_POSITION")?.Split(',');
            if (parts?.Length != 2) return null;
            return new Location(double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture))
            {
                Timestamp = DateTimeOffset.UtcNow,
                Accuracy = 5
            };
        }

        public Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Fix());
        public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => Task.FromResult(Fix());
        public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(false);
        public void StopListeningForeground() { }
    }

    /// <summary>
    /// The system browser of a sign-in: it opens the authorize page, whose sign-in service answers by redirecting to
    /// the app's callback, and hands the callback's query to the app.
    /// </summary>
    public class PhoneWebAuthenticator : IWebAuthenticator
    {
        public Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions webAuthenticatorOptions) => AuthenticateAsync(webAuthenticatorOptions, default);

        public async Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions webAuthenticatorOptions, CancellationToken cancellationToken)
        {
            Console.WriteLine($"[browser] {webAuthenticatorOptions.Url.GetLeftPart(UriPartial.Path)}");
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var response = await http.GetAsync(webAuthenticatorOptions.Url, cancellationToken);
            var location = response.Headers.Location ?? throw new TaskCanceledException("the sign-in page did not return to the app");
            return new WebAuthenticatorResult(location);
        }
    }

    /// <summary>Links open in the "browser": the phone prints them.</summary>
    public class PhoneBrowser : IBrowser, ILauncher
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) { Console.WriteLine($"[browser] {uri}"); return Task.FromResult(true); }
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
        public Task<bool> OpenAsync(Uri uri) { Console.WriteLine($"[launcher] {uri}"); return Task.FromResult(true); }
        public Task<bool> OpenAsync(OpenFileRequest request) => Task.FromResult(false);
        public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    }

    public static class Essentials
    {
        /// <summary>Installs the phone's services as MAUI Essentials' defaults (their setters are internal).</summary>
        public static void Install()
        {
            Set(typeof(Preferences), "SetDefault", new PhonePreferences());
            Set(typeof(SecureStorage), "SetDefault", new PhoneSecureStorage());
            Set(typeof(VersionTracking), "SetDefault", new PhoneVersionTracking());
            Set(typeof(Connectivity), "SetCurrent", new PhoneConnectivity());
            Set(typeof(AppInfo), "SetCurrent", new PhoneAppInfo());
            Set(typeof(DeviceInfo), "SetCurrent", new PhoneDeviceInfo());
            Set(typeof(Geolocation), "SetDefault", new PhoneGeolocation());
            Set(typeof(WebAuthenticator), "SetDefault", new PhoneWebAuthenticator());
            var browser = new PhoneBrowser();
            Set(typeof(Browser), "SetDefault", browser);
            Set(typeof(Launcher), "SetDefault", browser);
            DispatcherProvider.SetCurrent(new PhoneDispatcherProvider());
            PhonePermissions.Install();
            Microsoft.Maui.Controls.DependencyService.Register<Microsoft.Maui.Controls.Internals.IFontNamedSizeService, PhoneFontNamedSizes>();
        }

        private static void Set(Type type, string method, object value)
            => type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new[] { value });
    }
}

namespace CalvaVelPhone
{
    /// <summary>The phone's named font sizes, in device-independent units.</summary>
    public class PhoneFontNamedSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(Microsoft.Maui.Controls.NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            Microsoft.Maui.Controls.NamedSize.Micro => 10,
            Microsoft.Maui.Controls.NamedSize.Small or Microsoft.Maui.Controls.NamedSize.Caption => 12,
            Microsoft.Maui.Controls.NamedSize.Medium or Microsoft.Maui.Controls.NamedSize.Body or Microsoft.Maui.Controls.NamedSize.Subtitle => 16,
            Microsoft.Maui.Controls.NamedSize.Large => 20,
            Microsoft.Maui.Controls.NamedSize.Title => 24,
            _ => 14
        };
    }
}

namespace CalvaVelPhone
{
    /// <summary>
    /// The phone's answer to MAUI's permission checks and requests, which plain net10.0 leaves unimplemented and a device
    /// answers: location is granted when the phone has a position (GEOLOCATION_POSITION), every other permission too.
    /// </summary>
    public static class PhonePermissions
    {
        public static void Install()
        {
            var harmony = new HarmonyLib.Harmony("CalvaVelPhone.Permissions");
            var type = typeof(Microsoft.Maui.ApplicationModel.Permissions.BasePlatformPermission);
            var answer = new HarmonyLib.HarmonyMethod(typeof(PhonePermissions), nameof(Answer));
            harmony.Patch(type.GetMethod(nameof(Microsoft.Maui.ApplicationModel.Permissions.BasePermission.CheckStatusAsync)), prefix: answer);
            harmony.Patch(type.GetMethod(nameof(Microsoft.Maui.ApplicationModel.Permissions.BasePermission.RequestAsync)), prefix: answer);
        }

        private static bool Answer(object __instance, ref Task<Microsoft.Maui.ApplicationModel.PermissionStatus> __result)
        {
            var located = Environment.GetEnvironmentVariable("GEOLOCATION_POSITION") != null;
            var granted = __instance is not (Microsoft.Maui.ApplicationModel.Permissions.LocationWhenInUse or Microsoft.Maui.ApplicationModel.Permissions.LocationAlways) || located;
            Console.WriteLine($"[phone] permission {__instance.GetType().Name}: {(granted ? "granted" : "denied")}");
            __result = Task.FromResult(granted ? Microsoft.Maui.ApplicationModel.PermissionStatus.Granted : Microsoft.Maui.ApplicationModel.PermissionStatus.Denied);
            return false;
        }
    }
}
