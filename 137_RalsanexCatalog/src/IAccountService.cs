using System;
using Ralsanex.Catalog.Accounts;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Signs the user in to the account server and keeps the profile of the session (AccountService
    /// implements it; the account page of the shell drives it).
    /// </summary>
    public interface IAccountService : IDisposable
    {
        string Server { get; set; }
        Profile Profile { get; }
        bool Login(string username, string password);
        bool Logout();
        event EventHandler ProfileChanged;
    }
}
