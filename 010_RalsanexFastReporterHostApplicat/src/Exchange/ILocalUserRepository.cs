/*
 * TryFindLastConnected uses the Try pattern, returning a success flag and giving the LoginUser
 * through an out parameter.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    interface ILocalUserRepository
    {
        bool TryFindLastConnected(out LoginUser loginUser);
        void Update(LoginUser user);
    }
}
