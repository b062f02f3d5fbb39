/*
 * Keeps a refresh token and its expiry, optionally copied from an AuthSession.
 */
namespace Ralsanex.CalvaVel.App.Models;

public class SecureSession
{
    public SecureSession() { }

    public SecureSession(AuthSession session)
    {
        RefreshToken = session.RefreshToken;
        RefreshExpirationDate = session.RefreshExpirationDate;
    }

    public string? RefreshToken { get; set; }
    public DateTime RefreshExpirationDate { get; set; }

    /// <summary>
    /// Needs a non-empty token and DateTime.Now before expiry plus 2 s: expiry 10:00:00 still
    /// passes at 10:00:01.
    /// </summary>
    public bool RefreshTokenIsValid()
    {
        return !string.IsNullOrEmpty(RefreshToken)
            && (RefreshExpirationDate + TimeSpan.FromSeconds(2) > DateTime.Now);
    }
}
