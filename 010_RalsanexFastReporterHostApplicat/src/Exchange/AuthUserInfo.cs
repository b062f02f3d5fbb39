/*
 * Immutable carrier of the user id, email, display name and token details read from the sign-in
 * token. AuthService passes it to the user's Update, and only this assembly can create one.
 */
using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    public sealed class AuthUserInfo
    {
        internal AuthUserInfo(
          string userId,
          string email,
          string displayName,
          string tokenId,
          string tokenRefresh,
          int tokenExpirationSeconds,
          DateTime tokenDate)
        {
            UserId = userId;
            Email = email;
            DisplayName = displayName;
            TokenId = tokenId;
            TokenRefresh = tokenRefresh;
            TokenDate = tokenDate;
            TokenExpirationSeconds = tokenExpirationSeconds;
        }

        internal string UserId { get; }

        internal string Email { get; }

        internal string DisplayName { get; }

        internal string TokenId { get; }

        internal string TokenRefresh { get; }

        /// <summary>
        /// Lifetime in seconds, counted from TokenDate; AuthService computes it as exp minus iat.
        /// </summary>
        internal int TokenExpirationSeconds { get; }

        internal DateTime TokenDate { get; }
    }
}
