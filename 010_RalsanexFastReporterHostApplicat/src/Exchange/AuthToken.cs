/*
 * Holds a stored token with its issue time, lifetime in seconds and refresh token, and tells
 * whether it expires within a given margin.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    [SuppressMessage("Style", "IDE0290:Use primary constructor", Justification = "Source already written")]
    sealed class AuthToken
    {
        public AuthToken(string value, DateTime date, int expirationSeconds, string refreshToken)
        {
            Value = value;
            Date = date;
            ExpirationSeconds = expirationSeconds;
            RefreshToken = refreshToken;
        }

        public string Value { get; }

        public DateTime Date { get; }

        public int ExpirationSeconds { get; }

        public string RefreshToken { get; }

        public bool ExpiresInLessThan(TimeSpan timeSpan)
        {
            // An empty value counts as expired, and Date must be UTC. Example: Date 12:00 with
            // 3600 seconds expires at 13:00, so a 5-minute margin returns true from 12:55 on.
            return string.IsNullOrEmpty(Value) || DateTime.UtcNow.Add(timeSpan) >= Date.AddSeconds(ExpirationSeconds);
        }
    }
}
