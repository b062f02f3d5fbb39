using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Services.AuthenticationService;
/// <summary>
/// Keeps the signed-in session: tokens, their validity and the current user.
/// </summary>
public interface IAuthenticationService
{
    ///<summary>
    ///Reanime an authentication session using an existing access token 
    ///obtained through <see cref="IAuthenticationService.GetAccessToken"/>
    ///</summary>
    Task RegenerateSessionFromStoredSession();

    ///<summary>
    ///Start the authentification process by showing the service's login page in an API specified way.
    /// This could be a temporal webview or an out of process app.
    ///</summary>
    Task Authenticate();

    ///<summary>
    ///Assert that the access token stored in this session is still valid.
    ///The access token has an expire time.
    ///</summary>
    bool AccessTokenIsValid();

    ///<summary>
    ///Assert that the refresh token stored in this session is still valid.
    ///The refresh token has an expire time.
    ///</summary>
    bool RefreshTokenIsValid();

    ///<summary>
    ///Request information about the User currently logged int this session.
    ///</summary>
    ///<returns>
    ///The <see cref="UserInfo"/> object containing the current authenticated's user's
    ///information. Null is returned if the information can't be retreived. 
    ///</returns>
    Task<UserInfo> GetUserInfo();

    ///<summary>
    ///This will log the user out, delete their session from the application
    ///and if applicable invalidate the current session tokens on the
    ///authenticator's end.
    ///</summary>
    Task Logout();

    ///<summary>
    /// Get the access token stored on the device.
    /// If it is not found, return null.
    /// </summary>
    Task<string?> GetAccessToken();
}
