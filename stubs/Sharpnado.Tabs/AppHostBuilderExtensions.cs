// Stand-in for Sharpnado.Tabs.Maui (not served): the builder call the CalvaVel app makes; it registers nothing, as no page uses
// the package's views.
using Microsoft.Maui.Hosting;

namespace Sharpnado.Tabs
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseSharpnadoTabs(this MauiAppBuilder builder, bool loggerEnable) => builder;
    }
}
