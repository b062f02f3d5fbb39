// Stand-in for Microsoft.Maui.Controls.Compatibility (not served): the builder call the CalvaVel app makes; it registers nothing, as no page uses
// the package's views.
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder) => builder;
    }
}
