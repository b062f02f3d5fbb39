// Stand-in for the Android API (Mono.Android; there is no phone workload on this machine): the
// Android types and members that 145 calls, with no device behind them. Build reports a generic
// build of no particular device.
namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Build
    {
        public static string Fingerprint => "unknown";
        public static string Model => "";
        public static string Manufacturer => "";
        public static string Brand => "";
        public static string Device => "";
        public static string Product => "";
    }
}

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    public class Activity
    {
    }
}

namespace Android.Content
{
    public class Intent
    {
        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
    }
}
