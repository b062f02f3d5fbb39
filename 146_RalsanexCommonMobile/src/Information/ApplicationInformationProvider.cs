/*
 * Reports the app's version and build strings by reading them from Xamarin.Essentials on each
 * call.
 */
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Information
{
    public class ApplicationInformationProvider : IApplicationInformationProvider
    {
        public string GetVersionNumber()
        {
            return AppInfo.VersionString;
        }

        public string GetBuildNumber()
        {
            return AppInfo.BuildString;
        }
    }
}
