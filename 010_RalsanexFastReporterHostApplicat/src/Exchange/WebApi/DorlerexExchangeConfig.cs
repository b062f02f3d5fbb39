using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// The addresses of the Dorlerex Exchange services: the production or, when the QA option is set, the QA
    /// server named in the settings, with the admin, measurement and attachment APIs and the sign-in page under it.
    /// </summary>
    public sealed class DorlerexExchangeConfig
    {
        internal string BaseUrl { get; private set; }

        internal string AdminApiUrl { get; private set; }

        internal string MeasurementApiUrl { get; private set; }

        internal string AttachmentApiUrl { get; private set; }

        internal string DorlerexExchangeLoginUrl { get; private set; }

        internal string TokenUrl { get; private set; }

        internal void UpdateConfig()
        {
            BaseUrl = (Settings.Default.Use_DORLEREX_Exchange_QA
                ? Settings.Default.DORLEREX_Exchange_QAServerUrl
                : Settings.Default.DORLEREX_Exchange_ServerUrl).TrimEnd('/');
            AdminApiUrl = BaseUrl + "/admin/v1";
            MeasurementApiUrl = BaseUrl + "/measurement/v1";
            AttachmentApiUrl = BaseUrl + "/attachment/v1";
            DorlerexExchangeLoginUrl = BaseUrl + "/signin";
            TokenUrl = BaseUrl + "/oauth2/token";
        }
    }
}
