using System.Reflection;
using Microsoft.Extensions.Configuration;

namespace Ralsanex.CalvaVel.App.Configuration
{
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// Adds the appsettings.json embedded in the app to the builder's configuration.
        /// </summary>
        public static MauiAppBuilder InitConfigurations(this MauiAppBuilder builder)
        {
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.CalvaVel.App.appsettings.json");
            builder.Configuration.AddJsonStream(stream);
            return builder;
        }
    }
}
