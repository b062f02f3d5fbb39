using Ralsanex.CalvaVel.App.Models;
using Ralsanex.CalvaVel.App.Models.Http;

namespace Ralsanex.CalvaVel.App.Providers.Authentification;
/// <summary>
/// Sign-in, token refresh, logout and user info lookup against the authentication service. Each
/// token result is handed back as a JSON response holding a string-to-string dictionary.
/// </summary>
public interface IAuthentificatorProvider
{
    /// <summary>
    /// Start the authentification process by showing the service's login
    /// page in an api specified way.
    ///
    /// This could be a temporar webview or an out of process app.
    ///
    /// </summary>
    Task<JsonObjectResponse<Dictionary<string, string>>> Authenticate();

    /// <summary>
    /// Send a request to retrieve a new access token from the given refresh
    /// token.
    /// </summary>
    /// <param name="refreshToken"></param>
    /// <returns></returns>
    Task<JsonObjectResponse<Dictionary<string, string>>> RefreshAccessToken(string refreshToken);

    /// <summary>
    /// Send a request to inform the backend its time to end the current
    /// session.
    /// </summary>
    /// <param name="refreshToken"></param>
    Task Logout(string refreshToken);

    /// <summary>
    /// Takes the access token, not the refresh token, so a refresh may be needed before calling
    /// this.
    /// </summary>
    Task<JsonObjectResponse<UserInfo>> GetUserInfo(string accessToken);
}
