/*
 * Stores one server instance's endpoints under short JSON keys, with creation and last-use times.
 * The authorize, token, logout and user-info URLs are not stored. Each one is rebuilt on every
 * read from BaseAuthUrl plus a fixed realm path and an OpenID Connect leaf. When BaseAuthUrl is
 * missing or not absolute, those four properties return null rather than throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Ralsanex.CalvaVel.App;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.Models
{
    [Serializable]
    public class EndpointsCatalog
    {
        /// <summary>
        /// {0} receives the filled PROTOCOL_OPENCONNECT_PATH, so the two templates nest into a
        /// single relative path.
        /// </summary>
        private const string KEYCLOAK_REALM_PATH = "auth/realms/Fiber/{0}";
        private const string PROTOCOL_OPENCONNECT_PATH = "protocol/openid-connect/{0}";

        private const string AUTHORIZE_RESSOURCE = "auth";
        private const string ACCESS_TOKEN_RESSOURCE = "token";
        private const string LOGOUT_TOKEN_RESSOURCE = "logout";
        private const string USERINFO_RESSOURCE = "userinfo";

        [JsonProperty("key")]
        public string NovaKey { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("auth")]  // Base URL of the complete authentication and authorization space
        public string BaseAuthUrl { get; set; }

        [JsonIgnore]    // Complete URL for authorization call
        public Uri AuthorizeUrl
        {
            get { return FormatAuthUrlToKeycloakRealmBasedOpenIDConnectPath(AUTHORIZE_RESSOURCE); }
        }

        [JsonIgnore]    // Complete URL for access token call
        public Uri AccessTokenUrl
        {
            get { return FormatAuthUrlToKeycloakRealmBasedOpenIDConnectPath(ACCESS_TOKEN_RESSOURCE); }
        }

        [JsonIgnore]    // Complete URL for log out call
        public Uri LogoutUrl
        {
            get { return FormatAuthUrlToKeycloakRealmBasedOpenIDConnectPath(LOGOUT_TOKEN_RESSOURCE); }
        }

        [JsonProperty("api")]
        public string TopologyUrl { get; set; }

        [JsonIgnore]
        public Uri UserInfoUri{
            get { return FormatAuthUrlToKeycloakRealmBasedOpenIDConnectPath(USERINFO_RESSOURCE); }
        }

        [JsonProperty("data")]
        public string DataUrl { get; set; }

        /// <summary>
        /// The private setter still lets Newtonsoft fill this from "cr", because the property
        /// carries JsonProperty, so a loaded catalog keeps its stored creation time rather than the
        /// constructor's.
        /// </summary>
        [JsonProperty("cr")]
        public DateTime Created { get; private set; }

        [JsonProperty("lu")]
        public DateTime LastUsed { get; set; }

        [JsonProperty("analytics-active")]
        public bool AnalyticsActive { get; set; }

        /// <summary>
        /// Both timestamps start at local now; deserialization then overwrites them with whatever
        /// stored values are present.
        /// </summary>
        public EndpointsCatalog() {
            Created = DateTime.Now;
            LastUsed = DateTime.Now;
        }

        public EndpointsCatalog( string key ) : this() {
            NovaKey = key;
        }

        /// <summary>
        /// A null result throws when it is first dereferenced; the mapped fields are copied one by
        /// one, and the computed URLs follow from BaseAuthUrl.
        /// </summary>
        public EndpointsCatalog([NotNull]CatalogResult result) : this() {
            NovaKey = result.Account;
            Name = result.FmsInstanceName;
            BaseAuthUrl = result.FmsAuthenticationUrl;
            TopologyUrl = result.FmsTopologyApiUrl;
            DataUrl = result.FmsResultsApiUrl;
            AnalyticsActive = result.AnalyticsActive;
        }


        /// <summary>
        /// For a base ending in a slash and the leaf token, the result is that base followed by
        /// auth/realms/Fiber/protocol/openid-connect/token; a base path without a trailing slash
        /// has its last segment replaced, as relative URI resolution does.
        /// </summary>
        private Uri FormatAuthUrlToKeycloakRealmBasedOpenIDConnectPath( string leafmostResource ) {
            Uri result = null;
            var protocolComposite = String.Format( PROTOCOL_OPENCONNECT_PATH, leafmostResource );
            try {
                result = new Uri( new Uri( BaseAuthUrl ), String.Format( KEYCLOAK_REALM_PATH, protocolComposite ) );
            } catch (Exception ex) {
                var parameterValues = new Dictionary <string,string> ();
                parameterValues.Add( "BaseAuthUrl", BaseAuthUrl );
                parameterValues.Add( "protocolComposite", protocolComposite );
                parameterValues.Add( "leafmostResource", leafmostResource );
                System.Diagnostics.Trace.TraceWarning( "EndpointsCatalog: cannot build auth URL ({0}): {1}", String.Join( ", ", parameterValues ), ex );

            }
            return result;
        }
    }
}
