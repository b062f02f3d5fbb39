using System;

namespace Ralsanex.Catalog.Accounts
{
    /// <summary>
    /// Stand-in for the client of the account (sign-in) server: no sign-in service is rebuilt, so
    /// every login is refused (no profile) and a logout has nothing to close. The server address is
    /// kept as given.
    /// </summary>
    public class AccountClient : IDisposable
    {
        public AccountClient(string server)
        {
            Server = server;
        }

        public string Server { get; private set; }

        public Profile Login(string username, string password, string authenticator)
        {
            return null;
        }

        public void Logout(Profile profile)
        {
        }

        public void Dispose()
        {
        }
    }
}
