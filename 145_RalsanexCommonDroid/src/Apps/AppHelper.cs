/*
 * Guesses whether the app is running on an emulator by matching device build properties against
 * strings found on emulator and SDK images.
 */
using Android.OS;

namespace Ralsanex.Common.Droid.Apps
{
    public static class AppHelper
    {
        public static bool IsRunningOnEmulator()
        {
            // Any one match returns true. The constant is the receiver in the last check, so a
            // null Product gives false instead of throwing.
            return (Build.Fingerprint.StartsWith("generic")
                || Build.Fingerprint.StartsWith("unknown")
                || Build.Model.Contains("google_sdk")
                || Build.Model.Contains("Emulator")
                || Build.Model.Contains("Android SDK built for x86")
                || Build.Manufacturer.Contains("Genymotion")
                || (Build.Brand.StartsWith("generic") && Build.Device.StartsWith("generic"))
                || "google_sdk".Equals(Build.Product));
        }
    }
}
