/*
 * A sign-in contract in which TrySignIn reports two flags as a named tuple, while ReAuthenticate
 * returns a single bool.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    interface IAuthService
    {
        bool ReAuthenticate();
        void Set(Workspace workspace);
        (bool authenticated, bool offline) TrySignIn();
        void TrySignOut();
        void HandleSignInCallback(string idToken, string refreshToken);
    }
}
