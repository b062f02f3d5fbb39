// Stand-in for Microsoft.AppCenter with its Analytics and Crashes services (not served): the calls the
// app makes. Nothing is sent anywhere; Analytics keeps its enabled flag so that the telemetry
// setting reads back what was set.
using System;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static bool _enabled = true;

        public static Task<bool> IsEnabledAsync() => Task.FromResult(_enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name)
        {
        }

        public static void TrackEvent(string name, System.Collections.Generic.IDictionary<string, string> properties)
        {
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static bool _enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, System.Collections.Generic.IDictionary<string, string> properties = null)
        {
        }
    }
}
