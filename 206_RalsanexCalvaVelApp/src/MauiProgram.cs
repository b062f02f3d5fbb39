using CommunityToolkit.Maui;
using Ralsanex.CalvaVel.App.Configuration;
#if ANDROID
using Ralsanex.CalvaVel.App.Platforms.Droid;
#endif
using Ralsanex.CalvaVel.App.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using SkiaSharp.Views.Maui.Controls.Hosting;
using Sharpnado.Tabs;

namespace Ralsanex.CalvaVel.App
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();

            // Pages and view models are registered after this chain. The container is built only
            // by builder.Build(), so the order of the two registration calls below does not
            // matter.
            builder
                .UseMauiApp<MauiApplication>()
                .InitConfigurations()
                .UseMauiCommunityToolkit()
                .UseSkiaSharp()
                .UseSharpnadoTabs(loggerEnable: false)
                .UseMauiCompatibility()
#if ANDROID
                .ConfigureMauiHandlers((handlers) =>
                {
                    // Every Shell in the app is rendered by CustomShellRenderer instead of the
                    // default Shell handler.
                    handlers.AddHandler(typeof(Microsoft.Maui.Controls.Shell), typeof(CustomShellRenderer));
                })
#endif
                ;
            
            builder.Services.AddCalvaVelServices();
            builder.Services.AddCalvaVelPages();

            return builder.Build();
        }
    }
}
