/*
 * Holds a token set built from a token-response property map. It reports whether the access token
 * is still usable and whether the session holds tokens at all. Expiry instants are fixed once, at
 * construction.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace Ralsanex.CalvaVel.App.Models {
    public class AuthSession : SecureSession {
        public AuthSession() {}

        /// <summary>
        /// Every key must be present or the indexer throws, and both expiry counts must parse as
        /// integers; expires_in 300 read at 10:00:00 local time gives 10:05:00.
        /// </summary>
        public AuthSession( Dictionary<string, string> properties ) {
            this.AccessToken = properties[ "access_token" ];
            this.RefreshToken = properties[ "refresh_token" ];
            this.IdToken = properties[ "id_token" ];
            this.TokenType = properties[ "token_type" ];
            this.AccessExpirationDate = DateTime.Now + TimeSpan.FromSeconds( Convert.ToInt32( properties[ "expires_in" ] ) );
            this.RefreshExpirationDate = DateTime.Now + TimeSpan.FromSeconds( Convert.ToInt32( properties[ "refresh_expires_in" ] ) );
        }

        public string AccessToken { get; set;}
        public string IdToken { get; set;}
        public string TokenType { get; set;}
        public DateTime AccessExpirationDate { get; set; }

        public bool AccessTokenIsValid() {
            // Access counts as valid until two seconds past expiry: with an expiry of 10:05:00 it
            // is valid at 10:05:01 and invalid at 10:05:03.
            return !String.IsNullOrEmpty(AccessToken) && AccessExpirationDate + TimeSpan.FromSeconds(2) > DateTime.Now;
        }

        public bool IsEmpty() {
            return String.IsNullOrEmpty(AccessToken) || String.IsNullOrEmpty(RefreshToken);
        }


        /// <summary>
        /// As constructed, its tokens are null, so IsEmpty returns true.
        /// </summary>
        public static readonly AuthSession Empty = new AuthSession();
    }
}
