/*
 * Exposes the license text bundled in the app assembly as an embedded resource, for display.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using Ralsanex.CalvaVel.App.Services.ConnectivityService;

namespace Ralsanex.CalvaVel.App.ViewModels
{
    public class LicenseAgreementViewModel : BaseViewModel
    {
        public LicenseAgreementViewModel(IConnectivityService connectivityService) : base(connectivityService)
        {
        }

        [ExcludeFromCodeCoverage]
        public string ContentText
        {
            // Reads the resource anew on every get; nothing is cached, so each read of the binding
            // opens and reads the whole stream.
            get
            {
                Stream? stream = null;
                string text = string.Empty;

                try
                {
                    // The name must match the embedded resource's manifest name exactly.
                    stream = Assembly.GetAssembly(typeof(LicenseAgreementViewModel))?
                        .GetManifestResourceStream("Ralsanex.CalvaVel.App.Pages.StaticContent.license.txt");

                    using StreamReader reader = new(stream!);
                    text = reader.ReadToEnd();

                    return text;
                }
                finally { stream?.Dispose(); }
            }
        }
    }
}
