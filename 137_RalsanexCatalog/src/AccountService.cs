/*
 * Keeps one account session: Login asks a lazily created AccountClient for a Profile, and Logout,
 * Dispose and a change of Server all drop both the client and the profile. ProfileChanged is
 * raised after each login attempt and after each logout of an existing profile, so listeners
 * should read Profile again when it fires.
 */
using System;
using Ralsanex.Catalog.Accounts;

namespace Ralsanex.Catalog 
{
    public class AccountService : IAccountService, IDisposable
    {
        private string server;
        private const string DEFAULT_SERVER = "203.0.113.10";
        private const string DEFAULT_AUTHENTICATOR = "ELVONIX";
        private AccountClient accounts;

        /// <summary>
        /// Setting Server through the property also runs Dispose, so a new instance starts with no
        /// client and no profile.
        /// </summary>
        public AccountService()
        {
            this.Server = DEFAULT_SERVER; 
        }
        
        public event EventHandler ProfileChanged;
             
        public bool Login(string username, string password)
        {
            // Profile is replaced on every call, so a null result clears an earlier session before
            // listeners are told.
            Profile = Account.Login(username, password, DEFAULT_AUTHENTICATOR);

            if (ProfileChanged != null)
                ProfileChanged(this, new EventArgs());
            
            return Profile != null;
        }
       
        public Profile Profile { get; private set; }

        private AccountClient Account
        {
            get
            {
                // Built on first use with the Server current at that moment; Dispose sets it back
                // to null so the next access connects to the current server.
                if (accounts == null)
                    accounts = new AccountClient(this.Server);

                return accounts;
            }
        }

        public void Dispose()
        {
            if (accounts != null)
            {
                accounts.Dispose();
                accounts = null;
            }

            Profile = null;
        }

        public string Server
        {
            get
            {
                return server;
            }
            
            set
            {
                server = value;
                Dispose();
            }
        }

        public bool Logout()
        {
            if (Profile == null)
                return true;
            
            try
            {
                Account.Logout(Profile);
            }
            catch
            {
            }

            Dispose();

            if (ProfileChanged != null)
                ProfileChanged(this, new EventArgs());
            
            return true;
        }
    }
}
