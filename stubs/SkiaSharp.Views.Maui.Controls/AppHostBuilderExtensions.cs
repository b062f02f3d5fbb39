// Stand-in for SkiaSharp.Views.Maui.Controls (not served): the builder call the CalvaVel app makes; it registers nothing, as no page uses
// the package's views.
using Microsoft.Maui.Hosting;

namespace SkiaSharp.Views.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
    }
}
